/*
 * Holds slip printing data: per-line ticket type, format, property and text, plus font character
 * counts, a buffer size, a last-line flag, a 32-bit line count and the last received message
 * index.
 */
using System;

namespace ImpProSimDLLNet
{
    public class ST_PRINT_SLIP_LINE
    {
        public ST_PRINT_SLIP_LINE()
        {
            szLine = "";
        }

        public byte TicketType;
        public byte LineFormat;
        public byte LineProperty;
        public string szLine;
    }

    public class ST_PRINT_INFO
    {
        public ST_PRINT_INFO()
        {
            // LineData starts null; nothing here ties its length to SlipLineCount.
            LineData = null;
        }

        public UInt16 PrintMessageBufferSize;
        public byte HugeFontCharCount;
        public byte MediumFontCharCount;
        public byte SmallFontCharCount;
        /// <summary>
        /// A byte rather than a bool, so values other than 0 and 1 can appear.
        /// </summary>
        public byte IsLastLineReceived;
        public UInt32 SlipLineCount;
        public UInt16 ReceivedLastMessageIndex;
        public ST_PRINT_SLIP_LINE[] LineData;
    }

}
