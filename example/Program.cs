/*
 * Runs one card sale end to end. It parses an amount in kuruş from the first argument and creates
 * interface "ECR1", then reads the library version and bank list, executes a sale, looks up the
 * last transaction and reverses the sale, printing each return code through Print. The handle
 * filled by the first call goes to every terminal call, and the reverse uses the unique ID that
 * the sale wrote into stTrans. A failed call does not stop the run, and the program returns 0
 * whenever the amount parses.
 */
using System;
using ImpProSimDLLNet;

namespace Example
{
    /// <summary>
    /// A cash register's sale, lookup and reverse of one amount in kuruş, e.g. "1250".
    /// </summary>
    class Program
    {
        /// <summary>
        /// Reads the message for iRet into a 128-byte buffer, then prints the call name, the code
        /// as at least four hex digits (0 prints as 0x0000), that message and the caller's fields.
        /// </summary>
        static void Print(string szCall, UInt32 iRet, string szFields)
        {
            Byte[] Buffer = new Byte[128];
            ImpProDLL.Imp_GetErrorMessageEx(iRet, Buffer, Convert.ToUInt32(Buffer.Length));
            Console.WriteLine(szCall + ": 0x" + iRet.ToString("X4") + " " + IMP_Tools.GetStringFromBytes(Buffer) + " " + szFields);
        }

        static int Main(string[] args)
        {
            UInt32 Amount;
            // TryParse refuses anything that is not a whole number from 0 to UInt32.MaxValue, such
            // as "-5" or "12.50", and exit code 2 marks that case.
            if (args.Length < 1 || !UInt32.TryParse(args[0], out Amount))
            {
                Console.Error.WriteLine("usage: dotnet run --project example -- AMOUNT_IN_KURUS");
                return 2;
            }

            UInt32 hInt = 0;
            ST_INTERFACE_XML_DATA stXmlData = new ST_INTERFACE_XML_DATA();
            // Arguments are evaluated left to right, so "handle " + hInt is built only after the
            // call has filled hInt.
            Print("Imp_CreateInterface", Json_ImpProDLL.Imp_CreateInterface(ref hInt, "ECR1", ref stXmlData), "handle " + hInt);

            string szDllVersion = "";
            Print("Imp_GetDllVersion", ImpProDLL.Imp_GetDllVersion(ref szDllVersion), szDllVersion);

            ST_BANK_LIST stBankList = new ST_BANK_LIST();
            UInt32 iRet = Json_ImpProDLL.Imp_GetBankList(hInt, ref stBankList, Defines.TIMEOUT_DEFAULT);
            Print("Imp_GetBankList", iRet, iRet == 0 ? "banks " + string.Join(",", stBankList.BankIdList) + ", default " + stBankList.DefaultBank : "");

            ST_TRANS stTrans = new ST_TRANS();
            stTrans.TransType = Defines.IMP_TRX_TYPE_SALE;
            stTrans.Amount = Amount;
            stTrans.szEcrVersion = "1.0";
            stTrans.szEcrBrand = "EXAMPLE";
            stTrans.szEcrModel = "EX-1";
            stTrans.szEcrSerialNumber = "EX0000000001";
            stTrans.szEcrSicilNo = "EX00000001";
            iRet = Json_ImpProDLL.Imp_ExecuteTransactionStep(hInt, ref stTrans, Defines.TIMEOUT_CARD_TRANSACTIONS);
            Print("Imp_ExecuteTransactionStep", iRet, "amount " + stTrans.AuthorizedAmount + ", bank " + stTrans.AuthorizedBankBkmID + ", unique ID " + stTrans.szTransUniqueID);

            ST_TRANS stLookup = new ST_TRANS();
            iRet = Json_ImpProDLL.Imp_LastTransactionLookup(hInt, ref stLookup, Defines.TIMEOUT_CARD_TRANSACTIONS);
            Print("Imp_LastTransactionLookup", iRet, "amount " + stLookup.AuthorizedAmount + ", bank " + stLookup.AuthorizedBankBkmID + ", unique ID " + stLookup.szTransUniqueID);

            ST_REVERSE_TRANSACTION_INFO stReverse = new ST_REVERSE_TRANSACTION_INFO();
            iRet = Json_ImpProDLL.Imp_ReverseTransaction(hInt, stTrans.szTransUniqueID, ref stReverse, Defines.TIMEOUT_CARD_TRANSACTIONS);
            Print("Imp_ReverseTransaction", iRet, "bank " + stReverse.AuthorizedBankBkmID + ", unique ID " + stReverse.szTransUniqueID + ", void status " + stReverse.VoidStatus);
            return 0;
        }
    }
}
