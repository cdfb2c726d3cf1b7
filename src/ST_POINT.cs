/*
 * ST_POINT has the same shape as ST_DISCOUNT: a byte Count with an array of ST_POINT_INFO entries.
 * Each entry adds a CardHolderPoint value to an amount, a type code and a description.
 */
using System;

namespace ImpProSimDLLNet
{
    public class ST_POINT_INFO
    {
        public ST_POINT_INFO()
        {
            szDescription = "";
        }

        public UInt32 CardHolderPoint;
        public UInt32 Amount;
        public byte PointTypeCode;
        public string szDescription;
    }

    public class ST_POINT
    {
        public ST_POINT()
        {
            // Starts null; callers allocate the array and keep Count in step with it.
            stPointInfo = null;
        }

        public byte Count;
        public ST_POINT_INFO[] stPointInfo;
    }
}
