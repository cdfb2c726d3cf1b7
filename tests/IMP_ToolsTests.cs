/*
 * Checks IMP_Tools' text conversion: Turkish letters and the euro sign each map to one byte and
 * back, a zero byte ends the text on reading, and a character outside the encoding throws.
 */
using System;
using ImpProSimDLLNet;
using Xunit;

namespace ImpProSimDLLNet.Tests
{
    public class IMP_ToolsTests
    {
        [Fact]
        public void TurkishLettersTravelBothWays()
        {
            string szLetters = "ĞÜŞİÖÇIğüşiöçı€";
            // Gives one byte per letter in the same order, followed by the zero terminator that
            // GetBytesFromString appends.
            Byte[] Codes = { 0xD0, 0xDC, 0xDE, 0xDD, 0xD6, 0xC7, 0x49, 0xF0, 0xFC, 0xFE, 0x69, 0xF6, 0xE7, 0xFD, 0x80, 0x00 };
            Assert.Equal(Codes, IMP_Tools.GetBytesFromString(szLetters));
            Assert.Equal(szLetters, IMP_Tools.GetStringFromBytes(Codes));
        }

        [Fact]
        public void TerminatorEndsTheTextAndMayBeMissing()
        {
            Assert.Equal(new Byte[] { 0x41, 0x00, 0x42, 0x00 }, IMP_Tools.GetBytesFromString("A\0B"));
            Assert.Equal("A", IMP_Tools.GetStringFromBytes(new Byte[] { 0x41, 0x00, 0x42 }));
            Assert.Equal("AB", IMP_Tools.GetStringFromBytes(new Byte[] { 0x41, 0x42 }));
        }

        [Fact]
        public void CharacterOutsideTheEncodingThrows()
        {
            Assert.Throws<OverflowException>(() => IMP_Tools.GetBytesFromString("Ω"));
        }
    }
}
