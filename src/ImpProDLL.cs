using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace ImpProSimDLLNet
{
    /// <summary>
    /// Raw imports that take strings as byte buffers. Imp_SetPackageLogFunc hands native code only
    /// a function pointer, which the garbage collector does not track. The caller must therefore
    /// keep a reference to the LogCalback delegate for as long as it stays registered.
    /// </summary>
    public class ImpProDLL
    {
        /// <summary>
        /// DLL den process edilen Request Response Loglarını dışarıya yazdırmak için kullanılır
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void LogCalback(String filter);

        /// <summary>
        /// LOG fonksiyonlarını tetikler.
        /// </summary>
        [DllImport("ImpProDLL.dll")]
        public static extern void Imp_SetPackageLogFunc(UInt32 hInt, [MarshalAs(UnmanagedType.FunctionPtr)] LogCalback callbackPointer);

        /// <summary>
        /// Max is the only capacity the native side sees for phInt, because the array is passed as
        /// a bare pointer. It has to be no larger than the array's length.
        /// </summary>
        [DllImport("ImpProDLL.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt32 Imp_GetInterfaceHandleList(UInt32[] phInt, UInt32 Max);

        /// <summary>
        /// Max has to be no larger than szID's length, for the same reason.
        /// </summary>
        [DllImport("ImpProDLL.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt32 Imp_GetInterfaceID(UInt32 hInt, Byte[] szID, UInt32 Max);

        /// <summary>
        /// phInt DLL in kendi içinde sakladığı handle id değeridir. Bu id nin değeri DLL ayağa kalıktan sonra ilk add edilen ID ile aynı değere sahiptir. DLL içinde Handle list ilk liste başıdır
        /// </summary>
        [DllImport("ImpProDLL.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt32 Imp_GetInterfaceHandleByID(ref UInt32 phInt, byte[] szID);

        [DllImport("ImpProDLL.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt32 Imp_RemoveInterfaceByID(Byte[] szID);

        [DllImport("ImpProDLL.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt32 Imp_RemoveInterfaceByHandle(UInt32 hInt);

        [DllImport("ImpProDLL.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt32 Imp_SetDefaultInterfaceByID(Byte[] szID);

        [DllImport("ImpProDLL.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt32 Imp_SetInterfaceDefaultByHandle(UInt32 hInt);

        [DllImport("ImpProDLL.dll", EntryPoint = "Imp_GetTagName", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern static IntPtr _Imp_GetTagName(UInt32 Tag);

        /// <summary>
        /// This variant takes no size, so the buffer's length never reaches the native side. The Ex
        /// variant receives it as Max.
        /// </summary>
        [DllImport("ImpProDLL.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Imp_GetErrorMessage(UInt32 ErrorCode, Byte[] Buffer);

        [DllImport("ImpProDLL.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Imp_GetErrorMessageEx(UInt32 ErrorCode, Byte[] Buffer, UInt32 Max);

        /// <summary>
        /// Like Imp_GetErrorMessage, this variant passes no size, and its Ex variant takes Max.
        /// </summary>
        [DllImport("ImpProDLL.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Imp_GetErrorTurkishDescription(UInt32 ErrorCode, Byte[] Buffer);

        [DllImport("ImpProDLL.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Imp_GetErrorTurkishDescriptionEx(UInt32 ErrorCode, Byte[] Buffer, UInt32 Max);

        /// <summary>
        /// BankBkmID is passed by ref, so the native call can write a value back into it.
        /// </summary>
        [DllImport("ImpProDLL.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt32 Imp_SetDefaultBank(UInt32 hInt, ref UInt16 BankBkmID, UInt32 TimeoutInMiliseconds);

        /// <summary>
        /// pp1 => tr bkm id ile eşit ise unatteded da [szUnattendedPassword] kullanılır
        /// pp2 => tr bkm id ile eşit tüm satış işlemlerin secure passüwrd yerine [szUnattendedPassword] kullanılır. Yani unattendedda olduğu gibi parola operatör tarafında yazılmaz. ECR üzerinden gider 
        /// </summary>
        [DllImport("ImpProDLL.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt32 Imp_SetUnattendedPassword(UInt32 hInt, Byte[] szUnattendedPassword, UInt32 TimeoutInMiliseconds);

        /// <summary>
        /// pp1 => tr bkm id ile eşit ise unatteded da [szUnattendedPassword] kullanılır
        /// pp2 => tr bkm id ile eşit tüm satış işlemlerin secure passüwrd yerine [szUnattendedPassword] kullanılır. Yani unattendedda olduğu gibi parola operatör tarafında yazılmaz. ECR üzerinden gider 
        /// </summary>
        [DllImport("ImpProDLL.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt32 Imp_SetUnattendedEnable(UInt32 hInt, byte IsEnable, UInt32 TimeoutInMiliseconds);

        /// <summary>
        /// Interface ID sine göre Unique id üretilir ve geri döndürülür. Eğer hata olursa hata kodu geri döndürülür. Bu fonksiyon async şeklinde çalışmaz. Fonksiyon dönene kadar senkron şekilde çalışacaktır
        /// </summary>
        [DllImport("ImpProDLL.dll", EntryPoint = "Imp_GenerateUniqueID", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern static UInt32 _Imp_GenerateUniqueID(Byte[] szTransUniqueID);

        [DllImport("ImpProDLL.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt32 Imp_SendEOT(UInt32 hInt);

        [DllImport("ImpProDLL.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt32 Imp_CancelReceive(UInt32 hInt);

        [DllImport("ImpProDLL.dll", EntryPoint = "Imp_GetDllVersion", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public extern static UInt32 _Imp_GetDllVersion(Byte[] Buffer, UInt32 Max);

        /// <summary>
        /// Bu Fonksiyon ile disaridan manuel olarak LOG girdisi girebilirsiniz. 
        /// </summary>
        [DllImport("ImpProDLL.dll", EntryPoint = "Imp_AddLog", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public extern static void _Imp_AddLog(UInt32 hInt, Byte[] szLog);

        /// <summary>
        /// Bu Fonksiyon ile DLL in hafızasındaki LOG mesajlarını okuyabilirsiniz. 
        /// </summary>
        [DllImport("ImpProDLL.dll", EntryPoint = "Imp_GetLogBuffer", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public extern static void _Imp_GetLogBuffer(Byte[] Buffer, UInt32 Max);

        /// <summary>
        /// Interface ID sine göre Unique id üretilir ve geri döndürülür. Eğer hata olursa hata kodu geri döndürülür. Bu fonksiyon async şeklinde çalışmaz. Fonksiyon dönene kadar senkron şekilde çalışacaktır
        /// </summary>
        public static UInt32 Imp_GenerateUniqueID(ref string szTransUniqueID)
        {
            // The native call gets no length, so these 17 bytes are its only bound.
            byte[] SzTransUniqueID = new byte[17];
            UInt32 iRet = _Imp_GenerateUniqueID(SzTransUniqueID);
            // The string is built even when iRet is non-zero. A failed call returns whatever the
            // zero-filled buffer holds.
            szTransUniqueID = IMP_Tools.GetStringFromBytes(SzTransUniqueID);
            return iRet;
        }

        /// <summary>
        /// Returns the zero-terminated bytes the native call points to, terminator included.
        /// </summary>
        public static Byte[] Imp_GetTagName(UInt32 Tag)
        {
            IntPtr pTagName = _Imp_GetTagName(Tag);
            int Len = 0;
            while (Marshal.ReadByte(pTagName, Len) != 0)
            {
                Len++;
            }
            Byte[] TagName = new Byte[Len + 1];
            Marshal.Copy(pTagName, TagName, 0, Len + 1);
            return TagName;
        }

        public static UInt32 Imp_GetDllVersion(ref string szDllVersion)
        {
            // Here the 17-byte size is passed as Max.
            Byte[] Buffer = new Byte[17];
            UInt32 iRet = _Imp_GetDllVersion(Buffer, Convert.ToUInt32(Buffer.Length));
            szDllVersion = IMP_Tools.GetStringFromBytes(Buffer);
            return iRet;
        }

        public static string Imp_GetLogBuffer()
        {
            // Max is 5120, so one call returns at most what fits in 5120 bytes of log text.
            Byte[] jsonLogBuffer = new Byte[5120];
            _Imp_GetLogBuffer(jsonLogBuffer, Convert.ToUInt32(jsonLogBuffer.Length));
            return IMP_Tools.GetStringFromBytes(jsonLogBuffer);
        }

        /// <summary>
        /// This writes one entry for the frame count plus five per frame, each as a separate native
        /// call. For example, 3 frames produce 1 + 3 × 5 = 16 entries.
        /// </summary>
        static public void LogStackTrace(uint hInt, StackTrace stackTrace)
        {
            Imp_AddLog(hInt, "FrameCount : " + stackTrace.FrameCount.ToString());
            for (int i = 0; i < stackTrace.FrameCount; i++)
            {
                Imp_AddLog(hInt, "***** Stack : " + i.ToString() + " *****");
                StackFrame stackFrame = stackTrace.GetFrame(i);
                // GetMethod can return null, so ?. is used. Concatenating null just leaves the
                // label.
                Imp_AddLog(hInt, "\tMethod    :" + stackFrame.GetMethod()?.ToString());
                // Without symbol information GetFileName returns null, and the line and column
                // numbers come back as 0.
                Imp_AddLog(hInt, "\tFile Name : " + stackFrame.GetFileName());
                Imp_AddLog(hInt, "\tLine      : " + stackFrame.GetFileLineNumber().ToString());
                Imp_AddLog(hInt, "\tColon      : " + stackFrame.GetFileColumnNumber().ToString());
            }
        }

        static public void LogStackTraceForExeption(uint hInt, String str, Exception ex)
        {
            // This one-frame trace holds only the current location, not the exception's trace, so
            // FrameCount is 1. The exception's own trace is logged as text further down.
            StackTrace stackTrace = new StackTrace(new StackFrame(true));
            Imp_AddLog(hInt, "====== " + str + " =====");
            LogStackTrace(hInt, stackTrace);
            Imp_AddLog(hInt, "Exeption Message : " + ex.Message);
            // StackTrace is null for an exception that was never thrown, and then only the label
            // is logged.
            Imp_AddLog(hInt, "Exeption Stack : " + ex.StackTrace);
            Imp_AddLog(hInt, "====== ===== =====");
        }

        /// <summary>
        /// All log text passes through the same byte conversion before reaching the native side.
        /// </summary>
        static void Imp_AddLog(uint hInt, string szLog)
        {
            _Imp_AddLog(hInt, IMP_Tools.GetBytesFromString(szLog));
        }
    }

    /// <summary>
    /// Every member has an explicit value, so reordering the members does not change any value.
    /// </summary>
    public enum PaymentStep
    {
        Start = 0,
        WaitBankSelection = 1,
        WaitBilgiSorguResponse = 2,
        WaitStepInfo = 3,

        /// <summary>
        /// End mesajını göndermemiz anlamsızdır.Son aşamayı geçen bir DLL çağrımızda error kodu örneğin IMP_ERROR_WRONGPACKAGESEQUENCE sebebiyle işlem tamamlanamaz.
        /// </summary>
        End = 65535
    }

}
