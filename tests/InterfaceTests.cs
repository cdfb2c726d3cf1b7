/*
 * Tests the interface registry through the library's entry points. It covers creating interfaces
 * by ID, listing and finding them, choosing the default, per-interface and global settings, and
 * the codes returned for unknown handles, unknown IDs, duplicates, short buffers and null
 * settings. Interfaces made by one test are not all removed, so each test uses its own IDs and
 * checks order or membership rather than whole lists. Create is shared with LogTests and
 * TerminalTests, and DefaultPrefix reveals which interface is the default through the unique IDs
 * it generates.
 */
using System;
using System.IO;
using System.Linq;
using ImpProSimDLLNet;
using Xunit;

namespace ImpProSimDLLNet.Tests
{
    /// <summary>
    /// xUnit runs the classes of one collection one after another.
    /// </summary>
    [Collection("Default interface")]
    public class InterfaceTests
    {
        /// <summary>
        /// Creates an interface through the library and returns its handle.
        /// </summary>
        public static UInt32 Create(string szID, ST_INTERFACE_XML_DATA stXmlData = null)
        {
            UInt32 hInt = 0;
            // A null argument becomes empty settings, because Imp_CreateInterface answers
            // DLL_RETCODE_JSON_ERROR for null, as NullSettingsAnswerJsonError shows.
            stXmlData = stXmlData ?? new ST_INTERFACE_XML_DATA();
            Assert.Equal(0u, Json_ImpProDLL.Imp_CreateInterface(ref hInt, szID, ref stXmlData));
            // Zero is the handle the library refuses as invalid, so a created interface must get a
            // different value.
            Assert.NotEqual(0u, hInt);
            return hInt;
        }

        /// <summary>
        /// Imp_GenerateUniqueID takes no handle, and these tests expect its ID to begin with the
        /// default interface's ID. Two characters are enough because the IDs used here differ in
        /// their first two letters, e.g. "DA-DEFAULT" gives "DA".
        /// </summary>
        static string DefaultPrefix()
        {
            string szTransUniqueID = "";
            Assert.Equal(0u, ImpProDLL.Imp_GenerateUniqueID(ref szTransUniqueID));
            return szTransUniqueID.Substring(0, 2);
        }

        [Fact]
        public void InterfacesAreListedFoundAndRemoved()
        {
            UInt32 hFirst = Create("LIST-1");
            UInt32 hSecond = Create("LIST-2");

            UInt32[] phInt = new UInt32[100];
            UInt32 Count = ImpProDLL.Imp_GetInterfaceHandleList(phInt, 100);
            var Handles = phInt.Take((int)Count).ToList();
            // Passes only if LIST-1 is listed before LIST-2. With LIST-2 at index 5, LIST-1 must
            // be at 0 to 4, and a missing LIST-1 gives -1 and fails.
            Assert.InRange(Handles.IndexOf(hFirst), 0, Handles.IndexOf(hSecond) - 1);
            // At least two interfaces exist, yet Max 1 returns 1, so the count written is held to
            // the size passed.
            Assert.Equal(1u, ImpProDLL.Imp_GetInterfaceHandleList(phInt, 1));

            // Five bytes hold four characters and a terminator, so the six-character ID comes back
            // cut to "LIST" with a zero return. This differs from the JSON call in
            // OutputThatDoesNotFitIsNotWritten.
            Byte[] szID = new Byte[5];
            Assert.Equal(0u, ImpProDLL.Imp_GetInterfaceID(hSecond, szID, 5));
            Assert.Equal("LIST", IMP_Tools.GetStringFromBytes(szID));

            UInt32 hFound = 0;
            Assert.Equal(0u, ImpProDLL.Imp_GetInterfaceHandleByID(ref hFound, IMP_Tools.GetBytesFromString("LIST-2")));
            Assert.Equal(hSecond, hFound);

            Assert.Equal(0u, ImpProDLL.Imp_RemoveInterfaceByID(IMP_Tools.GetBytesFromString("LIST-1")));
            // An unknown ID answers DLL_RETCODE_INTERFACE_HANDLE_ERROR, whereas an unknown handle
            // answers DLL_RETCODE_INVALID_INTERFACE_HANDLE.
            Assert.Equal(Defines.DLL_RETCODE_INTERFACE_HANDLE_ERROR, ImpProDLL.Imp_GetInterfaceHandleByID(ref hFound, IMP_Tools.GetBytesFromString("LIST-1")));
            Assert.Equal(0u, ImpProDLL.Imp_RemoveInterfaceByHandle(hSecond));
            Assert.Equal(Defines.DLL_RETCODE_INVALID_INTERFACE_HANDLE, ImpProDLL.Imp_GetInterfaceID(hSecond, szID, 5));
        }

