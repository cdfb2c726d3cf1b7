// Stand-in for the vendor's ImpProDLL.dll: the payment terminal it talks to. The terminal is a
// device that is not rebuilt here; this plays a plain one that approves every sale in one step,
// so that each public call of src/ works. It makes no licence decision: it checks no licence,
// grants none, and reports its licence fields empty. Timeouts are accepted and not waited for.
#include <cstdio>
#include <ctime>
#include <functional>

#include "ImpProDLL.h"

// The terminal's identity.
static const char *IDLE_VERSION = "SIM-IDLE 1.0.0";
static const char *SDK_VERSION = "SIM-SDK 1.0.0";
static const char *POS_SERIAL_NUMBER = "SIM00000001";
static const char *POS_PRODUCT_NUMBER = "SIMPOS-1";
static const char *COMPILE_INFO = "stand-in terminal";

// Its bank applications by BKM ID: terminal ID, merchant ID, application version, batch, last STAN.
static const Bank BANKS[] = {
    { 46, "00460001", "000000000460001", "46.01.02", "0012", 0 },
    { 62, "00620001", "000000000620001", "62.03.00", "0004", 0 },
    { 64, "00640001", "000000000640001", "64.02.05", "0031", 0 },
};

const Byte IMP_IFP_INPUT_TYPE_MENU = 0x05;
const Byte IMP_TRANSACTION_RESULT_APPROVED = 0x01;
const UInt16 IMP_APP_TRANS_INFO_FLAG_APPROVED = 0x0040;
const UInt16 IMP_APP_TRANS_INFO_FLAG_TRANSACTION_VOIDED = 0x0020;

Terminal::Terminal() : Banks(std::begin(BANKS), std::end(BANKS)), DefaultBank(BANKS[0].BkmID), IsUnattendedEnable(0)
{
}

static Bank *FindBank(Terminal &Pos, UInt16 BkmID)
{
    for (Bank &App : Pos.Banks)
    {
        if (App.BkmID == BkmID)
        {
            return &App;
        }
    }
    return nullptr;
}

static std::string Now(const char *Format)
{
    time_t Clock = time(nullptr);
    struct tm Local;
    localtime_r(&Clock, &Local);
    char Text[32];
    strftime(Text, sizeof(Text), Format, &Local);
    return Text;
}

static std::string Digits(const char *Format, UInt32 Value)
{
    char Text[32];
    snprintf(Text, sizeof(Text), Format, Value);
    return Text;
}

// A field of the caller's JSON; one that is missing or of another type reads as empty or 0.
static std::string Text(const Json &Data, const char *Key)
{
    auto It = Data.find(Key);
    return It != Data.end() && It->is_string() ? It->get<std::string>() : "";
}

static UInt32 Number(const Json &Data, const char *Key)
{
    auto It = Data.find(Key);
    return It != Data.end() && It->is_number_unsigned() ? It->get<UInt32>() : 0;
}

// A call with input JSON: the handle and the input are checked, then Step turns the input into
// the output. A Step that fails returns its code, and the input goes back as the output.
static UInt32 JsonCall(UInt32 hInt, const char *Name, const char *szJson, char *Buffer, UInt32 Max, const std::function<UInt32(Interface *, Json &)> &Step)
{
    DLL_LOCK;
    Interface *pInt = FindInterface(hInt);
    if (pInt == nullptr)
    {
        return DLL_RETCODE_INVALID_INTERFACE_HANDLE;
    }
    Json Input;
    if (!ReadJson(szJson, Input))
    {
        return Trace(pInt, Name, ImpToUtf8(szJson), DLL_RETCODE_JSON_ERROR, "");
    }
    Json Data = Input;
    UInt32 Code = Step(pInt, Data);
    return Answer(pInt, Name, Input.dump(), Code, Code == 0 ? Data : Input, Buffer, Max);
}

