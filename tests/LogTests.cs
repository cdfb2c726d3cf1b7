/*
 * Tests the library's shared log: exception entries written by LogStackTraceForExeption,
 * per-interface package logging through a callback, error texts in English and Turkish, and tag
 * names. The log buffer holds every entry of the process, so the checks look for text inside it
 * rather than compare it whole.
 */
using System;
using System.Collections.Generic;
using ImpProSimDLLNet;
using Xunit;

namespace ImpProSimDLLNet.Tests
{
    public class LogTests
    {
        [Fact]
        public void ExceptionEntriesAreReadBackFromTheLog()
        {
            Exception ex;
            try
            {
                throw new InvalidOperationException("Kağıt bitti");
            }
            catch (Exception e)
            {
                ex = e;
            }
            // Takes a title, a frame count of 1 and the exception. The entry is written as a
            // header, one stack block holding the message and trace, and a closing line.
            ImpProDLL.LogStackTraceForExeption(1, "Yazıcı hatası", ex);

            string szLog = ImpProDLL.Imp_GetLogBuffer();
            Assert.Contains("====== Yazıcı hatası =====\nFrameCount : 1\n***** Stack : 0 *****\n", szLog);
            Assert.Contains("\nExeption Message : Kağıt bitti\nExeption Stack : " + ex.StackTrace + "\n", szLog);
            // EndsWith shows that this entry was the last one written.
            Assert.EndsWith("\n====== ===== =====", szLog);
        }

        [Fact]
        public void PackageLogPassesRequestAndResponseUntilRemoved()
        {
            UInt32 hInt = InterfaceTests.Create("PKG-LOG", new ST_INTERFACE_XML_DATA { szPortName = "/dev/ttyŞ1" });
            UInt32 hOther = InterfaceTests.Create("PKG-OTHER");
            List<string> Texts = new List<string>();
            ImpProDLL.LogCalback Callback = Text => Texts.Add(Text);
            ImpProDLL.Imp_SetPackageLogFunc(hInt, Callback);

            ST_INTERFACE_XML_DATA stXmlData = null;
            Json_ImpProDLL.Imp_GetInterfaceXmlDataByHandle(hInt, ref stXmlData);
            Json_ImpProDLL.Imp_GetInterfaceXmlDataByHandle(hOther, ref stXmlData);
            // One request line (">") and one response line ("<") for hInt; the call on hOther
            // reaches no callback.
            Assert.Equal(2, Texts.Count);
            Assert.StartsWith("hInt=" + hInt + " > Json_Imp_GetInterfaceXmlDataByHandle", Texts[0]);
            Assert.StartsWith("hInt=" + hInt + " < Json_Imp_GetInterfaceXmlDataByHandle 0 {", Texts[1]);
            Assert.Contains("/dev/ttyŞ1", Texts[1]);
            // Each callback text is also appended to the log buffer, followed by a newline.
            Assert.Contains(Texts[1] + "\n", ImpProDLL.Imp_GetLogBuffer());

            ImpProDLL.Imp_SetPackageLogFunc(hInt, null);
            ImpProDLL.Imp_SendEOT(hInt);
            Assert.Equal(2, Texts.Count);
            // Keeps the delegate reachable up to this point, so the garbage collector cannot
            // reclaim it while the calls above may use it.
            GC.KeepAlive(Callback);
        }

        [Fact]
        public void ErrorTextsAreEnglishAndTurkish()
        {
            Byte[] Buffer = new Byte[100];
            ImpProDLL.Imp_GetErrorMessage(Defines.IMP_RESP_TRANSACTION_NOT_FOUND, Buffer);
            Assert.Equal("Transaction not found", IMP_Tools.GetStringFromBytes(Buffer));
            ImpProDLL.Imp_GetErrorTurkishDescription(Defines.IMP_RESP_TRANSACTION_NOT_FOUND, Buffer);
            Assert.Equal("İşlem bulunamadı", IMP_Tools.GetStringFromBytes(Buffer));

            // The Ex variants cut the text so that it fits in Max with its terminator.
            Buffer = new Byte[100];
            // Max 5 leaves room for four characters and the terminator.
            ImpProDLL.Imp_GetErrorMessageEx(Defines.DLL_RETCODE_JSON_ERROR, Buffer, 5);
            Assert.Equal("JSON", IMP_Tools.GetStringFromBytes(Buffer));
            // Max 4 gives three characters, since Ö takes one byte like the other letters.
            ImpProDLL.Imp_GetErrorTurkishDescriptionEx(Defines.DLL_RETCODE_ECR_SICIL_NO_EMPTY, Buffer, 4);
            Assert.Equal("ÖKC", IMP_Tools.GetStringFromBytes(Buffer));

            ImpProDLL.Imp_GetErrorMessage(0x1234, Buffer);
            Assert.Equal("Unknown error 0x1234", IMP_Tools.GetStringFromBytes(Buffer));
            ImpProDLL.Imp_GetErrorTurkishDescriptionEx(0x1234, Buffer, 100);
            Assert.Equal("Bilinmeyen hata 0x1234", IMP_Tools.GetStringFromBytes(Buffer));
        }

        [Fact]
        public void GetTagNameReturnsTerminatedBytes()
        {
            Assert.Equal(IMP_Tools.GetBytesFromString("TAG_DF01"), ImpProDLL.Imp_GetTagName(0xDF01));
        }
    }
}
