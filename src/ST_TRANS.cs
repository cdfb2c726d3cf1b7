/*
 * Holds the whole state of one transaction as public fields. These cover step, type and result
 * codes, amounts, timeouts and flags, plus card, ECR, bank response, ShpCrd and QR/FAST strings.
 * Seven nested groups hold the original transaction, info requests, print data, bank selection,
 * points, discounts and product campaigns. The constructor sets every string field to empty and
 * creates every nested group, so a fresh instance has no null string or null nested reference.
 * Arrays inside those groups still start null.
 */
using System;

namespace ImpProSimDLLNet
{
    public class ST_TRANS
    {

        /// <summary>
        /// All numeric fields keep the C# default of zero, except EcrPaymentType, which is set
        /// explicitly to the same value.
        /// </summary>
        public ST_TRANS()
        {
            szStan = "";
            szBatch          = "";
            szTransactionDateTime = "";
            szPosDateTime = "";
            szTransUniqueID = "";
            szCompanyName = "";
            szCompanyHash = "";
            szEcrVersion = "";
            szEcrBrand = "";
            szEcrModel = "";
            szEcrSerialNumber = "";
            szEcrSicilNo = "";
            szPan = "";
            szEmvResponseCode = "";
            szBankAppResponseCode = "";
            szBankAppResponseDesc = "";
            szBankSpecificResponseDesc = "";
            szAuthorizationNumber = "";
            szRRN = "";
            szTransReferenceCode = "";
            szTerminalID = "";
            szMerchantID = "";
            szPosAppVersion = "";
            szBankAppVersion = "";

            szStoreID = "";
            szCustomerID = "";
            szUserData = "";
            
            szShpCrdProductDescription ="";
            szShpCrdCampaingDescription ="";
            szShpCrdInstallmentCount ="";
            szShpCrdInterestRate ="";
            szShpCrdCampaignCode ="";
            szShpCrdProductCode ="";

	
            szQrMerchantVKN  = "";
	        szQrFastReferenceNo  = "";
	        szQrFastMessageQueryNo = "";
	        szQrFastMessageAuthNo  = "";
	        szQrFastBankCodeSender  = "";
	        szQrFastBankCodeReceiver  = "";
	        szQrFastIbanSender  = "";
	        szQrFastIbanReceiver  = ""; 
	        szQrFastSenderName = "";
	        szQrFastReceiverName  = "";
            szQrFastReceiverPaticipantCode = "";

	        EcrPaymentType      = 0;

            szIDLEVersiyon = "";


            // ST_ORIGINAL_TRANS_DATA builds its own ST_POINT and ST_DISCOUNT. The transaction's
            // stPoint and stDiscount below are therefore separate objects from the ones inside
            // stOriginalTransData.
            stOriginalTransData = new ST_ORIGINAL_TRANS_DATA();
            stInfoRequest       = new ST_INFO_REQUEST();
            stPrintInfo         = new ST_PRINT_INFO();
            stBankSelectionInfo = new ST_BANK_SELECTION_INFO();
            stPoint             = new ST_POINT();
            stDiscount          = new ST_DISCOUNT();
            stProductBasedCampaign = new ST_PRODUCT_BASED_CAMPAIGN();
        }

