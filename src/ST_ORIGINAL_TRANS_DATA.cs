/*
 * Holds a transaction's recorded identifiers and amounts: the authorizing BankBkmID, type,
 * subtype, installment count, authorized and plain amounts, reference and terminal strings, and
 * nested point and discount groups.
 */
using System;
 
namespace ImpProSimDLLNet
{
    public class ST_ORIGINAL_TRANS_DATA
    {



        /// <summary>
        /// Every string starts empty and both nested objects are created, so stPoint and stDiscount
        /// can be reached without null checks. Their own arrays still start null.
        /// </summary>
        public ST_ORIGINAL_TRANS_DATA()
        {
            szAuthorizationNumber = "";
            szRRN = "";
            szTransactionDateTime = "";
            szMerchantID = "";
            szTransReferenceCode = "";
            szTransUniqueID = "";
            szStan = "";
            szBatch = "";
            szTerminalID = "";
            stPoint = new ST_POINT();
            stDiscount = new ST_DISCOUNT();
        }

        public UInt16 AuthorizedBankBkmID;
        public byte TransType;
        public byte SubTransType;
        public byte InstallmentCount;
        public UInt32 AuthorizedAmount;
        public UInt32 Amount;
        public string szAuthorizationNumber;
        public string szRRN;
        public string szTransactionDateTime;
        public string szMerchantID;
        public string szTransReferenceCode;
        public string szTransUniqueID;
        public string szStan;
        public string szBatch;
        public string szTerminalID;

        public ST_POINT stPoint;
        public ST_DISCOUNT stDiscount;
    }
}
