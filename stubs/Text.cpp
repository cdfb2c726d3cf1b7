// Stand-in for the vendor's ImpProDLL.dll: text and JSON passing between the caller's buffers and
// the stand-in. Callers' text is IMP_Tools' single-byte encoding; inside, JSON is UTF-8.
#include <cstring>

#include "ImpProDLL.h"

// The letters IMP_Tools encodes apart from Latin-1; every other byte is the Latin-1 character.
static const struct
{
    Byte Code;
    UInt32 Letter;
} IMP_LETTERS[] = {
    { 0xD0, 0x011E }, { 0xDD, 0x0130 }, { 0xDE, 0x015E },
    { 0xF0, 0x011F }, { 0xFD, 0x0131 }, { 0xFE, 0x015F }, { 0x80, 0x20AC },
};

std::string ImpToUtf8(const std::string &szImp)
{
    std::string Out;
    for (unsigned char c : szImp)
    {
        UInt32 Letter = c;
        for (const auto &Entry : IMP_LETTERS)
        {
            if (Entry.Code == c)
            {
                Letter = Entry.Letter;
            }
        }
        if (Letter < 0x80)
        {
            Out += (char)Letter;
        }
        else if (Letter < 0x800)
        {
            Out += (char)(0xC0 | (Letter >> 6));
            Out += (char)(0x80 | (Letter & 0x3F));
        }
        else
        {
            Out += (char)(0xE0 | (Letter >> 12));
            Out += (char)(0x80 | ((Letter >> 6) & 0x3F));
            Out += (char)(0x80 | (Letter & 0x3F));
        }
    }
    return Out;
}

// A character the encoding cannot hold becomes '?'.
std::string Utf8ToImp(const std::string &szUtf8)
{
    std::string Out;
    for (size_t i = 0; i < szUtf8.size();)
    {
        unsigned char c = szUtf8[i];
        int Count = c < 0x80 ? 0 : c < 0xE0 ? 1 : c < 0xF0 ? 2 : 3;
        UInt32 Letter = Count == 0 ? c : c & (0x3F >> Count);
        for (int k = 1; k <= Count && i + k < szUtf8.size(); k++)
        {
            Letter = (Letter << 6) | (szUtf8[i + k] & 0x3F);
        }
        i += Count + 1;

        char Code = Letter <= 0xFF ? (char)Letter : '?';
        for (const auto &Entry : IMP_LETTERS)
        {
            if (Entry.Letter == Letter)
            {
                Code = (char)Entry.Code;
            }
        }
        Out += Code;
    }
    return Out;
}

// True when szJson holds a JSON object, which is then in Out.
bool ReadJson(const char *szJson, Json &Out)
{
    if (szJson == nullptr)
    {
        return false;
    }
    Out = Json::parse(ImpToUtf8(szJson), nullptr, false);
    return Out.is_object();
}

// Writes the text and its terminator when both fit in Max bytes; otherwise writes nothing.
bool WriteOut(const std::string &szImp, char *Buffer, UInt32 Max)
{
    if (Buffer == nullptr || szImp.size() + 1 > Max)
    {
        return false;
    }
    memcpy(Buffer, szImp.c_str(), szImp.size() + 1);
    return true;
}

// Writes the text and its terminator, cut so that the whole fits in Max bytes.
void CopyCut(const std::string &Text, char *Buffer, UInt32 Max)
{
    if (Buffer == nullptr || Max == 0)
    {
        return;
    }
    size_t Len = Text.size() < Max - 1 ? Text.size() : Max - 1;
    memcpy(Buffer, Text.data(), Len);
    Buffer[Len] = 0;
}
