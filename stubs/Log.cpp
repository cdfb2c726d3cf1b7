// Stand-in for the vendor's ImpProDLL.dll: its log, the package log of each interface, its
// error texts and tag names.
#include <algorithm>
#include <cstdio>

#include "ImpProDLL.h"

// The log, lines in IMP_Tools' encoding separated by '\n'.
static std::string Log;

static void AddLog(const std::string &szImp)
{
    if (!Log.empty())
    {
        Log += '\n';
    }
    Log += szImp;
}

// The package log: each request and response as one line in the log, and one text to the
// interface's callback. .NET reads the callback's text as UTF-8 on Linux.
UInt32 Trace(Interface *pInt, const char *Name, const std::string &Request, UInt32 Code, const std::string &Response)
{
    char Head[64];
    snprintf(Head, sizeof(Head), "hInt=%u > ", pInt->hInt);
    std::string RequestText = Head + std::string(Name) + " " + Request;
    snprintf(Head, sizeof(Head), "hInt=%u < ", pInt->hInt);
    std::string ResponseText = Head + std::string(Name) + " " + std::to_string(Code) + " " + Response;

    for (const std::string &Text : { RequestText, ResponseText })
    {
        AddLog(Utf8ToImp(Text));
        if (pInt->PackageLog != nullptr)
        {
            pInt->PackageLog(Text.c_str());
        }
    }
    return Code;
}

// Writes Out, unless it is null, to the caller's buffer and traces the call. An output that does
// not fit is not written, and turns a success into DLL_RETCODE_LEN_TOO_LONG.
UInt32 Answer(Interface *pInt, const char *Name, const std::string &Request, UInt32 Code, const Json &Out, char *Buffer, UInt32 Max)
{
    std::string Response = Out.is_null() ? "" : Out.dump();
    if (!Response.empty() && !WriteOut(Utf8ToImp(Response), Buffer, Max))
    {
        Response = "";
        Code = Code == 0 ? DLL_RETCODE_LEN_TOO_LONG : Code;
    }
    return Trace(pInt, Name, Request, Code, Response);
}

EXPORT void Imp_AddLog(UInt32 hInt, const char *szLog)
{
    DLL_LOCK;
    AddLog(szLog);
}

// The newest part of the log that fits in Max bytes with its terminator.
EXPORT void Imp_GetLogBuffer(char *Buffer, UInt32 Max)
{
    DLL_LOCK;
    size_t Len = Max == 0 ? 0 : std::min<size_t>(Log.size(), Max - 1);
    CopyCut(Log.substr(Log.size() - Len), Buffer, Max);
}

EXPORT void Imp_SetPackageLogFunc(UInt32 hInt, LogCallback callbackPointer)
{
    DLL_LOCK;
    Interface *pInt = FindInterface(hInt);
    if (pInt != nullptr)
    {
        pInt->PackageLog = callbackPointer;
    }
}

