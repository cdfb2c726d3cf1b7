/*
 * Holds connection settings as public fields. These are serial-style values (port name, baud rate,
 * byte size, parity, stop bit), the ack, comm and inter-character timeouts, retry counts, an
 * IsTcpConnection byte with an IP and port, and two licence strings.
 */
using System;

namespace ImpProSimDLLNet
{
    public class ST_INTERFACE_XML_DATA
    {
        
        /// <summary>
        /// The strings already have empty initializers; this repeats them, so a changed default
        /// must be changed in both places.
        /// </summary>
        public ST_INTERFACE_XML_DATA()
        {
            szLicensedCompany = "";
            szLicenceHash = "";
            szPortName = "";
            szIP = "";
        }


        public Byte RetryCounter;
        
        public Byte IpRetryCount;
        
        public UInt32 AckTimeOut;
        
        public UInt32 CommTimeOut;
        
        public UInt32 InterCharacterTimeOut;
        
        public Int32 BaudRate;
        
        public Int32 ByteSize;
        
        public Int32 fParity;
        
        public Int32 Parity;
        
        public Int32 StopBit;
        
        public Byte IsTcpConnection;
        
        public Int32 Port;
        
        public string szLicensedCompany = "";
        
        public string szLicenceHash = "";
         
        public string szPortName = "";

        
        public string szIP = "";

    }
}
