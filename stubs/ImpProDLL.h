// Stand-in for the vendor's ImpProDLL.dll: declarations shared by its files.
#pragma once

#include <cstdint>
#include <list>
#include <mutex>
#include <string>
#include <vector>

#include <nlohmann/json.hpp>

#define EXPORT extern "C" __attribute__((visibility("default")))

typedef uint32_t UInt32;
typedef uint16_t UInt16;
typedef uint8_t Byte;

// Key order is kept, so an input handed back as output reads as it came.
typedef nlohmann::ordered_json Json;

// Return codes, as in src/Defines.cs.
const UInt32 IMP_RESP_TRANSACTION_NOT_FOUND = 0x2101;
const UInt32 IMP_RESP_APP_NOT_FOUND = 0x5000;
const UInt32 DLL_RETCODE_LEN_TOO_LONG = 0xF00A;
const UInt32 DLL_RETCODE_JSON_ERROR = 0xF025;
const UInt32 DLL_RETCODE_INTERFACE_HANDLE_ERROR = 0xF034;
const UInt32 DLL_RETCODE_INVALID_INTERFACE_HANDLE = 0xF035;
const UInt32 DLL_RETCODE_XML_FILE_ERROR = 0xF036;
const UInt32 DLL_RETCODE_INTERFACE_ID_ALREADY_EXIST = 0xF037;
const UInt32 DLL_RETCODE_ECR_VERSION_EMPTY = 0xF046;

typedef void (*LogCallback)(const char *szText);

// One bank application on the stand-in terminal (Terminal.cpp).
struct Bank
{
    UInt16 BkmID;
    std::string szTerminalID;
    std::string szMerchantID;
    std::string szAppVersion;
    std::string szBatch;
    UInt32 Stan;
};

// The stand-in terminal that an interface talks to: its banks, its default bank, the
// transactions it completed and its unattended mode.
struct Terminal
{
    Terminal();

    std::vector<Bank> Banks;
    UInt16 DefaultBank;
    std::vector<Json> Transactions;
    std::string szUnattendedPassword;
    Byte IsUnattendedEnable;
};

struct Interface
{
    UInt32 hInt;
    std::string szID;
    Json XmlData;
    LogCallback PackageLog;
    Terminal Pos;
};

// Every exported call that reads or changes the shared state holds this lock, so callers on
// several threads see one state.
extern std::recursive_mutex DllLock;
#define DLL_LOCK std::lock_guard<std::recursive_mutex> Guard(DllLock)

Interface *FindInterface(UInt32 hInt);

std::string ImpToUtf8(const std::string &szImp);
std::string Utf8ToImp(const std::string &szUtf8);
bool ReadJson(const char *szJson, Json &Out);
bool WriteOut(const std::string &szImp, char *Buffer, UInt32 Max);
void CopyCut(const std::string &Text, char *Buffer, UInt32 Max);
std::string MakeUniqueID(const std::string &szID);
UInt32 Trace(Interface *pInt, const char *Name, const std::string &Request, UInt32 Code, const std::string &Response);
UInt32 Answer(Interface *pInt, const char *Name, const std::string &Request, UInt32 Code, const Json &Out, char *Buffer, UInt32 Max);
