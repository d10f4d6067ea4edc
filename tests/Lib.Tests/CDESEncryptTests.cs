/*
 * Pins DES output to fixed cipher strings, once with a caller key and once with the built-in key,
 * and checks that decryption restores the input.
 */
using Xunit;

namespace GalveBex.Tests
{
    public class CDESEncryptTests
    {
        [Fact]
        public void EncryptWithKey_GivesKnownCipherAndDecryptsBack()
        {
            string cipher = CDESEncrypt.Encrypt("hello 你好", "k1");
            Assert.Equal("0954AEA252838BCB6854EB249567675B", cipher);
            Assert.Equal("hello 你好", CDESEncrypt.Decrypt(cipher, "k1"));
        }

        [Fact]
        public void EncryptWithBuiltInKey_AddsJYAndDecryptsBack()
        {
            string cipher = CDESEncrypt.Encrypt("abc");
            Assert.Equal("JY35A23B623CF0726E", cipher);
            Assert.Equal("abc", CDESEncrypt.Decrypt(cipher));
        }

        [Theory]
        [InlineData(null)]
        [InlineData("")]
        [InlineData("35A23B623CF0726E")]
        public void DecryptWithBuiltInKey_IsEmptyWithoutJY(string text)
        {
            Assert.Equal("", CDESEncrypt.Decrypt(text));
        }
    }
}
