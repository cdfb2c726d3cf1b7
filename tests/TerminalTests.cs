/*
 * Tests the terminal calls on fresh interfaces: bank list, bank info and default bank, terminal
 * info, sales, last-transaction lookup, reverse, input prompts and unattended settings. Sale
 * builds a sale with every ECR field filled, since empty fields are refused, and ForceBankBkmID 0
 * leaves the bank choice to the default. State carries from call to call within one interface,
 * including the default bank, the sales kept per bank and the void flag set by a reverse. On
 * refusal, the caller's object is checked to come back unchanged.
 */
using System;
using System.Collections.Generic;
using ImpProSimDLLNet;
using Xunit;

namespace ImpProSimDLLNet.Tests
{
    public class TerminalTests
    {
        static ST_TRANS Sale(UInt32 Amount, UInt16 ForceBankBkmID)
        {
            return new ST_TRANS
            {
                TransType = Defines.IMP_TRX_TYPE_SALE, Amount = Amount, ForceBankBkmID = ForceBankBkmID,
                szEcrVersion = "2.1", szEcrBrand = "Kasa", szEcrModel = "K-10", szEcrSerialNumber = "KS0001", szEcrSicilNo = "JI20000001",
            };
        }

        [Fact]
        public void BanksAreListedDescribedAndMadeDefault()
        {
            UInt32 hInt = InterfaceTests.Create("TRM-BANKS");
            ST_BANK_LIST stBankList = null;
            // stBankList starts as null, and the call fills it.
            Assert.Equal(0u, Json_ImpProDLL.Imp_GetBankList(hInt, ref stBankList, 1000));
            Assert.Equal(3, stBankList.BankCount);
            // A new interface reports banks 46, 62 and 64, with 46 as the default, and later
            // assertions rely on these numbers.
            Assert.Equal(new UInt16[] { 46, 62, 64 }, stBankList.BankIdList);
            Assert.Equal(46, stBankList.DefaultBank);

            ST_BANK_INFO stBankInfo = null;
            Assert.Equal(0u, Json_ImpProDLL.Imp_GetBankInfo(hInt, 62, ref stBankInfo, 1000));
            Assert.Equal(62, stBankInfo.BkmID);
            Assert.Equal("00620001", stBankInfo.szTerminalID);
            Assert.Equal(Defines.IMP_RESP_APP_NOT_FOUND, Json_ImpProDLL.Imp_GetBankInfo(hInt, 99, ref stBankInfo, 1000));
            // The refused lookup of bank 99 leaves the previous answer for bank 62 in place.
            Assert.Equal(62, stBankInfo.BkmID);

            UInt16 BankBkmID = 64;
            Assert.Equal(0u, ImpProDLL.Imp_SetDefaultBank(hInt, ref BankBkmID, 1000));
            BankBkmID = 0;
            // A zero bank ID sets nothing; the call writes the current default, 64, back into
            // BankBkmID.
            Assert.Equal(0u, ImpProDLL.Imp_SetDefaultBank(hInt, ref BankBkmID, 1000));
            Assert.Equal(64, BankBkmID);
            BankBkmID = 99;
            Assert.Equal(Defines.IMP_RESP_APP_NOT_FOUND, ImpProDLL.Imp_SetDefaultBank(hInt, ref BankBkmID, 1000));
            // Bank 99 is refused and the ref value stays 99, while the default stays 64, as the
            // final read shows.
            Assert.Equal(99, BankBkmID);
            Json_ImpProDLL.Imp_GetBankList(hInt, ref stBankList, 1000);
            Assert.Equal(64, stBankList.DefaultBank);
        }

        [Fact]
        public void TerminalInfoGivesIdentityAndNoLicence()
        {
            UInt32 hInt = InterfaceTests.Create("TRM-INFO", new ST_INTERFACE_XML_DATA { szLicensedCompany = "Deneme A.Ş.", szLicenceHash = "00FF" });
            ST_TERMINAL_INFO stTerminalInfo = null;
            Assert.Equal(0u, Json_ImpProDLL.Imp_GetTerminalInfo(hInt, ref stTerminalInfo, 1000));
            Assert.NotEmpty(stTerminalInfo.szIDLEVersiyon);
            Assert.NotEmpty(stTerminalInfo.szPosSerialNumber);
            // szPosDateTime begins with the local date as yyyyMMdd.
            Assert.StartsWith(DateTime.Now.ToString("yyyyMMdd"), stTerminalInfo.szPosDateTime);
            // Licence data given in the settings is not echoed back: the hash comes back empty and
            // the licensed bank count is zero.
            Assert.Equal("", stTerminalInfo.szLicenceHash);
            Assert.Equal(0, stTerminalInfo.LicencedBankCount);
        }

