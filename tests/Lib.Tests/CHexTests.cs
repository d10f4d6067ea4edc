/*
 * Checks CHex conversions against exact byte arrays: length-prefixed fields, plain and hex fields,
 * resizing, 16-bit, 32-bit and IPv4 values. It also checks the empty results for blank, short or
 * null input.
 */
using Xunit;

namespace GalveBex.Tests
{
    public class CHexTests
    {
        [Fact]
        public void LenByteFields_PrefixLengthAndReadBack()
        {
            byte[] plain = CHex.StringtoLenByte("ab", 4);
            // Byte 0 holds the length 2, then come the text bytes, then zero fill up to the total
            // of 4.
            Assert.Equal(new byte[] { 2, 0x61, 0x62, 0 }, plain);
            Assert.Equal("ab", CHex.LenBytetoString(plain, 1, 2));
            Assert.Equal("ab", CHex.LenBytetoString(plain, 1));

            byte[] hex = CHex.StringtoLenByte("0a-FF", 0, true);
            // In hex mode a dash separates the pairs, and the prefix 0x82 is the count 2 with the
            // high bit set. Reading back gives uppercase pairs, each followed by a space,
            // including the last.
            Assert.Equal(new byte[] { 0x82, 0x0A, 0xFF }, hex);
            Assert.Equal("0A FF ", CHex.LenBytetoString(hex, 1, 2, true));
        }

        [Fact]
        public void LenBytetoString_IsEmptyForBlankOrShortField()
        {
            // A field of 0xFF bytes gives an empty string. So do a length past the end, a null
            // array and a start past the end.
            Assert.Equal("", CHex.LenBytetoString(new byte[] { 0xFF, 0xFF }));
            Assert.Equal("", CHex.LenBytetoString(new byte[] { 0x0A }, 0, 2, true));
            Assert.Equal("", CHex.LenBytetoString(null, 0, 2, true));
            Assert.Equal("", CHex.LenBytetoString(new byte[] { 0x61 }, 1, 2));
        }

        [Fact]
        public void PlainFields_ConvertBothWays()
        {
            // Plain text is padded to 4 bytes with the given fill byte 0x20.
            Assert.Equal(new byte[] { 0x61, 0x62, 0x20, 0x20 }, CHex.StringtoHex("ab", 4, false, 0x20));
            Assert.Equal("ab", CHex.HextoString(new byte[] { 0x61, 0x62, 0 }));
            // Reading stops at the first zero byte, and a start of 1 skips the first character.
            Assert.Equal("b", CHex.HextoString(new byte[] { 0x61, 0x62, 0 }, 1));
            byte[] hex = CHex.StringtoHex("0a FF", 0, true);
            Assert.Equal(new byte[] { 0x0A, 0xFF }, hex);
            Assert.Equal("0A FF ", CHex.HextoString(hex, isHex: true));
            Assert.Equal("FF ", CHex.HextoString(hex, 1, 1, true));
            Assert.Equal("", CHex.HextoString(new byte[] { 0xFF }));
            Assert.Equal("", CHex.HextoString(null));
        }

        [Fact]
        public void CopyByte_PadsCutsKeepsOrRefuses()
        {
            byte[] src = { 1, 2, 3 };
            // A longer length pads with the fill byte and a shorter one cuts. Length 0 returns the
            // same instance, and a negative length gives null.
            Assert.Equal(new byte[] { 1, 2, 3, 9 }, CHex.CopyByte(src, 4, 9));
            Assert.Equal(new byte[] { 1, 2 }, CHex.CopyByte(src, 2));
            Assert.Same(src, CHex.CopyByte(src, 0));
            Assert.Null(CHex.CopyByte(src, -1));
        }

        [Fact]
        public void U16_IsNetworkOrder()
        {
            Assert.Equal(new byte[] { 0x12, 0x34 }, CHex.u16tobyte(0x1234));
            // Two-byte values are high byte first, and reading begins at the given offset.
            Assert.Equal(0x1234, CHex.bytetou16(new byte[] { 0, 0x12, 0x34 }, 1));
        }

        [Fact]
        public void Ip_ConvertsBothWaysAndZeroesBadInput()
        {
            byte[] ip = CHex.stringtoip("10.1.1.200");
            Assert.Equal(new byte[] { 10, 1, 1, 200 }, ip);
            Assert.Equal("10.1.1.200", CHex.iptostring(ip));
            // An octet over 255 gives four zero bytes, and a 2-byte array prints as all zeros.
            Assert.Equal(new byte[4], CHex.stringtoip("300.1.1.1"));
            Assert.Equal("0.0.0.0", CHex.iptostring(new byte[2]));
        }

        [Fact]
        public void U32_IsBigEndianAndReadsSwappedOrInverse()
        {
            byte[] bytes = CHex.u32tobyte(0x01020304);
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, bytes);
            Assert.Equal(0x01020304, CHex.bytetolong(bytes, 0, true));
            // With true the bytes read straight as 0x01020304. By default the 16-bit halves swap,
            // so 0x0304 becomes the high half, giving 0x03040102.
            Assert.Equal(0x03040102, CHex.bytetolong(bytes, 0));
        }
    }
}
