/*
 * Builds and reads fixed-size byte fields. Strings become bytes, either as encoded text or as
 * parsed hex pairs, sometimes behind a one-byte length header, and CopyByte then cuts or pads them
 * to a set length. The reading helpers turn byte ranges back into text or space-separated hex and
 * treat a range of all 0xFF bytes as empty. Other helpers convert big-endian 16- and 32-bit
 * integers and dotted IPv4 addresses to and from bytes. The string and IP readers swallow
 * exceptions and return defaults.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace GalveBex
{
    public static class CHex
    {
        /// <summary>
        /// 数据拷贝
        /// </summary>
        /// <param name="src"></param>
        /// <param name="len"></param>
        /// <param name="ascii"></param>
        /// <returns></returns>
        public static byte[] CopyByte(byte[] src, int len, byte ascii = 0)
        {
            // A len of 0 returns the same array, not a copy, and a negative len returns null, so
            // callers get either of these back.
            if (len == 0) { return src; }
            if (len < 0) { return null; }

            int i = 0;
            byte[] result = new byte[len];
            for ( ;i < len && i < src.Length; ++i) { result[i] = src[i]; }
            // Shorter input is padded with the fill byte and longer input is cut. E.g. src {1,2},
            // len 4, ascii 0x20 gives {1,2,0x20,0x20}.
            for (; i < len; ++i) { result[i] = ascii; }

            return result;
        }

        /// <summary>
        /// 字符串到Hex转换
        /// </summary>
        /// <param name="str"></param>
        /// <param name="len"></param>
        /// <param name="isHex"></param>
        /// <returns></returns>
        public static byte[] StringtoLenByte(string str, int len, bool isHex = false, byte ascii = 0)
        {
            byte[] bytes;
            if (isHex)
            {
                // Only pairs of hex digits are taken, and separators and a lone trailing digit are
                // skipped, so "0A 1b-C" yields 0x0A and 0x1B.
                MatchCollection mc = Regex.Matches(str, "(?i)[\\da-f]{2}");
                List<byte> list = new List<byte>();
                // Index 0 is kept for the length header and is filled in once the pairs have been
                // counted.
                byte hexLen = 0;  list.Add(hexLen);
                
                foreach (Match m in mc)
                {
                    ++hexLen;
                    list.Add(Convert.ToByte(m.Value, 16));
                }
                // The header is the pair count with the top bit set as the hex flag, e.g. three
                // pairs give 0x83. Only counts up to 127 stay clear of that flag bit.
                list[0] = (byte)(0x80 | hexLen);  //高位1代表是Hex格式
                bytes = list.ToArray();
            }
            else
            {
                byte[] temp = Encoding.Default.GetBytes(str);
                bytes = new byte[temp.Length + 1];
                // The text header is the encoded byte length with no flag bit, and the cast keeps
                // only its low 8 bits.
                bytes[0] = (byte)temp.Length;
                Array.Copy(temp, 0, bytes, 1, temp.Length);
            }
            // len includes the header byte, so a 10-byte field holds at most nine data bytes.
            return CopyByte(bytes, len, ascii);
        }
        /// <summary>
        /// 带长度字节的字典转换成字符串
        /// </summary> 
        public static string LenBytetoString(byte[] info, int index = 0, int count = 0, bool isHex = false)
        {
            try
            {
                // Hex mode reads the header as an ordinary byte. It writes count bytes from index
                // as "XX " text, trailing space included, and returns empty when the range runs
                // past the array. Here a count of 0 gives an empty string.
                if (isHex)
                {
                    if (info == null) { return ""; }
                    StringBuilder strb = new StringBuilder();
                    if (info.Length < (index + count)) { return ""; } 
                        
                    for (int i = 0; i < count; ++i)
                    {
                        strb.Append(String.Format("{0:X2} ", info[index + i]));
                    }
                    return strb.ToString();
                }
                else
                {
                    bool bBlank = true;
                    // In text mode a count of 0 means read to the end of the array.
                    if (count == 0) { count = info.Length - index; }
                    for (int i = 0; i < count; ++i) { if (info[index + i] != 255) { bBlank = false; } }
                    // A range made only of 0xFF bytes reads as empty, and so does an empty range.
                    if (bBlank) { return ""; }

                    // Removes the NUL padding that CopyByte adds with its default fill byte.
                    return Encoding.Default.GetString(info, index, count).Replace("\0", "");
                }
            }
            catch (Exception ex)
            {
                
            }
            // Reached after any exception, e.g. an index or count outside info, or a null info in
            // text mode.
            return "";
        }


        /// <summary>
        /// 字符串到Hex转换
        /// </summary>
        /// <param name="str"></param>
        /// <param name="len"></param>
        /// <param name="isHex"></param>
        /// <returns></returns>
        public static byte[] StringtoHex(string str, int len, bool isHex = false, byte ascii = 0)
        {
            byte[] bytes;
            // Works like StringtoLenByte but adds no length header, so the whole field is data
            // padded or cut to len.
            if (isHex)
            {
                MatchCollection mc = Regex.Matches(str, "(?i)[\\da-f]{2}");
                List<byte> list = new List<byte>();
                
                foreach (Match m in mc)
                {
                    list.Add(Convert.ToByte(m.Value, 16));
                }
                bytes = list.ToArray();
            }
            else
            {
                bytes = Encoding.Default.GetBytes(str);
            }
            return CopyByte(bytes, len, ascii);
        }
        /// <summary>
        /// 字节数组转换成字符串
        /// </summary> 
        public static string HextoString(byte[] info, int index = 0, int count = 0, bool isHex = false)
        {
            try
            {
                if (isHex)
                {
                    if (info == null) { return ""; }
                    StringBuilder strb = new StringBuilder();
                    // Unlike LenBytetoString, hex mode here treats a count of 0 as the rest of the
                    // array, and out-of-range reads fall through to the catch.
                    if (count == 0) { count = info.Length - index; }
                    for (int i = 0; i < count; ++i)
                    {
                        strb.Append(String.Format("{0:X2} ", info[index + i]));
                    }
                    return strb.ToString();
                }
                else
                {
                    bool bBlank = true;
                    if (count == 0) { count = info.Length - index; }
                    for (int i = 0; i < count; ++i) { if (info[index + i] != 255) { bBlank = false; } }
                    if (bBlank) { return ""; }

                    return Encoding.Default.GetString(info, index, count).Replace("\0", "");
                }
            }
            catch (Exception ex)
            {

            }
            return "";
        }

        /// <summary>
        /// u16转换成网络字节码
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static byte[] u16tobyte(UInt16 data)
        {
            // Big-endian: 0x1234 becomes {0x12, 0x34}, and bytetou16 reverses this.
            return new byte[2] { (byte)((data >> 8) & 0xff), (byte)(data & 0xff) };
        }
        /// <summary>
        /// 网络字节码转换成U16
        /// </summary>
        /// <param name="src"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public static UInt16 bytetou16(byte[] src, int index)
        {
            // Needs two bytes starting at index, or it throws IndexOutOfRangeException.
            return (ushort)((src[index] << 8) + src[index + 1]);
        }
        /// <summary>
        /// "10.1.1.1" => byte[10, 1, 1, 1]
        /// </summary>
        /// <param name="ip"></param>
        /// <returns></returns>
        public static byte[] stringtoip(string ip)
        {
            // Starts as 0.0.0.0. A failure such as fewer than four parts, a non-number or a value
            // over 255 keeps the bytes parsed so far and leaves the rest zero.
            byte[] result = new byte[4];
            try
            {
                string[] sips = ip.Split('.');
                result[0] = Convert.ToByte(sips[0]);
                result[1] = Convert.ToByte(sips[1]);
                result[2] = Convert.ToByte(sips[2]);
                result[3] = Convert.ToByte(sips[3]);
            }
            catch (Exception ex)
            {

            }
            return result;
        }
        /// <summary>
        /// byte[10, 1, 1, 1] => "10.1.1.1"
        /// </summary>
        /// <param name="ip"></param>
        /// <returns></returns>
        public static string iptostring(byte[] ip)
        {
            // Returned unchanged when ip is null or has fewer than four bytes.
            string result = "0.0.0.0";
            try
            {
                result = String.Format("{0}.{1}.{2}.{3}", ip[0], ip[1], ip[2], ip[3]);
            }
            catch (Exception ex)
            {
                
            }
            return result;
        }


        /// <summary>
        /// 将网络字节流转换成INT值
        /// </summary>
        /// <param name="src">字节流</param>
        /// <param name="startindex">开始索引</param>
        /// <param name="IsInverse">是否反转，为true时byte[0]放在高位</param>
        /// <returns></returns>
        public static int bytetolong(byte[] src, int startindex, bool IsInverse = false)
        {
            byte[] temp = new byte[4];

            // BitConverter reads temp in machine order. On a little-endian host, src
            // {0x12,0x34,0x56,0x78} gives 0x56781234 here: two big-endian 16-bit words with the
            // low word first. With IsInverse it gives plain big-endian 0x12345678.
            if (!IsInverse)
            {
                temp[0] = src[startindex + 1];
                temp[1] = src[startindex];
                temp[2] = src[startindex + 3];
                temp[3] = src[startindex + 2];
            }
            else
            {
                temp[0] = src[startindex + 3];
                temp[1] = src[startindex + 2];
                temp[2] = src[startindex + 1];
                temp[3] = src[startindex];
            }

            return BitConverter.ToInt32(temp, 0);
        }
        /// <summary>
        /// U32 TO BYTE[]
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static byte[] u32tobyte(Int32 data)
        {
            // Big-endian, so bytetolong with IsInverse reads it back on a little-endian host.
            // Negative values become their two's-complement bytes, e.g. -1 gives four 0xFF.
            return new byte[4] { (byte)((data >> 24) & 0xff), (byte)((data >> 16) & 0xff), (byte)((data >> 8) & 0xff), (byte)((data) & 0xff) };
        }
    }
}
