/*
 * Encrypts a sample text with a 32-character key, then checks that the cipher differs from the
 * text and that decrypting with the same key gives it back.
 */
using WindowsFormsApp1;
using Xunit;

namespace Source.Tests
{
    public class AesOperationTests
    {
        [Fact]
        public void AesOperationRoundTrips()
        {
            const string key = "0123456789abcdef0123456789abcdef";
            string cipher = AesOperation.EncryptString(key, "taquilla 32");
            Assert.NotEqual("taquilla 32", cipher);
            Assert.Equal("taquilla 32", AesOperation.DecryptString(key, cipher));
        }
    }
}