EXPORT UInt32 Json_Imp_GetBankList(UInt32 hInt, char *szJsonBankList_Out, UInt32 szJsonBankListLen_Out, UInt32 TimeoutInMiliseconds)
{
    DLL_LOCK;
    Interface *pInt = FindInterface(hInt);
    if (pInt == nullptr)
    {
        return DLL_RETCODE_INVALID_INTERFACE_HANDLE;
    }
    Json BankList = { { "BankCount", pInt->Pos.Banks.size() }, { "DefaultBank", pInt->Pos.DefaultBank }, { "BankIdList", Json::array() } };
    for (const Bank &App : pInt->Pos.Banks)
    {
        BankList["BankIdList"].push_back(App.BkmID);
    }
    return Answer(pInt, "Json_Imp_GetBankList", "", 0, BankList, szJsonBankList_Out, szJsonBankListLen_Out);
}

EXPORT UInt32 Json_Imp_GetBankInfo(UInt32 hInt, UInt16 BankBkmID, char *szJsonBankInfo_Out, UInt32 szJsonBankInfoLen_Out, UInt32 TimeoutInMiliseconds)
{
    DLL_LOCK;
    Interface *pInt = FindInterface(hInt);
    if (pInt == nullptr)
    {
        return DLL_RETCODE_INVALID_INTERFACE_HANDLE;
    }
    Bank *App = FindBank(pInt->Pos, BankBkmID);
    if (App == nullptr)
    {
        return Trace(pInt, "Json_Imp_GetBankInfo", std::to_string(BankBkmID), IMP_RESP_APP_NOT_FOUND, "");
    }
    Json BankInfo = {
        { "BkmID", App->BkmID }, { "BankAppFlags", 0 }, { "szBankVersiyon", App->szAppVersion },
        { "szPosSerialNumber", POS_SERIAL_NUMBER }, { "szTerminalID", App->szTerminalID },
        { "szMerchantID", App->szMerchantID }, { "szStan", Digits("%06u", App->Stan) },
        { "szBatch", App->szBatch }, { "szPosDateTime", Now("%Y%m%d%H%M%S") }, { "szCompileInfo", COMPILE_INFO },
    };
    return Answer(pInt, "Json_Imp_GetBankInfo", std::to_string(BankBkmID), 0, BankInfo, szJsonBankInfo_Out, szJsonBankInfoLen_Out);
}

// A bank in the table becomes the default; 0 asks for the current default. Either is written back.
EXPORT UInt32 Imp_SetDefaultBank(UInt32 hInt, UInt16 *BankBkmID, UInt32 TimeoutInMiliseconds)
{
    DLL_LOCK;
    Interface *pInt = FindInterface(hInt);
    if (pInt == nullptr)
    {
        return DLL_RETCODE_INVALID_INTERFACE_HANDLE;
    }
    std::string Request = std::to_string(*BankBkmID);
    if (*BankBkmID != 0 && FindBank(pInt->Pos, *BankBkmID) == nullptr)
    {
        return Trace(pInt, "Imp_SetDefaultBank", Request, IMP_RESP_APP_NOT_FOUND, "");
    }
    if (*BankBkmID != 0)
    {
        pInt->Pos.DefaultBank = *BankBkmID;
    }
    *BankBkmID = pInt->Pos.DefaultBank;
    return Trace(pInt, "Imp_SetDefaultBank", Request, 0, std::to_string(*BankBkmID));
}

EXPORT UInt32 Json_Imp_GetTerminalInfo(UInt32 hInt, char *szJsonTerminalInfo_Out, UInt32 szJsonTerminalInfoLen_Out, UInt32 TimeoutInMiliseconds)
{
    DLL_LOCK;
    Interface *pInt = FindInterface(hInt);
    if (pInt == nullptr)
    {
        return DLL_RETCODE_INVALID_INTERFACE_HANDLE;
    }
    Json TerminalInfo = {
        { "szIDLEVersiyon", IDLE_VERSION }, { "szSDKVersiyon", SDK_VERSION },
        { "szPosSerialNumber", POS_SERIAL_NUMBER }, { "szPosPruductNumber", POS_PRODUCT_NUMBER },
        { "szPosDateTime", Now("%Y%m%d%H%M%S") }, { "szIdleCompileInfo", COMPILE_INFO },
        { "szLicenceHash", "" }, { "szLicenceHashVersion", "" }, { "szLicenceHashName", "" },
        { "szLicenceHashCRC", "" }, { "szLicenceStartDate", "" }, { "szLicenceEndDate", "" },
        { "LicencedBankCount", 0 }, { "BankLicences", Json::array() },
    };
    return Answer(pInt, "Json_Imp_GetTerminalInfo", "", 0, TerminalInfo, szJsonTerminalInfo_Out, szJsonTerminalInfoLen_Out);
}