        [Fact]
        public void DefaultInterfaceFollowsSettingAndRemoval()
        {
            // The two IDs differ in their first two letters so that DefaultPrefix can tell them
            // apart.
            Create("DA-DEFAULT");
            UInt32 hB = Create("DB-DEFAULT");

            Assert.Equal(0u, ImpProDLL.Imp_SetDefaultInterfaceByID(IMP_Tools.GetBytesFromString("DA-DEFAULT")));
            Assert.Equal("DA", DefaultPrefix());
            Assert.Equal(0u, ImpProDLL.Imp_SetInterfaceDefaultByHandle(hB));
            Assert.Equal("DB", DefaultPrefix());

            // Removing the default makes the first remaining interface the default.
            Assert.Equal(0u, ImpProDLL.Imp_RemoveInterfaceByHandle(hB));
            // Other interfaces may still exist, so the expected default is read from the first
            // listed handle. A 3-byte buffer cuts its ID to two characters plus the terminator,
            // which matches what DefaultPrefix returns.
            UInt32[] phInt = new UInt32[1];
            ImpProDLL.Imp_GetInterfaceHandleList(phInt, 1);
            Byte[] szID = new Byte[3];
            ImpProDLL.Imp_GetInterfaceID(phInt[0], szID, 3);
            Assert.Equal(IMP_Tools.GetStringFromBytes(szID), DefaultPrefix());
        }

        [Fact]
        public void GenerateUniqueIDNeverRepeats()
        {
            Create("UQ-UNIQUE");
            Assert.Equal(0u, ImpProDLL.Imp_SetDefaultInterfaceByID(IMP_Tools.GetBytesFromString("UQ-UNIQUE")));

            var UniqueIDs = Enumerable.Range(0, 300).Select(i =>
            {
                string szTransUniqueID = "";
                Assert.Equal(0u, ImpProDLL.Imp_GenerateUniqueID(ref szTransUniqueID));
                return szTransUniqueID;
            }).ToList();

            // All 300 IDs must differ from one another, and each must be 16 characters long.
            Assert.Equal(300, UniqueIDs.Distinct().Count());
            Assert.All(UniqueIDs, szTransUniqueID => Assert.Equal(16, szTransUniqueID.Length));
            // The ID begins with the interface's two letters and the local date as yyMMdd, e.g.
            // "UQ" followed by six digits.
            Assert.StartsWith("UQ" + DateTime.Now.ToString("yyMMdd"), UniqueIDs[0]);
        }

        [Fact]
        public void InterfaceSettingsAreStoredAndReplaced()
        {
            // The non-ASCII letters check that strings survive the trip through the library
            // unchanged.
            ST_INTERFACE_XML_DATA stXmlData = new ST_INTERFACE_XML_DATA { szPortName = "/dev/ttyŞ0", BaudRate = 115200, szLicensedCompany = "Çığ Gıda" };
            UInt32 hInt = Create("XML-SETTINGS", stXmlData);

            ST_INTERFACE_XML_DATA stRead = null;
            Assert.Equal(0u, Json_ImpProDLL.Imp_GetInterfaceXmlDataByID("XML-SETTINGS", ref stRead));
            Assert.Equal("/dev/ttyŞ0", stRead.szPortName);
            Assert.Equal("Çığ Gıda", stRead.szLicensedCompany);

            stRead.BaudRate = 9600;
            Assert.Equal(0u, Json_ImpProDLL.Imp_UpdateInterfaceXmlDataByHandle(hInt, stRead));
            Assert.Equal(0u, Json_ImpProDLL.Imp_GetInterfaceXmlDataByHandle(hInt, ref stRead));
            Assert.Equal(9600, stRead.BaudRate);

            // The update replaces the whole settings object: szPortName, left unset in the new
            // object, reads back as "" rather than as the earlier port.
            Assert.Equal(0u, Json_ImpProDLL.Imp_UpdateInterfaceXmlDataByID("XML-SETTINGS", new ST_INTERFACE_XML_DATA { IsTcpConnection = 1, Port = 7500 }));
            Assert.Equal(0u, Json_ImpProDLL.Imp_GetInterfaceXmlDataByID("XML-SETTINGS", ref stRead));
            Assert.Equal(7500, stRead.Port);
            Assert.Equal("", stRead.szPortName);
        }

        [Fact]
        public void GlobalSettingsAreWrittenAndReadBack()
        {
            // Deletes GlobalXmlData.json from the working directory first. The read that follows
            // returns zero and replaces the caller's LogFileSize of 7 with 0 and its LogPath with
            // "".
            File.Delete("GlobalXmlData.json");
            ST_GLOBAL_XML_DATA stGlobalXmlData = new ST_GLOBAL_XML_DATA { LogFileSize = 7 };
            Assert.Equal(0u, Json_ImpProDLL.Imp_GetGlobalXmlData(ref stGlobalXmlData));
            Assert.Equal(0, stGlobalXmlData.LogFileSize);
            Assert.Equal("", stGlobalXmlData.LogPath);

            Assert.Equal(0u, Json_ImpProDLL.Imp_UpdateGlobalXmlData(new ST_GLOBAL_XML_DATA { LogFileSize = 4096, LogPath = "/var/log/kasa/günlük" }));
            Assert.Equal(0u, Json_ImpProDLL.Imp_GetGlobalXmlData(ref stGlobalXmlData));
            Assert.Equal(4096, stGlobalXmlData.LogFileSize);
            Assert.Equal("/var/log/kasa/günlük", stGlobalXmlData.LogPath);
        }

