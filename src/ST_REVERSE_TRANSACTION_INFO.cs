/*
 * Holds a reverse-transaction record: the authorizing BankBkmID, a VoidStatus byte and terminal,
 * merchant, batch, unique-ID and response-description strings. The constructor sets each field to
 * zero or empty, so no string starts null.
 */
using System;

namespace ImpProSimDLLNet
{
    public class ST_REVERSE_TRANSACTION_INFO
    {
        public ST_REVERSE_TRANSACTION_INFO()
        {
            AuthorizedBankBkmID = 0;
            szTransUniqueID = "";
            VoidStatus = 0;
            szTerminalID = "";
            szMerchantID = "";
            szStan = "";
            szBatch = "";
            szBankAppResponseDesc = "";
        }

        public UInt16 AuthorizedBankBkmID;
        public string szTransUniqueID;
        public byte VoidStatus;
        public string szTerminalID;
        public string szMerchantID;
        public string szStan;
        public string szBatch;
        public string szBankAppResponseDesc;
    }
}
