/*
 * Checks that RSAEncryptor output can be decrypted with the private key, that it is 256 bytes
 * long, and where its input length limit lies.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using WebScorerClient;
using Xunit;

namespace Tests
{
    public class RSAEncryptorTests
    {
        /// <summary>
        /// Decrypts with the private key from the embedded PrivateKey.xml resource. The false
        /// argument selects PKCS#1 v1.5 padding rather than OAEP, and the result is decoded as
        /// UTF-8.
        /// </summary>
        private static string Decrypt(string base64)
        {
            string privateKey;
            using (var reader = new StreamReader(typeof(RSAEncryptorTests).Assembly.GetManifestResourceStream("PrivateKey.xml")))
                privateKey = reader.ReadToEnd();
            using (var rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(privateKey);
                return Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(base64), false));
            }
        }

        [Fact]
        public void EncryptsWithThePublicKeySoThePrivateHalfDecrypts()
        {
            var encryptor = new RSAEncryptor();
            foreach (string text in new[] { "some text", "salasana ÄÖ" })
            {
                string encrypted = encryptor.Encrypt(text);
                // 256 bytes is the ciphertext length of a 2048-bit key, whatever the input length.
                Assert.Equal(256, Convert.FromBase64String(encrypted).Length);
                Assert.Equal(text, Decrypt(encrypted));
            }
            // PKCS#1 v1.5 takes 11 bytes of padding, so 256 − 11 = 245 single-byte characters fit
            // and 246 throw.
            Assert.NotNull(encryptor.Encrypt(new string('x', 245)));
            Assert.Throws<CryptographicException>(() => encryptor.Encrypt(new string('x', 246)));
        }
    }
}
