/*
 * Groups discounts: ST_DISCOUNT pairs a byte Count with an array of ST_DISCOUNT_INFO entries, each
 * an amount, a point type code and a description.
 */
using System;

namespace ImpProSimDLLNet
{
    public class ST_DISCOUNT_INFO
    {
        public ST_DISCOUNT_INFO()
        {
            szDescription = "";
        }

        public UInt32 Amount;
        public byte PointTypeCode;
        public string szDescription;
    }

    public class ST_DISCOUNT
    {
        public ST_DISCOUNT()
        {
            // Starts null, so readers must check it before indexing, even when Count is zero.
            stDiscountInfo = null;
        }

        public byte Count;
        public ST_DISCOUNT_INFO[] stDiscountInfo;
    }
}