        [Fact]
        public void SendEOTAndCancelReceiveCheckTheHandle()
        {
            UInt32 hInt = Create("EOT-LINE");
            Assert.Equal(0u, ImpProDLL.Imp_SendEOT(hInt));
            Assert.Equal(0u, ImpProDLL.Imp_CancelReceive(hInt));
            // Handle 0 is refused by both calls.
            Assert.Equal(Defines.DLL_RETCODE_INVALID_INTERFACE_HANDLE, ImpProDLL.Imp_SendEOT(0));
            Assert.Equal(Defines.DLL_RETCODE_INVALID_INTERFACE_HANDLE, ImpProDLL.Imp_CancelReceive(0));
        }

        [Fact]
        public void OutputThatDoesNotFitIsNotWritten()
        {
            Create("LEN-SHORT");
            Byte[] Buffer = new Byte[20];
            // Json_Imp_GetInterfaceXmlDataByID is the byte-level call. When its output does not
            // fit in 20 bytes it returns DLL_RETCODE_LEN_TOO_LONG, and the next assertion finds
            // every byte still zero.
            Assert.Equal(Defines.DLL_RETCODE_LEN_TOO_LONG, Json_ImpProDLL.Json_Imp_GetInterfaceXmlDataByID(IMP_Tools.GetBytesFromString("LEN-SHORT"), Buffer, 20));
            Assert.All(Buffer, b => Assert.Equal(0, b));
        }

        [Fact]
        public void DuplicateIDIsRefused()
        {
            Create("DUP-ID");
            UInt32 hInt = 0;
            ST_INTERFACE_XML_DATA stXmlData = new ST_INTERFACE_XML_DATA();
            Assert.Equal(Defines.DLL_RETCODE_INTERFACE_ID_ALREADY_EXIST, Json_ImpProDLL.Imp_CreateInterface(ref hInt, "DUP-ID", ref stXmlData));
            // A refused create leaves hInt at 0.
            Assert.Equal(0u, hInt);
        }

        [Fact]
        public void UnknownHandleAndIDAreRefused()
        {
            ST_INTERFACE_XML_DATA stXmlData = new ST_INTERFACE_XML_DATA { szPortName = "COM3" };
            Assert.Equal(Defines.DLL_RETCODE_INVALID_INTERFACE_HANDLE, Json_ImpProDLL.Imp_GetInterfaceXmlDataByHandle(0, ref stXmlData));
            // A failed read leaves the caller's object as it was.
            Assert.Equal("COM3", stXmlData.szPortName);
            Assert.Equal(Defines.DLL_RETCODE_INVALID_INTERFACE_HANDLE, Json_ImpProDLL.Imp_UpdateInterfaceXmlDataByHandle(0, new ST_INTERFACE_XML_DATA()));
            Assert.Equal(Defines.DLL_RETCODE_INVALID_INTERFACE_HANDLE, ImpProDLL.Imp_SetInterfaceDefaultByHandle(0));
            Assert.Equal(Defines.DLL_RETCODE_INVALID_INTERFACE_HANDLE, ImpProDLL.Imp_RemoveInterfaceByHandle(0));

            Byte[] szID = IMP_Tools.GetBytesFromString("NO-SUCH-ID");
            Assert.Equal(Defines.DLL_RETCODE_INTERFACE_HANDLE_ERROR, Json_ImpProDLL.Imp_GetInterfaceXmlDataByID("NO-SUCH-ID", ref stXmlData));
            Assert.Equal(Defines.DLL_RETCODE_INTERFACE_HANDLE_ERROR, Json_ImpProDLL.Imp_UpdateInterfaceXmlDataByID("NO-SUCH-ID", new ST_INTERFACE_XML_DATA()));
            Assert.Equal(Defines.DLL_RETCODE_INTERFACE_HANDLE_ERROR, ImpProDLL.Imp_SetDefaultInterfaceByID(szID));
            Assert.Equal(Defines.DLL_RETCODE_INTERFACE_HANDLE_ERROR, ImpProDLL.Imp_RemoveInterfaceByID(szID));
        }

        [Fact]
        public void NullSettingsAnswerJsonError()
        {
            UInt32 hInt = 0;
            ST_INTERFACE_XML_DATA stXmlData = null;
            Assert.Equal(Defines.DLL_RETCODE_JSON_ERROR, Json_ImpProDLL.Imp_CreateInterface(ref hInt, "JSON-NULL", ref stXmlData));
            // The refused create registers nothing under JSON-NULL.
            Assert.Equal(Defines.DLL_RETCODE_INTERFACE_HANDLE_ERROR, ImpProDLL.Imp_GetInterfaceHandleByID(ref hInt, IMP_Tools.GetBytesFromString("JSON-NULL")));

            UInt32 hOther = Create("JSON-OTHER");
            Assert.Equal(Defines.DLL_RETCODE_JSON_ERROR, Json_ImpProDLL.Imp_UpdateInterfaceXmlDataByHandle(hOther, null));
            Assert.Equal(Defines.DLL_RETCODE_JSON_ERROR, Json_ImpProDLL.Imp_UpdateGlobalXmlData(null));
        }
    }
}