        [Fact]
        public void SalesAreApprovedAtTheirBanks()
        {
            UInt32 hInt = InterfaceTests.Create("SA-SALES");
            ST_TRANS stFirst = Sale(1250, 62);
            Assert.Equal(0u, Json_ImpProDLL.Imp_ExecuteTransactionStep(hInt, ref stFirst, 1000));
            Assert.Equal(Defines.IMP_TRANSACTION_RESULT_APPROVED, stFirst.TransactionResult);
            // AuthorizedAmount equals the 1250 requested, and the forced bank 62 is the one that
            // authorised it, with its terminal ID.
            Assert.Equal(1250u, stFirst.AuthorizedAmount);
            Assert.Equal(62, stFirst.AuthorizedBankBkmID);
            Assert.Equal("00620001", stFirst.szTerminalID);
            // The first sale at bank 62 on this interface gets STAN 000001.
            Assert.Equal("000001", stFirst.szStan);
            Assert.NotEmpty(stFirst.szAuthorizationNumber);
            Assert.Equal(16, stFirst.szTransUniqueID.Length);
            // The unique ID begins with the first two letters of the executing interface's ID,
            // "SA-SALES", even though that interface was never made the default.
            Assert.StartsWith("SA", stFirst.szTransUniqueID);
            // The flags equal exactly the approved flag, with no other bit set.
            Assert.Equal(Defines.IMP_APP_TRANS_INFO_FLAG_APPROVED, stFirst.TransactionInfoFlags);
            Assert.Equal("KS0001", stFirst.szEcrSerialNumber);

            // No forced bank: the default bank; a unique ID given by the caller is kept.
            ST_TRANS stSecond = Sale(99990, 0);
            stSecond.szTransUniqueID = "SA00000000000042";
            Assert.Equal(0u, Json_ImpProDLL.Imp_ExecuteTransactionStep(hInt, ref stSecond, 1000));
            Assert.Equal(46, stSecond.AuthorizedBankBkmID);
            Assert.Equal(99990u, stSecond.AuthorizedAmount);
            Assert.Equal("SA00000000000042", stSecond.szTransUniqueID);
            // Each sale gets its own RRN.
            Assert.NotEqual(stFirst.szRRN, stSecond.szRRN);

            stFirst = Sale(10, 62);
            Json_ImpProDLL.Imp_ExecuteTransactionStep(hInt, ref stFirst, 1000);
            // The third sale on this interface, which is the second at bank 62, gets STAN 000002.
            Assert.Equal("000002", stFirst.szStan);
        }

