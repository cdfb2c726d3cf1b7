/*
 * Holds identifying data for one bank application as public fields: two 16-bit numbers and eight
 * strings. The constructor sets every field to zero or empty, so no string starts as null.
 */
using System;

namespace ImpProSimDLLNet
{
    public class ST_BANK_INFO
    {

        
        public ST_BANK_INFO()
        {
           // The numeric fields would already be zero by default; the string assignments are what
           // keep readers from meeting null.
           BkmID = 0;
           BankAppFlags = 0;
           szBankVersiyon = "";     
           szPosSerialNumber = "";
           szTerminalID = "";
           szMerchantID = "";
           szStan = "";
           szBatch = "";
           szPosDateTime = "";
           szCompileInfo = "";

        }

        public UInt16 BkmID;
        public UInt16 BankAppFlags;
        public string szBankVersiyon;
        public string szPosSerialNumber;
        public string szTerminalID;
        public string szMerchantID;
        public string szStan;
        public string szBatch;
        public string szPosDateTime;
        public string szCompileInfo;
    }
}