// English and Turkish texts of 0 and of each IMP_RESP_* and DLL_RETCODE_* code in src/Defines.cs.
static const struct
{
    UInt32 Code;
    const char *szEnglish;
    const char *szTurkish;
} ERROR_TEXTS[] = {
    { 0x0000, "Success", "Başarılı" },
    { 0x2100, "Inconsistent data", "Tutarsız veri" },
    { 0x2101, "Transaction not found", "İşlem bulunamadı" },
    { 0x5000, "Bank application not found", "Banka uygulaması bulunamadı" },
    { 0x5001, "Card read error", "Kart okuma hatası" },
    { 0x5002, "Card not supported", "Kart desteklenmiyor" },
    { 0x5003, "Unknown tag", "Bilinmeyen etiket" },
    { 0x5004, "Invalid password", "Geçersiz şifre" },
    { 0x5005, "Fiscal parameter error", "Mali parametre hatası" },
    { 0x5100, "Read failed", "Okuma başarısız" },
    { 0x5105, "Cancelled by the user", "Kullanıcı iptal etti" },
    { 0x5112, "Terminal timeout", "Terminal zaman aşımı" },
    { 0x5113, "Application is not working", "Uygulama çalışmıyor" },
    { 0x5120, "No response to the ECR command", "ÖKC komutuna yanıt yok" },
    { 0xF000, "Port is not open", "Port açık değil" },
    { 0xF003, "Timeout", "Zaman aşımı" },
    { 0xF004, "Data could not be sent", "Veri gönderilemedi" },
    { 0xF005, "Length error", "Uzunluk hatası" },
    { 0xF006, "Session ID error", "Oturum numarası hatası" },
    { 0xF007, "Data could not be received", "Veri alınamadı" },
    { 0xF009, "EOT received", "EOT alındı" },
    { 0xF00A, "Output does not fit the buffer", "Çıktı ara belleğe sığmıyor" },
    { 0xF00C, "STX error", "STX hatası" },
    { 0xF00D, "ETX error", "ETX hatası" },
    { 0xF00E, "CRC error", "CRC hatası" },
    { 0xF00F, "Message type error", "Mesaj tipi hatası" },
    { 0xF010, "Error message received", "Hata mesajı alındı" },
    { 0xF012, "EOT error", "EOT hatası" },
    { 0xF01B, "ACK not received", "ACK alınamadı" },
    { 0xF01D, "ACK received", "ACK alındı" },
    { 0xF01E, "NAK received", "NAK alındı" },
    { 0xF022, "Memory error", "Bellek hatası" },
    { 0xF024, "Port could not be opened", "Port açılamadı" },
    { 0xF025, "JSON error", "JSON hatası" },
    { 0xF028, "Decryption error", "Şifre çözme hatası" },
    { 0xF02A, "Invalid structure size", "Geçersiz yapı boyutu" },
    { 0xF034, "Interface not found", "Arayüz bulunamadı" },
    { 0xF035, "Invalid interface handle", "Geçersiz arayüz tanıtıcısı" },
    { 0xF036, "Settings file error", "Ayar dosyası hatası" },
    { 0xF037, "Interface ID already exists", "Arayüz kimliği zaten var" },
    { 0xF03F, "Send retries exhausted", "Gönderim denemeleri tükendi" },
    { 0xF040, "Invalid character received", "Geçersiz karakter alındı" },
    { 0xF041, "Port not connected", "Port bağlı değil" },
    { 0xF042, "Protocol error", "Protokol hatası" },
    { 0xF045, "Invalid message received", "Geçersiz mesaj alındı" },
    { 0xF046, "ECR version is empty", "ÖKC sürümü boş" },
    { 0xF047, "ECR brand is empty", "ÖKC markası boş" },
    { 0xF048, "ECR model is empty", "ÖKC modeli boş" },
    { 0xF049, "ECR serial number is empty", "ÖKC seri numarası boş" },
    { 0xF04A, "ECR registry number is empty", "ÖKC sicil numarası boş" },
    { 0xF04B, "Slip info index error", "Fiş bilgisi sıra hatası" },
    { 0xF04C, "Invalid point usage scenario", "Geçersiz puan kullanım senaryosu" },
};

// The text in IMP_Tools' encoding; a code not in the table gets one naming its number in hex.
static std::string ErrorText(UInt32 ErrorCode, bool IsTurkish)
{
    for (const auto &Entry : ERROR_TEXTS)
    {
        if (Entry.Code == ErrorCode)
        {
            return Utf8ToImp(IsTurkish ? Entry.szTurkish : Entry.szEnglish);
        }
    }
    char Text[64];
    snprintf(Text, sizeof(Text), IsTurkish ? "Bilinmeyen hata 0x%X" : "Unknown error 0x%X", ErrorCode);
    return Utf8ToImp(Text);
}

// These two take no size, so they write the whole text.
EXPORT void Imp_GetErrorMessage(UInt32 ErrorCode, char *Buffer)
{
    std::string Text = ErrorText(ErrorCode, false);
    CopyCut(Text, Buffer, Text.size() + 1);
}

EXPORT void Imp_GetErrorTurkishDescription(UInt32 ErrorCode, char *Buffer)
{
    std::string Text = ErrorText(ErrorCode, true);
    CopyCut(Text, Buffer, Text.size() + 1);
}

EXPORT void Imp_GetErrorMessageEx(UInt32 ErrorCode, char *Buffer, UInt32 Max)
{
    CopyCut(ErrorText(ErrorCode, false), Buffer, Max);
}

EXPORT void Imp_GetErrorTurkishDescriptionEx(UInt32 ErrorCode, char *Buffer, UInt32 Max)
{
    CopyCut(ErrorText(ErrorCode, true), Buffer, Max);
}

// The protocol's tag table is the maker's and is not known here, so a tag is named by its number
// in hex. The text stays valid until the next call.
EXPORT const char *Imp_GetTagName(UInt32 Tag)
{
    DLL_LOCK;
    static char TagName[32];
    snprintf(TagName, sizeof(TagName), "TAG_%02X", Tag);
    return TagName;
}
