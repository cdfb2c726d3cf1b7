/*
 * Describes a terminal: version, serial and product strings, licence hash details and validity
 * dates, an array of licensed banks, a schedule record of date strings and day or try counters,
 * and six IP-and-port strings. ST_TERMINAL_INFO creates the schedule and IP objects itself but
 * leaves BankLicences null and sets none of its own strings.
 */
using System;

namespace ImpProSimDLLNet
{
    /// <summary>
    /// One licensed bank: a TeliumID, a BkmID and licence start and end date strings, which all
    /// start null because there is no constructor.
    /// </summary>
    public class ST_TERMINAL_LICENCED_BANK_INFO
    {
        public UInt16 TeliumID;
        public UInt16 BkmID;
        public string szLicenceStartDate;
        public string szLicenceEndDate;
    }

    /// <summary>
    /// Has no constructor, so its three date strings start null rather than empty and its eight
    /// counters start at zero.
    /// </summary>
    public class ST_TERMINAL_SCHEDULE_INFO
    {
        public string szLastUpdateDateTime;
        public string szUpdateTime;
        public string szLastTryDateTime;
        public UInt16 PeriodDayCount;
        public UInt16 PeriodWithoutMsgDayCount;
        public UInt16 ImpBlockDayCount;
        public UInt16 EndOfPeriodTryCountPerDay;
        public UInt16 EndOfLicenceBeforeUpdateDayCount;
        public UInt16 EndOfLicenceBeforeMessageDayCount;
        public UInt16 EndOfLicenceTryCountPerDay;
        public UInt16 UnsuccessfulTryCount;
    }

    /// <summary>
    /// Also has no constructor; all six strings start null.
    /// </summary>
    public class ST_TERMINAL_LICENCE_IP_INFO
    {
        public string szEthernetIpPort1;
        public string szEthernetIpPort2;
        public string szGprsIpPort1;
        public string szGprsIpPort2;
        public string szProxyEthernetIpPort;
        public string szProxyGprsIpPort;
   
    }


    public class ST_TERMINAL_INFO
    {

        /// <summary>
        /// None of the top-level strings are set here, so they start null. Only the two nested
        /// objects are created, and BankLicences must be allocated and kept in step with
        /// LicencedBankCount by whoever fills it.
        /// </summary>
        public ST_TERMINAL_INFO()
        {
            BankLicences = null;
            ScheduleInfo = new ST_TERMINAL_SCHEDULE_INFO();
            LicenceIpInfo = new ST_TERMINAL_LICENCE_IP_INFO();
        }

        public string szIDLEVersiyon;
        public string szSDKVersiyon;
        public string szPosSerialNumber;
        public string szPosPruductNumber;
        public string szPosDateTime;
        public string szIdleCompileInfo;
        public string szLicenceHash;
        public string szLicenceHashVersion;
        public string szLicenceHashName;
        public string szLicenceHashCRC;
        public string szLicenceStartDate;
        public string szLicenceEndDate;
        public byte LicencedBankCount;
        public ST_TERMINAL_LICENCED_BANK_INFO[] BankLicences;

        public ST_TERMINAL_SCHEDULE_INFO ScheduleInfo;
        public ST_TERMINAL_LICENCE_IP_INFO LicenceIpInfo;

    }
}