        [Fact]
        public void EmptyEcrFieldsAndUnknownBankAreRefusedWithTheInputBack()
        {
            UInt32 hInt = InterfaceTests.Create("TRM-ECR");
            // Fields[i] blanks one ECR field, and Codes[i] is the code expected for it.
            // szEcrSicilNo is set to null, which is refused just as an empty string is.
            var Fields = new List<Action<ST_TRANS>> { t => t.szEcrVersion = "", t => t.szEcrBrand = "", t => t.szEcrModel = "", t => t.szEcrSerialNumber = "", t => t.szEcrSicilNo = null };
            UInt32[] Codes = { Defines.DLL_RETCODE_ECR_VERSION_EMPTY, Defines.DLL_RETCODE_ECR_BRAND_EMPTY, Defines.DLL_RETCODE_ECR_MODEL_EMPTY, Defines.DLL_RETCODE_ECR_SERIAL_NUMBER_EMPTY, Defines.DLL_RETCODE_ECR_SICIL_NO_EMPTY };
            for (int i = 0; i < Codes.Length; i++)
            {
                ST_TRANS stTrans = Sale(500, 0);
                Fields[i](stTrans);
                Assert.Equal(Codes[i], Json_ImpProDLL.Imp_ExecuteTransactionStep(hInt, ref stTrans, 1000));
                // The refused transaction comes back with its input kept and TransactionResult
                // still not finished.
                Assert.Equal(500u, stTrans.Amount);
                Assert.Equal(Defines.IMP_TRANSACTION_RESULT_NOT_FINISHED, stTrans.TransactionResult);
            }

            ST_TRANS stUnknownBank = Sale(500, 99);
            Assert.Equal(Defines.IMP_RESP_APP_NOT_FOUND, Json_ImpProDLL.Imp_ExecuteTransactionStep(hInt, ref stUnknownBank, 1000));
            Assert.Equal(99, stUnknownBank.ForceBankBkmID);
            // The STAN stays empty when the bank is refused.
            Assert.Equal("", stUnknownBank.szStan);

            // A call that writes nothing back leaves the caller's transaction as it was.
            ST_TRANS stNoInterface = Sale(700, 0);
            Assert.Equal(Defines.DLL_RETCODE_INVALID_INTERFACE_HANDLE, Json_ImpProDLL.Imp_ExecuteTransactionStep(0, ref stNoInterface, 1000));
            Assert.Equal(700u, stNoInterface.Amount);

            ST_TRANS stNull = null;
            Assert.Equal(Defines.DLL_RETCODE_JSON_ERROR, Json_ImpProDLL.Imp_ExecuteTransactionStep(hInt, ref stNull, 1000));
            // A null transaction answers DLL_RETCODE_JSON_ERROR and stays null.
            Assert.Null(stNull);
        }

        [Fact]
        public void LookupFindsTheLastSaleAtABankAndMakesItDefault()
        {
            UInt32 hInt = InterfaceTests.Create("TRM-LOOKUP");
            ST_TRANS stLookup = new ST_TRANS { ForceBankBkmID = 64 };
            // With no sale yet, bank 64 answers IMP_RESP_TRANSACTION_NOT_FOUND and returns the
            // input unchanged.
            Assert.Equal(Defines.IMP_RESP_TRANSACTION_NOT_FOUND, Json_ImpProDLL.Imp_LastTransactionLookup(hInt, ref stLookup, 1000));
            Assert.Equal(64, stLookup.ForceBankBkmID);

            // Two sales at 64 are followed by one at 46, so the lookup at 64 must return the later
            // 64 sale (200), not the very last sale.
            ST_TRANS stFirst = Sale(100, 64), stSecond = Sale(200, 64), stOther = Sale(300, 46);
            Json_ImpProDLL.Imp_ExecuteTransactionStep(hInt, ref stFirst, 1000);
            Json_ImpProDLL.Imp_ExecuteTransactionStep(hInt, ref stSecond, 1000);
            Json_ImpProDLL.Imp_ExecuteTransactionStep(hInt, ref stOther, 1000);

            stLookup = new ST_TRANS { ForceBankBkmID = 64 };
            Assert.Equal(0u, Json_ImpProDLL.Imp_LastTransactionLookup(hInt, ref stLookup, 1000));
            Assert.Equal(stSecond.szTransUniqueID, stLookup.szTransUniqueID);
            Assert.Equal(200u, stLookup.AuthorizedAmount);

            // With no bank given the lookup goes to the default, which the lookup above made 64.
            stLookup = new ST_TRANS();
            Assert.Equal(0u, Json_ImpProDLL.Imp_LastTransactionLookup(hInt, ref stLookup, 1000));
            Assert.Equal(64, stLookup.AuthorizedBankBkmID);
        }

