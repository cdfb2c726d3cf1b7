/*
 * Holds a byte bank count, a 16-bit default bank and a fixed array of 35 16-bit bank IDs that
 * starts zero-filled.
 */
using System;

namespace ImpProSimDLLNet
{
    public class ST_BANK_LIST
    {
        public ST_BANK_LIST()
        {
            BankCount = 0;

            BankIdList = new ushort[35];

        }
        public byte BankCount;
        public UInt16 DefaultBank;
        public UInt16[] BankIdList;
    }
}