// The DLL checks the cash register's identity; the terminal then approves the sale in one step.
static UInt32 ApproveTransaction(Interface *pInt, Json &Trans)
{
    const char *ECR_FIELDS[] = { "szEcrVersion", "szEcrBrand", "szEcrModel", "szEcrSerialNumber", "szEcrSicilNo" };
    for (UInt32 i = 0; i < 5; i++)
    {
        if (Text(Trans, ECR_FIELDS[i]).empty())
        {
            return DLL_RETCODE_ECR_VERSION_EMPTY + i;
        }
    }

    UInt16 BkmID = Number(Trans, "ForceBankBkmID") != 0 ? Number(Trans, "ForceBankBkmID") : pInt->Pos.DefaultBank;
    Bank *App = FindBank(pInt->Pos, BkmID);
    if (App == nullptr)
    {
        return IMP_RESP_APP_NOT_FOUND;
    }

    static UInt32 Approvals = 0;
    Approvals++;
    App->Stan++;
    Trans["TransactionResult"] = IMP_TRANSACTION_RESULT_APPROVED;
    Trans["AuthorizedAmount"] = Number(Trans, "Amount");
    Trans["AuthorizedBankBkmID"] = BkmID;
    Trans["szTerminalID"] = App->szTerminalID;
    Trans["szMerchantID"] = App->szMerchantID;
    Trans["szBatch"] = App->szBatch;
    Trans["szStan"] = Digits("%06u", App->Stan);
    Trans["szAuthorizationNumber"] = Digits("%06u", Approvals % 1000000);
    Trans["szRRN"] = Now("%y%m%d") + Digits("%06u", Approvals % 1000000);
    Trans["szTransactionDateTime"] = Now("%Y%m%d%H%M%S");
    if (Text(Trans, "szTransUniqueID").empty())
    {
        Trans["szTransUniqueID"] = ImpToUtf8(MakeUniqueID(pInt->szID));
    }
    Trans["TransactionInfoFlags"] = Number(Trans, "TransactionInfoFlags") | IMP_APP_TRANS_INFO_FLAG_APPROVED;
    pInt->Pos.Transactions.push_back(Trans);
    return 0;
}

EXPORT UInt32 Json_Imp_ExecuteTransactionStep(UInt32 hInt, const char *szJsonTrans, char *szJsonTrans_Out, UInt32 szJsonTransLen_Out, UInt32 TimeoutInMiliseconds)
{
    return JsonCall(hInt, "Json_Imp_ExecuteTransactionStep", szJsonTrans, szJsonTrans_Out, szJsonTransLen_Out, ApproveTransaction);
}

// The last completed transaction at the bank asked for, or at the default bank; that bank
// becomes the default.
EXPORT UInt32 Json_Imp_LastTransactionLookup(UInt32 hInt, const char *szJsonTrans, char *szJsonTrans_Out, UInt32 szJsonTransLen_Out, UInt32 TimeoutInMiliseconds)
{
    return JsonCall(hInt, "Json_Imp_LastTransactionLookup", szJsonTrans, szJsonTrans_Out, szJsonTransLen_Out, [](Interface *pInt, Json &Trans)
    {
        UInt16 BkmID = Number(Trans, "ForceBankBkmID") != 0 ? Number(Trans, "ForceBankBkmID") : pInt->Pos.DefaultBank;
        for (auto It = pInt->Pos.Transactions.rbegin(); It != pInt->Pos.Transactions.rend(); ++It)
        {
            if (Number(*It, "AuthorizedBankBkmID") == BkmID)
            {
                Trans = *It;
                pInt->Pos.DefaultBank = BkmID;
                return (UInt32)0;
            }
        }
        return IMP_RESP_TRANSACTION_NOT_FOUND;
    });
}