        [Fact]
        public void ReverseVoidsTheSaleSeenByALaterLookup()
        {
            UInt32 hInt = InterfaceTests.Create("TRM-REVERSE");
            ST_TRANS stTrans = Sale(4500, 62);
            Json_ImpProDLL.Imp_ExecuteTransactionStep(hInt, ref stTrans, 1000);

            ST_REVERSE_TRANSACTION_INFO stInfo = new ST_REVERSE_TRANSACTION_INFO();
            // The reverse answers with VoidStatus 1 and copies the sale's bank, unique ID, STAN
            // and merchant ID.
            Assert.Equal(0u, Json_ImpProDLL.Imp_ReverseTransaction(hInt, stTrans.szTransUniqueID, ref stInfo, 1000));
            Assert.Equal(1, stInfo.VoidStatus);
            Assert.Equal(62, stInfo.AuthorizedBankBkmID);
            Assert.Equal(stTrans.szTransUniqueID, stInfo.szTransUniqueID);
            Assert.Equal(stTrans.szStan, stInfo.szStan);
            Assert.Equal(stTrans.szMerchantID, stInfo.szMerchantID);

            ST_TRANS stLookup = new ST_TRANS { ForceBankBkmID = 62 };
            Json_ImpProDLL.Imp_LastTransactionLookup(hInt, ref stLookup, 1000);
            // The voided flag is one bit among TransactionInfoFlags, so it is tested with & rather
            // than with equality.
            Assert.NotEqual(0, stLookup.TransactionInfoFlags & Defines.IMP_APP_TRANS_INFO_FLAG_TRANSACTION_VOIDED);

            stInfo = new ST_REVERSE_TRANSACTION_INFO { szBankAppResponseDesc = "ilk" };
            // An unknown unique ID answers IMP_RESP_TRANSACTION_NOT_FOUND. VoidStatus keeps its
            // default 0 and the description keeps "ilk", so nothing is written back.
            Assert.Equal(Defines.IMP_RESP_TRANSACTION_NOT_FOUND, Json_ImpProDLL.Imp_ReverseTransaction(hInt, "NO-SUCH-UNIQUEID", ref stInfo, 1000));
            Assert.Equal(0, stInfo.VoidStatus);
            Assert.Equal("ilk", stInfo.szBankAppResponseDesc);
        }

        [Fact]
        public void InputFromPOSAcceptsThePromptAsShown()
        {
            UInt32 hInt = InterfaceTests.Create("TRM-INPUT");
            ST_INPUT_FROM_POS stMenu = new ST_INPUT_FROM_POS
            {
                InputType = Defines.IMP_IFP_INPUT_TYPE_MENU, szCaption = "Taksit", ItemCount = 2,
                Items = new[] { new ST_INPUT_FROM_POS_ITEM("Tek çekim"), new ST_INPUT_FROM_POS_ITEM("3 taksit") },
            };
            Assert.Equal(0u, Json_ImpProDLL.Imp_GetInputFromPOS(hInt, ref stMenu, 1000));
            // The menu answers with MenuResult 1, and the item texts come back as given.
            Assert.Equal(1, stMenu.MenuResult);
            Assert.Equal("Tek çekim", stMenu.Items[0].szItem);

            ST_INPUT_FROM_POS stPhone = new ST_INPUT_FROM_POS { InputType = Defines.IMP_IFP_INPUT_TYPE_PHONE, szText = "5321234567" };
            Assert.Equal(0u, Json_ImpProDLL.Imp_GetInputFromPOS(hInt, ref stPhone, 1000));
            // A phone prompt returns its szText as szResult and leaves MenuResult at 0.
            Assert.Equal("5321234567", stPhone.szResult);
            Assert.Equal(0, stPhone.MenuResult);
        }

        [Fact]
        public void UnattendedSettingsAreLoggedWithoutThePassword()
        {
            UInt32 hInt = InterfaceTests.Create("TRM-UNATTENDED");
            List<string> Texts = new List<string>();
            ImpProDLL.LogCalback Callback = Text => Texts.Add(Text);
            ImpProDLL.Imp_SetPackageLogFunc(hInt, Callback);

            Assert.Equal(0u, ImpProDLL.Imp_SetUnattendedPassword(hInt, IMP_Tools.GetBytesFromString("Gizli-4821"), 1000));
            Assert.Equal(0u, ImpProDLL.Imp_SetUnattendedEnable(hInt, 1, 1000));
            Assert.Equal(Defines.DLL_RETCODE_INVALID_INTERFACE_HANDLE, ImpProDLL.Imp_SetUnattendedEnable(0, 1, 1000));
            // The two successful calls each give a request text and a response text; the handle-0
            // call adds none.
            Assert.Equal(4, Texts.Count);
            Assert.StartsWith("hInt=" + hInt + " > Imp_SetUnattendedPassword", Texts[0]);
            // The password appears in no logged text.
            Assert.DoesNotContain(Texts, Text => Text.Contains("Gizli-4821"));
            // The enable request is logged together with its value, 1.
            Assert.Equal("hInt=" + hInt + " > Imp_SetUnattendedEnable 1", Texts[2]);
            GC.KeepAlive(Callback);
        }
    }
}
