/*
 * Converts between .NET strings and zero-terminated single-byte arrays. A fixed table handles the
 * Turkish letters and the euro sign, and every other character takes its own code as its byte.
 * GetBytesFromString writes one byte per character plus a trailing zero, and GetStringFromBytes
 * reads up to the first zero and applies the reverse table, so mapped letters survive a round
 * trip.
 */
using System;

namespace ImpProSimDLLNet
{
    public class IMP_Tools
    {
        /// <summary>
        /// A null string throws at str.Length, and for characters outside the table Convert.ToByte
        /// throws OverflowException when the code is above 255. For example, "Şu" gives {0xDE,
        /// 0x75, 0x00}, and an empty string gives {0x00}.
        /// </summary>
        public static byte[] GetBytesFromString(string str)
        {
            // The extra slot holds the terminating zero written after the loop.
            byte[] target = new byte[str.Length + 1];
            int m = 0;

            foreach (var c in str)
            {

                if (c == 'Ğ') target[m] = (byte)(0xD0);
                else if (c == 'Ü') target[m] = (byte)(0xDC);
                else if (c == 'Ş') target[m] = (byte)(0xDE);
                else if (c == 'İ') target[m] = (byte)(0xDD);
                else if (c == 'Ö') target[m] = (byte)(0xD6);
                else if (c == 'Ç') target[m] = (byte)(0xC7);
                else if (c == 'I') target[m] = (byte)(0x49);
                else if (c == 'ğ') target[m] = (byte)(0xF0);
                else if (c == 'ü') target[m] = (byte)(0xFC);
                else if (c == 'ş') target[m] = (byte)(0xFE);
                else if (c == 'i') target[m] = (byte)(0x69);
                else if (c == 'ö') target[m] = (byte)(0xF6);
                else if (c == 'ç') target[m] = (byte)(0xE7);
                else if (c == 'ı') target[m] = (byte)(0xFD);
                else if (c == '€') target[m] = (byte)(0x80);
                else target[m] = (byte)(Convert.ToByte(c));
                m++;
            }
            target[m] = (byte)(0x00);
            return target;
        }

        /// <summary>
        /// Reading stops at the first zero byte or at the array end, so {0xDE, 0x75, 0x00, 0x41}
        /// gives "Şu" and an array with no zero is read in full.
        /// </summary>
        public static string GetStringFromBytes(byte[] byt)
        {
            string str = "";
            for(int m=0; m < byt.Length && byt[m] != 0 ; m++)
            {
                if (byt[m] == (byte)0xD0)
                {
                    str += "Ğ";
                }
                else if (byt[m] == (byte)0xDC)
                {
                    str += "Ü";
                }
                else if (byt[m] == (byte)0xDE)
                {
                    str += "Ş";
                }
                else if (byt[m] == (byte)0xDD)
                {
                    str += "İ";
                }
                else if (byt[m] == (byte)0xD6)
                {
                    str += "Ö";
                }
                else if (byt[m] == (byte)0xC7)
                {
                    str += "Ç";
                }
                else if (byt[m] == (byte)0x49)
                {
                    str += "I";
                }
                else if (byt[m] == (byte)0xF0)
                {
                    str += "ğ";
                }
                else if (byt[m] == (byte)0xFC)
                {
                    str += "ü";
                }
                else if (byt[m] == (byte)0xFE)
                {
                    str += "ş";
                }
                else if (byt[m] == (byte)0x69)
                {
                    str += "i";
                }
                else if (byt[m] == (byte)0xF6)
                {
                    str += "ö";
                }
                else if (byt[m] == (byte)0xE7)
                {
                    str += "ç";
                }
                else if (byt[m] == (byte)0xFD)
                {
                    str += "ı";
                }
                else if (byt[m] == (byte)0x80)
                {
                    str += "€";
                }
                else
                {
                    // An unmapped byte becomes the char with the same numeric code.
                    str += ((char)(byt[m])).ToString();
                }
            }
            return str;
        }

    }
}
