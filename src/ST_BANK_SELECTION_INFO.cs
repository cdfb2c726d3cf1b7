/*
 * Describes a card for bank selection: its input type, a PAN string and an array of per-bank
 * entries, each holding a BankBkmID, a priority byte and a card type byte.
 */
using System;

namespace ImpProSimDLLNet
{
    public class ST_BANK_SELECTION_BANK_INFO
    {
        public UInt16 BankBkmID;
        public byte BankPriority;
        public byte CardType;
    }

    public class ST_BANK_SELECTION_INFO
    {

        public ST_BANK_SELECTION_INFO()
        {
            szPAN = "";
            // Starts null, so whoever fills it must allocate the array and set BankCount to match.
            BankInfo = null;
        }

        public byte CardInputType;
        public string szPAN;
        public byte BankCount;
        public ST_BANK_SELECTION_BANK_INFO[] BankInfo;
    }
}
