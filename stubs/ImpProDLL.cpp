// Stand-in for the vendor's ImpProDLL.dll, which cannot be had on Linux. It is our own small
// native library: it exports the functions that src/ imports, does the DLL's own work for real
// and plays a plain payment terminal in place of the device. This file holds the DLL's own work:
// its interfaces and their settings, the global settings, unique IDs and line control. Calls that
// take an interface pass their request and response through its package log (Log.cpp).
#include <cstdio>
#include <ctime>
#include <fstream>
#include <sstream>

#include "ImpProDLL.h"

static const char *DLL_VERSION = "IMPSIM 1.0.0";
static const char *GLOBAL_XML_DATA_FILE = "GlobalXmlData.json";

std::recursive_mutex DllLock;

// Interfaces in the order they were created. Handles start at 1 and are never reused.
static std::list<Interface> Interfaces;
static UInt32 NextHandle = 1;
static UInt32 DefaultHandle = 0;

Interface *FindInterface(UInt32 hInt)
{
    for (Interface &Int : Interfaces)
    {
        if (Int.hInt == hInt)
        {
            return &Int;
        }
    }
    return nullptr;
}

static Interface *FindInterfaceByID(const char *szID)
{
    for (Interface &Int : Interfaces)
    {
        if (szID != nullptr && Int.szID == szID)
        {
            return &Int;
        }
    }
    return nullptr;
}

static void RemoveInterface(Interface *pInt)
{
    UInt32 hInt = pInt->hInt;
    Interfaces.remove_if([hInt](const Interface &Int) { return Int.hInt == hInt; });
    if (DefaultHandle == hInt)
    {
        DefaultHandle = Interfaces.empty() ? 0 : Interfaces.front().hInt;
    }
}

// Two characters of the interface's ID, then the date and time to the second and a two-digit
// counter. The counter carries into the time when a second sees more than a hundred IDs, so no
// two IDs are the same while the process runs.
std::string MakeUniqueID(const std::string &szID)
{
    static unsigned long long Last = 0;
    time_t Now = time(nullptr);
    struct tm Local;
    localtime_r(&Now, &Local);
    char Stamp[16];
    strftime(Stamp, sizeof(Stamp), "%y%m%d%H%M%S", &Local);
    unsigned long long Value = std::stoull(Stamp) * 100;
    Last = Value > Last ? Value : Last + 1;

    char Counter[16];
    snprintf(Counter, sizeof(Counter), "%014llu", Last);
    return (szID + "00").substr(0, 2) + Counter;
}

EXPORT UInt32 Imp_GetDllVersion(char *Buffer, UInt32 Max)
{
    CopyCut(DLL_VERSION, Buffer, Max);
    return 0;
}

EXPORT UInt32 Json_Imp_CreateInterface(UInt32 *phInt, const char *szID, const char *szJsonXmlData)
{
    DLL_LOCK;
    Json XmlData;
    if (!ReadJson(szJsonXmlData, XmlData))
    {
        return DLL_RETCODE_JSON_ERROR;
    }
    if (FindInterfaceByID(szID) != nullptr)
    {
        return DLL_RETCODE_INTERFACE_ID_ALREADY_EXIST;
    }
    Interfaces.push_back(Interface { NextHandle++, szID, XmlData, nullptr });
    if (DefaultHandle == 0)
    {
        DefaultHandle = Interfaces.back().hInt;
    }
    *phInt = Interfaces.back().hInt;
    return Trace(&Interfaces.back(), "Json_Imp_CreateInterface", ImpToUtf8(szID) + " " + XmlData.dump(), 0, std::to_string(*phInt));
}

EXPORT UInt32 Imp_GetInterfaceHandleList(UInt32 *phInt, UInt32 Max)
{
    DLL_LOCK;
    UInt32 Count = 0;
    for (const Interface &Int : Interfaces)
    {
        if (Count == Max)
        {
            break;
        }
        phInt[Count++] = Int.hInt;
    }
    return Count;
}