EXPORT UInt32 Json_Imp_ReverseTransaction(UInt32 hInt, const char *szTransUniqueID, const char *szJsonReverseTransactionInfo, char *szJsonReverseTransactionInfo_Out, UInt32 szJsonReverseTransactionInfoLen_Out, UInt32 TimeoutInMiliseconds)
{
    std::string szUniqueID = ImpToUtf8(szTransUniqueID);
    return JsonCall(hInt, "Json_Imp_ReverseTransaction", szJsonReverseTransactionInfo, szJsonReverseTransactionInfo_Out, szJsonReverseTransactionInfoLen_Out, [&szUniqueID](Interface *pInt, Json &Info)
    {
        for (Json &Trans : pInt->Pos.Transactions)
        {
            if (Text(Trans, "szTransUniqueID") == szUniqueID)
            {
                Trans["TransactionInfoFlags"] = Number(Trans, "TransactionInfoFlags") | IMP_APP_TRANS_INFO_FLAG_TRANSACTION_VOIDED;
                Info["AuthorizedBankBkmID"] = Trans["AuthorizedBankBkmID"];
                Info["szTransUniqueID"] = szUniqueID;
                Info["szTerminalID"] = Trans["szTerminalID"];
                Info["szMerchantID"] = Trans["szMerchantID"];
                Info["szStan"] = Trans["szStan"];
                Info["szBatch"] = Trans["szBatch"];
                Info["VoidStatus"] = 1;
                return (UInt32)0;
            }
        }
        return IMP_RESP_TRANSACTION_NOT_FOUND;
    });
}

// An operator who accepts the prompt as shown: a menu's first item, or the text as offered.
EXPORT UInt32 Json_Imp_GetInputFromPOS(UInt32 hInt, const char *szInputFromPos, char *szInputFromPos_Out, UInt32 szInputFromPosLen_Out, UInt32 TimeoutInMiliseconds)
{
    return JsonCall(hInt, "Json_Imp_GetInputFromPOS", szInputFromPos, szInputFromPos_Out, szInputFromPosLen_Out, [](Interface *pInt, Json &Input)
    {
        if (Number(Input, "InputType") != IMP_IFP_INPUT_TYPE_MENU)
        {
            Input["szResult"] = Input.contains("szText") ? Input["szText"] : Json("");
        }
        else if (Input.contains("Items") && Input["Items"].is_array() && !Input["Items"].empty())
        {
            Input["MenuResult"] = 1;
        }
        return (UInt32)0;
    });
}

// The password is stored but never written to the package log.
EXPORT UInt32 Imp_SetUnattendedPassword(UInt32 hInt, const char *szUnattendedPassword, UInt32 TimeoutInMiliseconds)
{
    DLL_LOCK;
    Interface *pInt = FindInterface(hInt);
    if (pInt == nullptr)
    {
        return DLL_RETCODE_INVALID_INTERFACE_HANDLE;
    }
    pInt->Pos.szUnattendedPassword = szUnattendedPassword;
    return Trace(pInt, "Imp_SetUnattendedPassword", "(password not logged)", 0, "");
}

EXPORT UInt32 Imp_SetUnattendedEnable(UInt32 hInt, Byte IsEnable, UInt32 TimeoutInMiliseconds)
{
    DLL_LOCK;
    Interface *pInt = FindInterface(hInt);
    if (pInt == nullptr)
    {
        return DLL_RETCODE_INVALID_INTERFACE_HANDLE;
    }
    pInt->Pos.IsUnattendedEnable = IsEnable;
    return Trace(pInt, "Imp_SetUnattendedEnable", std::to_string(IsEnable), 0, "");
}
