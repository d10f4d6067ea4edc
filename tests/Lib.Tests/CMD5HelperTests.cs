/*
 * Checks MD5 both as lowercase hex and as the raw 16-byte digest. It also checks case-insensitive
 * verification and the shortened, formatted GenMD5 form.
 */
using Xunit;

namespace GalveBex.Tests
{
    public class CMD5HelperTests
    {
        [Fact]
        public void MD5_GivesLowerHexOfRawDigest()
        {
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", CMD5Helper.MD5("abc"));
            byte[] raw = CMD5Helper.MD5(new byte[] { 0x61, 0x62, 0x63 });
            Assert.Equal(16, raw.Length);
            // The raw bytes match the hex string: 0x90 is first and 0x72 is last.
            Assert.Equal(0x90, raw[0]);
            Assert.Equal(0x72, raw[15]);
        }

        [Fact]
        public void MD5Verify_IgnoresCaseAndRejectsOtherInput()
        {
            Assert.True(CMD5Helper.MD5Verify("abc", "900150983CD24FB0D6963F7D28E17F72"));
            Assert.False(CMD5Helper.MD5Verify("abd", "900150983cd24fb0d6963f7d28e17f72"));
        }

        [Theory]
        [InlineData("abc", false, false, "3CD2-4FB0-D696-3F7D")]
        [InlineData("abc", true, true, "3cd24fb0d6963f7d")]
        [InlineData("你好", false, false, "D892-B29C-F48D-9BEA")]
        public void GenMD5_TakesMiddleOfGb2312Digest(string str, bool clearsplitter, bool islower, string expected)
        {
            Assert.Equal(expected, new CMD5Helper().GenMD5(str, clearsplitter, islower));
        }
    }
}
