using System.Text;

namespace Common.Resources.Common
{
    public static partial class GenerateBarCode
    {
        /// <summary>
        /// The CRC-32 (polynomial 0xEDB88320) of myString's UTF-8 bytes, as decimal digits,
        /// continued from crc as zlib's crc32(crc, ...) does; 0 starts afresh.
        /// </summary>
        public static string getBarCodeCRC32(string myString, int crc)
        {
            uint value = ~(uint)crc;
            foreach (byte b in Encoding.UTF8.GetBytes(myString))
            {
                value ^= b;
                for (int bit = 0; bit < 8; bit++)
                {
                    value = (value & 1) != 0 ? (value >> 1) ^ 0xEDB88320 : value >> 1;
                }
            }
            return (~value).ToString();
        }
    }
}
