// Stand-in for the vendor's ImpProDLL.dll, which cannot be had on Linux. It is our own small
// native library: it exports the functions that src/ imports, does the DLL's own work for real
// and plays a plain payment terminal in place of the device.
#include <cstring>
#include <string>

#include "ImpProDLL.h"

static const char *DLL_VERSION = "IMPSIM 1.0.0";

// Writes text and its terminator into Buffer, cut so that the whole fits in Max bytes.
void CopyCut(const std::string &text, char *Buffer, UInt32 Max)
{
    if (Buffer == nullptr || Max == 0)
    {
        return;
    }
    size_t Len = text.size() < Max - 1 ? text.size() : Max - 1;
    memcpy(Buffer, text.data(), Len);
    Buffer[Len] = 0;
}

extern "C" EXPORT UInt32 Imp_GetDllVersion(char *Buffer, UInt32 Max)
{
    CopyCut(DLL_VERSION, Buffer, Max);
    return 0;
}
