using Newtonsoft.Json;
using System;
using System.Runtime.InteropServices;

namespace ImpProSimDLLNet
{
    /// <summary>
    /// Static wrappers that pass each call's data as JSON bytes. Input structures are serialized
    /// with Newtonsoft.Json, and output is read back from a fixed buffer allocated on every call.
    /// Each wrapper returns the native result code unchanged, so callers still have to check it.
    /// </summary>
    public class Json_ImpProDLL
    {
        /// <summary>
        /// Yeni bir ID ile bankaya bağlantı oturumu yaratır. Bankaya bağlantı için gerekli olan profil , modem ayarları istenilen parametrelerle bu fonksiyon ile verilebilir 
        /// Bu fonksiyona yapılacak girdiler modem ile bankaya bağlantı için elzemdir. Eğer siz bu fonksiyona sadece ID girerseniz fonksiyon DLL'in AYAR dosyalarından( .PST .LST ) okuyarak default değerleri kullanarak bankaya bağlanacaktır
        /// </summary>
        [DllImport("ImpProDLL.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint Json_Imp_CreateInterface(ref UInt32 phInt, byte[] szID, byte[] szJsonXmlData);

        /// <summary>
        /// Interface bilgilerini bize verilen ID için döndürür (ID tanımlı olmak zorundadır). DLL memory den okur. Memory de yoksa DLL bu bilgileri Ayar dosyalarından okuyarak memory e yazar. Geri döndürür
        /// </summary>
        [DllImport("ImpProDLL.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt32 Json_Imp_GetInterfaceXmlDataByID(byte[] szID, byte[] szJsonInterfaceXmlData, UInt32 JsonMaxLen);

        /// <summary>
        /// Interface bilgilerini bize verilen handle id den bulunur döndürür. DLL memory den okur. Memory de yoksa DLL bu bilgileri Ayar dosyalarından okuyarak memory e yazar. Geri döndürür
        /// </summary>
        [DllImport("ImpProDLL.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt32 Json_Imp_GetInterfaceXmlDataByHandle(UInt32 hInt, byte[] pstInterfaceXmlData, int JsonMaxLen);

        /// <summary>
        /// Interface bilgilerini ID ye göre günceller
        /// </summary>
        [DllImport("ImpProDLL.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt32 Json_Imp_UpdateInterfaceXmlDataByID(byte[] szID, byte[] pstInterfaceXmlData);

        /// <summary>
        /// Interface bilgilerini bize verilen handle id değerine göre günceller
        /// </summary>
        [DllImport("ImpProDLL.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt32 Json_Imp_UpdateInterfaceXmlDataByHandle(UInt32 hInt, byte[] pstInterfaceXmlData);

        /// <summary>
        /// GlobalXmlData ayar dosyasından okunur ve memory e alınır. DLL hali hazırda global xml data 'yı memory de tutar
        /// </summary>
        [DllImport("ImpProDLL.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt32 Json_Imp_GetGlobalXmlData(byte[] pstGlobalXmlData, int JsonMaxLen);

        /// <summary>
        /// GlobalXmlData güncellenir ve ayar dosyasına yazar
        /// </summary>
        [DllImport("ImpProDLL.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt32 Json_Imp_UpdateGlobalXmlData(byte[] pstGlobalXmlData);

        /// <summary>
        /// These three queries take no input JSON. The length argument is the only size the native
        /// side receives, because a managed array is passed as a bare pointer.
        /// </summary>
        [DllImport("ImpProDLL.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern static UInt32 Json_Imp_GetBankList(UInt32 hInt, byte[] szJsonBankList_Out, uint szJsonBankListLen_Out, UInt32 TimeoutInMiliseconds);

        [DllImport("ImpProDLL.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern static UInt32 Json_Imp_GetBankInfo(UInt32 hInt, UInt16 BankBkmID, byte[] szJsonBankInfo_Out, uint szJsonBankInfoLen_Out, UInt32 TimeoutInMiliseconds);

        [DllImport("ImpProDLL.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern static UInt32 Json_Imp_GetTerminalInfo(UInt32 hInt, byte[] szJsonTerminalInfo_Out, uint szJsonTerminalInfoLen_Out, UInt32 TimeoutInMiliseconds);

        /// <summary>
        /// Fonksiyonun returning değeri 0 olduğunda  , Fonksiyona verilen Trans poinerine Bankanın yaptığı cevap gömülür.
        /// Taksitli işlemlerden taksit seçimlerini kanal üzerinden geçiremediğimiz senaryolarda stTrans.stTvInfo.bitnist_option alanı fonksiyona verilmelidir.
        /// 
        /// paymentStep değeri eğer fonksiyon 0 değerini döndürmüşse kendisiyle eşleşen aşamanın pasif edilmesi gerekmektedir. Bu aşama listeden çıkartılır.
        /// Fonksiyon çağırıldığı aşamada eğer transaction tipi belirlendiyse fonksiyonun bundan sonra cevap verdiği aşamalar pasiftir ve çağırılmalar set edilmelidir.
        /// 
        /// paymentStep değeri fonksiyon her çağırıldığında tam tersi yöne sistemde paketleniyor. Yani :
        /// Start Aşamasına cevap döndürmek için önce WaitStepInfo Aşmasına paket yazılır
        /// WaitBankSelection  Aşamasına cevap döndürmek için önce WaitBilgiSorguResponse Aşmasına paket yazılır
        /// WaitBilgiSorguResponse Aşamasına cevap döndürmek için önce WaitBankSelection Aşmasına paket yazılır
        /// WaitStepInfo Aşamasına cevap döndürmek için önce Start Aşmasına paket yazılır.
        /// </summary>
        [DllImport("ImpProDLL.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern static UInt32 Json_Imp_ExecuteTransactionStep(UInt32 hInt, byte[] szJsonTrans, byte[] szJsonTrans_Out, uint szJsonTransLen_Out, UInt32 TimeoutInMiliseconds);

        /// <summary>
        /// BankBkmID =0 LastTransactionLookup sırasında banka bilgisi paketine yazılmaz.Default bankca lookup yapılır. Buda  set edilmiş default bankadr. Eğer hiç set edilmemişse konfigurasyondan okunan değerdir. User tarafından set edilbilir. 
        /// Fonksiyon sonucunda Default banka informasyonu değiştirilir. Yeni default banka lookup sonucu dönen bankbkmid'dir. Değiştirilen bankbkmid default banka olarakkalmaya devam eder.
        /// </summary>
        [DllImport("ImpProDLL.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern static UInt32 Json_Imp_LastTransactionLookup(UInt32 hInt, byte[] szJsonTrans, byte[] szJsonTrans_Out, uint szJsonTransLen_Out, UInt32 TimeoutInMiliseconds);

        /// <summary>
        /// Bu fonksiyon ile terminal başarısız yapılan satış iptalini geri çağırabilir ve iptal edebilir
        /// Fonksiyona bu bilgileri input olarak dışarıdan vermek son anda başlarımıza gelecek sürprizleri azaltacaktır.
        /// </summary>
        [DllImport("ImpProDLL.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern static UInt32 Json_Imp_ReverseTransaction(UInt32 hInt, byte[] szTransUniqueID, byte[] szJsonReverseTransactionInfo, byte[] szJsonReverseTransactionInfo_Out, uint szJsonReverseTransactionInfoLen_Out, UInt32 TimeoutInMiliseconds);

        [DllImport("ImpProDLL.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern static UInt32 Json_Imp_GetInputFromPOS(UInt32 hInt, byte[] szInputFromPos, byte[] szInputFromPos_Out, uint szInputFromPosLen_Out, UInt32 TimeoutInMiliseconds);

        /// <summary>
        /// Only phInt is written back by the native call, through its ref. stXmlData is serialized
        /// and sent but never read back, so values the library fills in do not appear in it.
        /// </summary>
        public static UInt32 Imp_CreateInterface(ref UInt32 phInt, string szID, ref ST_INTERFACE_XML_DATA stXmlData)
        {
            byte[] pstXmlData = IMP_Tools.GetBytesFromString(JsonConvert.SerializeObject(stXmlData));
            byte[] SzID = IMP_Tools.GetBytesFromString(szID);
            return Json_Imp_CreateInterface(ref phInt, SzID, pstXmlData);
        }

        public static UInt32 Imp_GetInterfaceXmlDataByID(string szID, ref ST_INTERFACE_XML_DATA stXmlData)
        {
            // 50000 bytes is the whole capacity the native call is told about. A new C# array is
            // zero-filled, so bytes past what the library writes stay zero.
            byte[] jsonInterfaceXmlData = new byte[50000];
            UInt32 iRet = Json_Imp_GetInterfaceXmlDataByID(IMP_Tools.GetBytesFromString(szID), jsonInterfaceXmlData, (uint)jsonInterfaceXmlData.Length);

            // Only the result 61477 skips parsing, and then stXmlData keeps the value the caller
            // passed. Every other code, including other non-zero ones, replaces stXmlData with
            // whatever the buffer parses to, unless the call left the buffer empty.
            if (iRet != 61477)
            {
                string decodedXml = IMP_Tools.GetStringFromBytes(jsonInterfaceXmlData);
                // The result is a new object, not a merge into the old one, so fields missing from
                // the output JSON take their default values.
                stXmlData = JsonConvert.DeserializeObject<ST_INTERFACE_XML_DATA>(decodedXml) ?? stXmlData;
            }

            return iRet;
        }

        public static UInt32 Imp_GetInterfaceXmlDataByHandle(uint hInt, ref ST_INTERFACE_XML_DATA stXmlData)
        {
            byte[] jsonInterfaceXmlData = new byte[50000];
            // This import declares its length as int, so Length is passed as is instead of going
            // through Convert.ToUInt32 like the others.
            UInt32 iRet = Json_Imp_GetInterfaceXmlDataByHandle(hInt, jsonInterfaceXmlData, jsonInterfaceXmlData.Length);

            // The rule is the same as for the ID lookup: 61477 or an empty buffer leaves stXmlData
            // as passed, and any other output overwrites it.
            if (iRet != 61477)
            {
                string decodedXml = IMP_Tools.GetStringFromBytes(jsonInterfaceXmlData);
                stXmlData = JsonConvert.DeserializeObject<ST_INTERFACE_XML_DATA>(decodedXml) ?? stXmlData;
            }

            return iRet;
        }

        public static UInt32 Imp_UpdateInterfaceXmlDataByID(string szID, ST_INTERFACE_XML_DATA stInterfaceXmlData)
        {
            byte[] pstInterfaceXmlData = IMP_Tools.GetBytesFromString(JsonConvert.SerializeObject(stInterfaceXmlData));
            return Json_Imp_UpdateInterfaceXmlDataByID(IMP_Tools.GetBytesFromString(szID), pstInterfaceXmlData);
        }

        public static UInt32 Imp_UpdateInterfaceXmlDataByHandle(uint hInt, ST_INTERFACE_XML_DATA stInterfaceXmlData)
        {
            byte[] pstInterfaceXmlData = IMP_Tools.GetBytesFromString(JsonConvert.SerializeObject(stInterfaceXmlData));
            return Json_Imp_UpdateInterfaceXmlDataByHandle(hInt, pstInterfaceXmlData);
        }

        public static UInt32 Imp_GetGlobalXmlData(ref ST_GLOBAL_XML_DATA stGlobalXmlData)
        {
            // The global settings get the same 50000-byte limit as the interface settings.
            byte[] jsonGlobalXmlData = new byte[50000];
            UInt32 iRet = Json_Imp_GetGlobalXmlData(jsonGlobalXmlData, jsonGlobalXmlData.Length);

            if (iRet != 61477)
            {
                string decodedXml = IMP_Tools.GetStringFromBytes(jsonGlobalXmlData);
                stGlobalXmlData = JsonConvert.DeserializeObject<ST_GLOBAL_XML_DATA>(decodedXml) ?? stGlobalXmlData;
            }

            return iRet;
        }

        public static UInt32 Imp_UpdateGlobalXmlData(ST_GLOBAL_XML_DATA stGlobalXmlData)
        {
            // The update returns the native code only and reads nothing back.
            return Json_Imp_UpdateGlobalXmlData(IMP_Tools.GetBytesFromString(JsonConvert.SerializeObject(stGlobalXmlData)));
        }

        /// <summary>
        /// The whole ST_TRANS goes out as JSON and the output replaces pstTrans. Each step
        /// therefore hands the next call the state the library returned, not the caller's original
        /// object.
        /// </summary>
        public static UInt32 Imp_ExecuteTransactionStep(UInt32 hInt, ref ST_TRANS pstTrans, UInt32 TimeoutInMiliseconds)
        {
            byte[] jsonTrans = IMP_Tools.GetBytesFromString(JsonConvert.SerializeObject(pstTrans));
            // This buffer is 500000 bytes, ten times the 50000 used by every other wrapper.
            // Shrinking it to match the others limits how much transaction JSON a step can return.
            byte[] jsonOutTrans = new byte[500000];

            // Convert.ToUInt32 on a positive array length cannot overflow.
            UInt32 iRet = Json_Imp_ExecuteTransactionStep(hInt, jsonTrans, jsonOutTrans, Convert.ToUInt32(jsonOutTrans.Length), TimeoutInMiliseconds);

            if (iRet != 61477)
            {
                string decodedXml = IMP_Tools.GetStringFromBytes(jsonOutTrans);
                pstTrans = JsonConvert.DeserializeObject<ST_TRANS>(decodedXml) ?? pstTrans;
            }

            return iRet;
        }

        /// <summary>
        /// This wrapper uses the same round trip as ExecuteTransactionStep but only a 50000-byte
        /// output buffer.
        /// </summary>
        public static UInt32 Imp_LastTransactionLookup(UInt32 hInt, ref ST_TRANS pstTrans, UInt32 TimeoutInMiliseconds)
        {
            byte[] jsonTrans = IMP_Tools.GetBytesFromString(JsonConvert.SerializeObject(pstTrans));
            byte[] jsonOutTrans = new byte[50000];

            UInt32 iRet = Json_Imp_LastTransactionLookup(hInt, jsonTrans, jsonOutTrans, Convert.ToUInt32(jsonOutTrans.Length), TimeoutInMiliseconds);

            if (iRet != 61477)
            {
                string decodedXml = IMP_Tools.GetStringFromBytes(jsonOutTrans);
                pstTrans = JsonConvert.DeserializeObject<ST_TRANS>(decodedXml) ?? pstTrans;
            }

            return iRet;
        }

        /// <summary>
        /// The unique ID travels as its own byte argument, separate from the JSON info. Only the
        /// info structure is replaced from the output.
        /// </summary>
        public static UInt32 Imp_ReverseTransaction(uint hInt, string szTransUniqueID, ref ST_REVERSE_TRANSACTION_INFO pstReverseTransactionInfo, UInt32 TimeoutInMiliseconds)
        {
            byte[] SzTransUniqueID = IMP_Tools.GetBytesFromString(szTransUniqueID);
            byte[] jsonReverseTransactionInfo = IMP_Tools.GetBytesFromString(JsonConvert.SerializeObject(pstReverseTransactionInfo));
            byte[] jsonOutReverseTransactionInfo = new byte[50000];

            UInt32 iRet = Json_Imp_ReverseTransaction(hInt, SzTransUniqueID, jsonReverseTransactionInfo, jsonOutReverseTransactionInfo, Convert.ToUInt32(jsonOutReverseTransactionInfo.Length), TimeoutInMiliseconds);
            if (iRet != 61477)
            {
                string decodedXml = IMP_Tools.GetStringFromBytes(jsonOutReverseTransactionInfo);
                pstReverseTransactionInfo = JsonConvert.DeserializeObject<ST_REVERSE_TRANSACTION_INFO>(decodedXml) ?? pstReverseTransactionInfo;
            }

            return iRet;
        }

        public static UInt32 Imp_GetInputFromPOS(uint hInt, ref ST_INPUT_FROM_POS pstInputFromPOS, UInt32 TimeoutInMiliseconds)
        {
            // The caller's structure is sent as input, and the output buffer's parse replaces it
            // unless the result is 61477 or the buffer is left empty.
            byte[] JsonInputFromPOS = IMP_Tools.GetBytesFromString(JsonConvert.SerializeObject(pstInputFromPOS));
            byte[] JsonOutInputFromPOS = new byte[50000];

            UInt32 iRet = Json_Imp_GetInputFromPOS(hInt, JsonInputFromPOS, JsonOutInputFromPOS, Convert.ToUInt32(JsonOutInputFromPOS.Length), TimeoutInMiliseconds);
            if (iRet != 61477)
            {
                string decodedXml = IMP_Tools.GetStringFromBytes(JsonOutInputFromPOS);
                pstInputFromPOS = JsonConvert.DeserializeObject<ST_INPUT_FROM_POS>(decodedXml) ?? pstInputFromPOS;
            }

            return iRet;
        }

        public static UInt32 Imp_GetBankList(UInt32 hInt, ref ST_BANK_LIST pstBankList, UInt32 TimeoutInMiliseconds)
        {
            // The incoming pstBankList is never sent. It is only overwritten, and on 61477 or an
            // empty buffer it stays exactly as passed.
            byte[] jsonOutBankList = new byte[50000];

            UInt32 iRet = Json_Imp_GetBankList(hInt, jsonOutBankList, Convert.ToUInt32(jsonOutBankList.Length), TimeoutInMiliseconds);
            if (iRet != 61477)
            {
                string decodedXml = IMP_Tools.GetStringFromBytes(jsonOutBankList);
                pstBankList = JsonConvert.DeserializeObject<ST_BANK_LIST>(decodedXml) ?? pstBankList;
            }

            return iRet;
        }

        public static UInt32 Imp_GetBankInfo(UInt32 hInt, UInt16 BankBkmID, ref ST_BANK_INFO pstBankInfo, UInt32 TimeoutInMiliseconds)
        {
            byte[] jsonOutBankInfo = new byte[50000];

            // BankBkmID goes to the native side as a plain 16-bit value, not inside JSON.
            UInt32 iRet = Json_Imp_GetBankInfo(hInt, BankBkmID, jsonOutBankInfo, Convert.ToUInt32(jsonOutBankInfo.Length), TimeoutInMiliseconds);

            if (iRet != 61477)
            {
                string decodedXml = IMP_Tools.GetStringFromBytes(jsonOutBankInfo);
                pstBankInfo = JsonConvert.DeserializeObject<ST_BANK_INFO>(decodedXml) ?? pstBankInfo;
            }

            return iRet;
        }

        public static UInt32 Imp_GetTerminalInfo(UInt32 hInt, ref ST_TERMINAL_INFO pstTerminalInfo, UInt32 TimeoutInMiliseconds)
        {
            // Like the bank list, the incoming pstTerminalInfo is not read and is only replaced.
            byte[] jsonOutTerminalInfo = new byte[50000];

            UInt32 iRet = Json_Imp_GetTerminalInfo(hInt, jsonOutTerminalInfo, Convert.ToUInt32(jsonOutTerminalInfo.Length), TimeoutInMiliseconds);

            if (iRet != 61477)
            {
                string decodedXml = IMP_Tools.GetStringFromBytes(jsonOutTerminalInfo);
                pstTerminalInfo = JsonConvert.DeserializeObject<ST_TERMINAL_INFO>(decodedXml) ?? pstTerminalInfo;
            }

            return iRet;
        }
    }
}