        /// <summary>
        /// These byte codes are stored without any range check here, and each starts at zero.
        /// </summary>
        public byte TransStep;
        public byte TransType;
        public byte SubTransType;
        public byte PointUsageScenario;
        public byte TransactionResult;
        public byte CardInputType;
        public byte CardType;
        /// <summary>
        /// TransOptionFlags is 32 bits wide, while TransactionInfoFlags and BankAppFlags below are
        /// 16 bits; SupportedCardTypes fits in a single byte.
        /// </summary>
        public UInt32 TransOptionFlags;
        public byte SupportedCardTypes;
        public UInt16 TransCurrency;
        /// <summary>
        /// Amount, AmountReceivedFromPOS and AuthorizedAmount are kept as separate unsigned 32-bit
        /// values, so none can be negative and setting one leaves the others unchanged.
        /// </summary>
        public UInt32 Amount;
        public UInt32 AmountReceivedFromPOS;
        public UInt32 AuthorizedAmount;
        public UInt32 TransactionTimeout;
        public UInt32 LoyaltyPoint;
        public UInt16 PosTransStepInfo;
        /// <summary>
        /// Stored as 16-bit numbers rather than bools, so any nonzero value can appear.
        /// </summary>
        public UInt16 IsEcrAccepted;
        public UInt16 IsEcrAcceptedResponse;
        public UInt16 BankSpecificResponseCode;

        public byte InstallmentCount;
        public string szStan;
        public string szBatch;
        public string szTransactionDateTime;
        public string szPosDateTime;
        public string szTransUniqueID;


        public string szCompanyName;
        public string szCompanyHash;
        public string szEcrVersion;
        public string szEcrBrand;
        public string szEcrModel;
        public string szEcrSerialNumber;
        public string szEcrSicilNo;
        public string szPan;
        public string szEmvResponseCode;

        public string szBankAppResponseCode;
        public string szBankAppResponseDesc;
        public string szBankSpecificResponseDesc;
        public string szAuthorizationNumber;
        public string szRRN;
        public string szTransReferenceCode;
        public string szTerminalID;

        public string szMerchantID;
        public string szPosAppVersion;
        public string szBankAppVersion;

        /// <summary>
        /// ForceBankBkmID, DefaultBankBkmID and AuthorizedBankBkmID share the UInt16 type of
        /// ST_BANK_INFO.BkmID and the ST_BANK_LIST.BankIdList entries, so these values compare
        /// directly.
        /// </summary>
        public UInt16 SessionID;
        public UInt16 ForceBankBkmID;
        public UInt16 DefaultBankBkmID;
        public UInt16 AuthorizedBankBkmID;
        public UInt16 TransactionInfoFlags;
        public UInt16 BankAppFlags;

        public UInt32 LastErrorCode;


        public string szStoreID;
        public string szCustomerID;
        public string szUserData;

        public string szShpCrdProductDescription;
        public string szShpCrdCampaingDescription;
        /// <summary>
        /// A string kept apart from the byte InstallmentCount above; nothing in this class keeps
        /// the two in step.
        /// </summary>
        public string szShpCrdInstallmentCount;
        public string szShpCrdInterestRate;
        public string szShpCrdCampaignCode;
        public string szShpCrdProductCode;

	
	    /// <summary>
	    /// The eleven QR and FAST strings all start empty.
	    /// </summary>
	    public string szQrMerchantVKN;
	    public string szQrFastReferenceNo;
	    public string szQrFastMessageQueryNo;
	    public string szQrFastMessageAuthNo;
	    public string szQrFastBankCodeSender;
	    public string szQrFastBankCodeReceiver;
	    public string szQrFastIbanSender;
	    public string szQrFastIbanReceiver;
	    public string szQrFastSenderName;
	    public string szQrFastReceiverName;
        public string szQrFastReceiverPaticipantCode;

	    public UInt32 EcrPaymentType;

        public string szIDLEVersiyon;

        /// <summary>
        /// Nested groups are reference fields. Copying one from another ST_TRANS shares the same
        /// object rather than duplicating it.
        /// </summary>
        public ST_ORIGINAL_TRANS_DATA stOriginalTransData;
        public ST_INFO_REQUEST stInfoRequest;
        public ST_PRINT_INFO stPrintInfo;
        public ST_BANK_SELECTION_INFO stBankSelectionInfo;
        public ST_POINT stPoint;
        public ST_DISCOUNT stDiscount;
        public ST_PRODUCT_BASED_CAMPAIGN stProductBasedCampaign;
    }
}
