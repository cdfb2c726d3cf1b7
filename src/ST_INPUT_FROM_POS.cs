/*
 * Carries a typed input with byte Min and Max bounds, caption and text strings, a currency and
 * exponent, a timeout, an optional array of item strings, and two result fields: the szResult
 * string and the MenuResult byte.
 */
using System;

namespace ImpProSimDLLNet
{
    public class ST_INPUT_FROM_POS_ITEM
    {

        public ST_INPUT_FROM_POS_ITEM()
        {
            szItem = "";
        }

        /// <summary>
        /// Stores the given string as is; unlike the parameterless constructor, it can leave szItem
        /// null.
        /// </summary>
        public ST_INPUT_FROM_POS_ITEM(string s)
        {
            szItem = s;
        }

        public string szItem;
    }

    public class ST_INPUT_FROM_POS
    {

        public byte InputType;
        public byte Min;
        public byte Max;
        public byte ItemCount;

        public string szCaption;
        public string szText;
        public string szResult;
        public string szCurrency;
        public byte MenuResult;
        public byte Exponent;
        public UInt32 Timeout;
        public ST_INPUT_FROM_POS_ITEM[] Items;

        /// <summary>
        /// szCurrency is not set here, so it starts null while the other strings start empty. Items
        /// also starts null, and ItemCount is set separately from the array.
        /// </summary>
        public ST_INPUT_FROM_POS()
        {
            szCaption = "";
            szText = "";
            szResult = "";
            MenuResult = 0;
            Items = null;
        }
    }
}
