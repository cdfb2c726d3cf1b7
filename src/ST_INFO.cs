/*
 * Holds one point information entry: an info type, a point code, four unsigned 32-bit point values
 * and a caption that starts empty.
 */
using System;


namespace ImpProSimDLLNet
{
    public class ST_INFO
    {

        public ST_INFO()
        {
            szCaption = "";

        }

        public byte InfoType;
        public byte PointCode;
        public UInt32 CardHolderPoint;
        public UInt32 MaxUsable;
        public UInt32 MinUsable;
        public UInt32 Used;
        public string szCaption;
    }

}