EXPORT UInt32 Imp_GetInterfaceID(UInt32 hInt, char *szID, UInt32 Max)
{
    DLL_LOCK;
    Interface *pInt = FindInterface(hInt);
    if (pInt == nullptr)
    {
        return DLL_RETCODE_INVALID_INTERFACE_HANDLE;
    }
    CopyCut(pInt->szID, szID, Max);
    return Trace(pInt, "Imp_GetInterfaceID", "", 0, ImpToUtf8(pInt->szID));
}

EXPORT UInt32 Imp_GetInterfaceHandleByID(UInt32 *phInt, const char *szID)
{
    DLL_LOCK;
    Interface *pInt = FindInterfaceByID(szID);
    if (pInt == nullptr)
    {
        return DLL_RETCODE_INTERFACE_HANDLE_ERROR;
    }
    *phInt = pInt->hInt;
    return 0;
}

EXPORT UInt32 Imp_RemoveInterfaceByID(const char *szID)
{
    DLL_LOCK;
    Interface *pInt = FindInterfaceByID(szID);
    if (pInt == nullptr)
    {
        return DLL_RETCODE_INTERFACE_HANDLE_ERROR;
    }
    RemoveInterface(pInt);
    return 0;
}

EXPORT UInt32 Imp_RemoveInterfaceByHandle(UInt32 hInt)
{
    DLL_LOCK;
    Interface *pInt = FindInterface(hInt);
    if (pInt == nullptr)
    {
        return DLL_RETCODE_INVALID_INTERFACE_HANDLE;
    }
    Trace(pInt, "Imp_RemoveInterfaceByHandle", "", 0, "");
    RemoveInterface(pInt);
    return 0;
}

EXPORT UInt32 Imp_SetDefaultInterfaceByID(const char *szID)
{
    DLL_LOCK;
    Interface *pInt = FindInterfaceByID(szID);
    if (pInt == nullptr)
    {
        return DLL_RETCODE_INTERFACE_HANDLE_ERROR;
    }
    DefaultHandle = pInt->hInt;
    return 0;
}

EXPORT UInt32 Imp_SetInterfaceDefaultByHandle(UInt32 hInt)
{
    DLL_LOCK;
    Interface *pInt = FindInterface(hInt);
    if (pInt == nullptr)
    {
        return DLL_RETCODE_INVALID_INTERFACE_HANDLE;
    }
    DefaultHandle = pInt->hInt;
    return Trace(pInt, "Imp_SetInterfaceDefaultByHandle", "", 0, "");
}

EXPORT UInt32 Json_Imp_GetInterfaceXmlDataByID(const char *szID, char *szJsonInterfaceXmlData, UInt32 JsonMaxLen)
{
    DLL_LOCK;
    Interface *pInt = FindInterfaceByID(szID);
    if (pInt == nullptr)
    {
        return DLL_RETCODE_INTERFACE_HANDLE_ERROR;
    }
    return Answer(pInt, "Json_Imp_GetInterfaceXmlDataByID", ImpToUtf8(szID), 0, pInt->XmlData, szJsonInterfaceXmlData, JsonMaxLen);
}

EXPORT UInt32 Json_Imp_GetInterfaceXmlDataByHandle(UInt32 hInt, char *pstInterfaceXmlData, int JsonMaxLen)
{
    DLL_LOCK;
    Interface *pInt = FindInterface(hInt);
    if (pInt == nullptr)
    {
        return DLL_RETCODE_INVALID_INTERFACE_HANDLE;
    }
    return Answer(pInt, "Json_Imp_GetInterfaceXmlDataByHandle", "", 0, pInt->XmlData, pstInterfaceXmlData, JsonMaxLen < 0 ? 0 : JsonMaxLen);
}

