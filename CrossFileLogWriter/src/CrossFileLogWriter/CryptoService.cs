/*
 * Wraps PCLCrypto for a hybrid scheme: a random 256-bit AES key is sealed with an RSA public key
 * and then encrypts each log line. Every method takes and returns keys and ciphertext as Base64
 * strings and treats text as UTF-8, so results fit on one text line and feed straight into the
 * matching decrypt method.
 */
using System;
using System.Linq;
using System.Text;
using PCLCrypto;

namespace CrossFileLogWriter
{
    public class CryptoService : ICryptoService
    {
        /// <summary>
        /// Each AES line starts with its IV, one block long.
        /// </summary>
        private const int AesIvLength = 16;

        /// <summary>
        /// Returns the 64-byte SHA-512 digest as an 88-character Base64 string.
        /// </summary>
        public String HashWithSha512(byte[] dataBytes)
        {
            var algorithm = WinRTCrypto.HashAlgorithmProvider.OpenAlgorithm(HashAlgorithm.Sha512);
            var hashedData = algorithm.HashData(dataBytes);
            var hashedString = Convert.ToBase64String(hashedData);

            return hashedString;
        }

        /// <summary>
        /// Expects the Base64 of an X.509 SubjectPublicKeyInfo blob and pads with PKCS#1 v1.5, so
        /// the UTF-8 content must be at most the key size in bytes minus 11; a 44-character AES key
        /// string fits within a 1024-bit key's 117-byte limit.
        /// </summary>
        public String EncryptWithRsa(String publicKeyStringBase64, String content)
        {
            var byteArrayPublicKey = Convert.FromBase64String(publicKeyStringBase64);
            var algorithm = WinRTCrypto.AsymmetricKeyAlgorithmProvider.OpenAlgorithm(AsymmetricAlgorithm.RsaPkcs1);
            var importedKey = algorithm.ImportPublicKey(byteArrayPublicKey, CryptographicPublicKeyBlobType.X509SubjectPublicKeyInfo);

            var contentBytes = Encoding.UTF8.GetBytes(content);
            var encryptedBytes = WinRTCrypto.CryptographicEngine.Encrypt(importedKey, contentBytes);

            var encryptedBytesAsString = Convert.ToBase64String(encryptedBytes);

            return encryptedBytesAsString;
        }

        /// <summary>
        /// Counterpart of EncryptWithRsa: the private key must be the Base64 of a PKCS#8
        /// PrivateKeyInfo blob that matches the public key used to encrypt.
        /// </summary>
        public String DecryptWithRsa(String privateKeyStringBase64, String encryptedContentInBase64String)
        {
            var privateKeyInBytes = Convert.FromBase64String(privateKeyStringBase64);
            var algorithm = WinRTCrypto.AsymmetricKeyAlgorithmProvider.OpenAlgorithm(AsymmetricAlgorithm.RsaPkcs1);
            var importedKey = algorithm.ImportKeyPair(privateKeyInBytes, CryptographicPrivateKeyBlobType.Pkcs8RawPrivateKeyInfo);

            var encryptedBytes = Convert.FromBase64String(encryptedContentInBase64String);
            var decryptedBytes = WinRTCrypto.CryptographicEngine.Decrypt(importedKey, encryptedBytes);
            var decryptedContent = Encoding.UTF8.GetString(decryptedBytes, 0, decryptedBytes.Length);

            return decryptedContent;
        }

        public String CreateRandomSymmetricKey()
        {
            // 32 random bytes give a 256-bit key, which Base64 turns into a 44-character string.
            var rawKey = WinRTCrypto.CryptographicBuffer.GenerateRandom(256 / 8);

            var symmetricKeyAsBase64String = Convert.ToBase64String(rawKey);

            return symmetricKeyAsBase64String;
        }

        public String EncryptWithAes(String keyBase64String, String content)
        {
            var algorithm = WinRTCrypto.SymmetricKeyAlgorithmProvider.OpenAlgorithm(SymmetricAlgorithm.AesCbcPkcs7);

            var symmetricKeyAsByteArray = Convert.FromBase64String(keyBase64String);
            var symmetricKey = algorithm.CreateSymmetricKey(symmetricKeyAsByteArray);

            var contentBytes = Encoding.UTF8.GetBytes(content);
            // A fresh random IV per call makes identical lines encrypt differently.
            var iv = WinRTCrypto.CryptographicBuffer.GenerateRandom(AesIvLength);
            var encryptedBytes = WinRTCrypto.CryptographicEngine.Encrypt(symmetricKey, contentBytes, iv);

            // The IV is prepended to the ciphertext; with PKCS7 padding, 20 bytes of text become
            // 32 ciphertext bytes, so 48 bytes are encoded as 64 characters.
            var encryptedBytesAsString = Convert.ToBase64String(iv.Concat(encryptedBytes).ToArray());

            return encryptedBytesAsString;
        }

        public String DecryptWithAes(String keyBase64String, String encryptedContentInBase64)
        {
            var algorithm = WinRTCrypto.SymmetricKeyAlgorithmProvider.OpenAlgorithm(SymmetricAlgorithm.AesCbcPkcs7);

            var symmetricKeyAsByteArray = Convert.FromBase64String(keyBase64String);
            var symmetricKey = algorithm.CreateSymmetricKey(symmetricKeyAsByteArray);

            var contentBytes = Convert.FromBase64String(encryptedContentInBase64);
            // Splits the decoded bytes back into the leading 16-byte IV and the remaining
            // ciphertext, mirroring EncryptWithAes.
            var decryptedBytes = WinRTCrypto.CryptographicEngine.Decrypt(symmetricKey, contentBytes.Skip(AesIvLength).ToArray(), contentBytes.Take(AesIvLength).ToArray());
            var decryptedContent = Encoding.UTF8.GetString(decryptedBytes, 0, decryptedBytes.Length);

            return decryptedContent;
        }
    }
}
