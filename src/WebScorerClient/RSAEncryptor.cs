using System;
using System.Security.Cryptography;
using System.Text;

namespace WebScorerClient {
    /// <summary>
    /// Encrypts text for submission using only the public key embedded in Resource.PublicKey, so
    /// this side can encrypt but never decrypt.
    /// </summary>
    public class RSAEncryptor
{
    public RSAEncryptor()
    { }

        public string Encrypt(string data)
        {
            RSACryptoServiceProvider rsa = null;
            try
            {
                rsa = Create();

                // encrypt data
                byte[] dataToEncrypt = Encoding.UTF8.GetBytes(data);
                // false selects PKCS#1 v1.5 padding rather than OAEP; input must fit in one RSA
                // block, so long text throws.
                byte[] encryptedData = rsa.Encrypt(dataToEncrypt, false);

                return Convert.ToBase64String(encryptedData);
            }
            catch (Exception ex)
            {
                // Any failure, including oversized input or a bad key, is written to the console
                // and passed on to the caller.
                Console.WriteLine(ex.Message);
                throw;
            }
            finally
            {
                // clear all keys from memory, also when Encrypt throws
                if (rsa != null)
                    rsa.Clear();
            }
        }

        private RSACryptoServiceProvider Create()
        {
            CspParameters cp = new CspParameters
            {
                Flags = CspProviderFlags.UseMachineKeyStore
            };
            // UseMachineKeyStore puts the key container in the machine store, which avoids needing
            // a loaded user profile.
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(cp);
            rsa.FromXmlString(Resource.PublicKey);
            return rsa;
        }
    }

}
