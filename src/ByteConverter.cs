using System;
using System.Text;

namespace VFD_Setup
{
    /// <summary>
    /// String and byte conversions for the serial commands; the number and hex forms hand on to
    /// SetupHelpers.
    /// </summary>
    internal static class ByteConverter
    {
        public static int ToInt(this string T)
        {
            return SetupHelpers.ToInt(T);
        }

        public static int ToInt(byte[] T)
        {
            return SetupHelpers.ToInt(T);
        }

        /// <summary>
        /// Hex digits at the start ("1A 24", "5A-5A") are read in pairs as bytes; from the first
        /// other character on ("UG", "M:", "\x1b+\x1f") each character is one byte.
        /// </summary>
        public static byte[] ToByteArray(this string data)
        {
            int i = 0;
            while (i < data.Length && (Uri.IsHexDigit(data[i]) || data[i] == ' ' || data[i] == '-')) i++;
            string hex = data.Substring(0, i).Replace("-", "");
            if (i < data.Length && hex.Replace(" ", "").Length % 2 == 1)
            {
                i = 0;
                hex = "";
            }
            byte[] head = SetupHelpers.ToByteArray(hex);
            byte[] result = new byte[head.Length + data.Length - i];
            head.CopyTo(result, 0);
            for (int c = i; c < data.Length; c++) result[head.Length + c - i] = (byte)data[c];
            return result;
        }

        public static string ReadByte2Str(byte[] T, bool show = false, int start = 0)
        {
            return SetupHelpers.ReadByte2Str(T, show, start);
        }

        public static string Text2Unicode(string InS)
        {
            return SetupHelpers.Text2Unicode(InS);
        }
    }
}