static UInt32 UpdateInterfaceXmlData(Interface *pInt, UInt32 NotFound, const char *Name, const char *pstInterfaceXmlData)
{
    if (pInt == nullptr)
    {
        return NotFound;
    }
    Json XmlData;
    UInt32 Code = ReadJson(pstInterfaceXmlData, XmlData) ? 0 : DLL_RETCODE_JSON_ERROR;
    if (Code == 0)
    {
        pInt->XmlData = XmlData;
    }
    return Trace(pInt, Name, ImpToUtf8(pstInterfaceXmlData), Code, "");
}

EXPORT UInt32 Json_Imp_UpdateInterfaceXmlDataByID(const char *szID, const char *pstInterfaceXmlData)
{
    DLL_LOCK;
    return UpdateInterfaceXmlData(FindInterfaceByID(szID), DLL_RETCODE_INTERFACE_HANDLE_ERROR, "Json_Imp_UpdateInterfaceXmlDataByID", pstInterfaceXmlData);
}

EXPORT UInt32 Json_Imp_UpdateInterfaceXmlDataByHandle(UInt32 hInt, const char *pstInterfaceXmlData)
{
    DLL_LOCK;
    return UpdateInterfaceXmlData(FindInterface(hInt), DLL_RETCODE_INVALID_INTERFACE_HANDLE, "Json_Imp_UpdateInterfaceXmlDataByHandle", pstInterfaceXmlData);
}

// No settings file yet reads as {}, so every field keeps its default.
EXPORT UInt32 Json_Imp_GetGlobalXmlData(char *pstGlobalXmlData, int JsonMaxLen)
{
    DLL_LOCK;
    std::string szGlobalXmlData = "{}";
    std::ifstream File(GLOBAL_XML_DATA_FILE, std::ios::binary);
    if (File)
    {
        std::stringstream Text;
        Text << File.rdbuf();
        szGlobalXmlData = Text.str();
    }
    return WriteOut(szGlobalXmlData, pstGlobalXmlData, JsonMaxLen < 0 ? 0 : JsonMaxLen) ? 0 : DLL_RETCODE_LEN_TOO_LONG;
}

EXPORT UInt32 Json_Imp_UpdateGlobalXmlData(const char *pstGlobalXmlData)
{
    DLL_LOCK;
    Json GlobalXmlData;
    if (!ReadJson(pstGlobalXmlData, GlobalXmlData))
    {
        return DLL_RETCODE_JSON_ERROR;
    }
    std::ofstream File(GLOBAL_XML_DATA_FILE, std::ios::binary | std::ios::trunc);
    File << Utf8ToImp(GlobalXmlData.dump());
    return File ? 0 : DLL_RETCODE_XML_FILE_ERROR;
}

// The caller's buffer is 17 bytes: the 16-character ID and its terminator.
EXPORT UInt32 Imp_GenerateUniqueID(char *szTransUniqueID)
{
    DLL_LOCK;
    Interface *pInt = FindInterface(DefaultHandle);
    if (pInt == nullptr)
    {
        return DLL_RETCODE_INTERFACE_HANDLE_ERROR;
    }
    std::string szUniqueID = MakeUniqueID(pInt->szID);
    CopyCut(szUniqueID, szTransUniqueID, szUniqueID.size() + 1);
    return 0;
}

// Nothing is ever pending on the stand-in's line, so there is nothing to end or cancel.
EXPORT UInt32 Imp_SendEOT(UInt32 hInt)
{
    DLL_LOCK;
    Interface *pInt = FindInterface(hInt);
    return pInt == nullptr ? DLL_RETCODE_INVALID_INTERFACE_HANDLE : Trace(pInt, "Imp_SendEOT", "", 0, "");
}

EXPORT UInt32 Imp_CancelReceive(UInt32 hInt)
{
    DLL_LOCK;
    Interface *pInt = FindInterface(hInt);
    return pInt == nullptr ? DLL_RETCODE_INVALID_INTERFACE_HANDLE : Trace(pInt, "Imp_CancelReceive", "", 0, "");
}
