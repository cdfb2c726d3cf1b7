/*
 * Holds a log file size and a log path; the path starts empty.
 */
using System;

namespace ImpProSimDLLNet
{
    public class ST_GLOBAL_XML_DATA
    {
        public ST_GLOBAL_XML_DATA()
        {
            LogPath = "";
        }

        public Int32 LogFileSize;
        public string LogPath = "";
    }
}
