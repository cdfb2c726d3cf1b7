// Stand-in for the vendor's ImpProDLL.dll: declarations shared by its files.
#pragma once

#include <cstdint>
#include <string>

#define EXPORT __attribute__((visibility("default")))

typedef uint32_t UInt32;
typedef uint16_t UInt16;
typedef uint8_t Byte;

void CopyCut(const std::string &text, char *Buffer, UInt32 Max);
