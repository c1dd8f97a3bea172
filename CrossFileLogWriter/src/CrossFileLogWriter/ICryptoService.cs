/*
 * Contract for the hashing, RSA and AES operations the log writer uses, with keys and ciphertext
 * as Base64 strings, so another implementation can replace CryptoService.
 */
using System;

namespace CrossFileLogWriter
{
    public interface ICryptoService
    {
        string HashWithSha512(byte[] dataBytes);
        string EncryptWithRsa(String publicKeyStringBase64, String content);
        String DecryptWithRsa(String privateKeyStringBase64, String encryptedContentInBase64String);
        String CreateRandomSymmetricKey();
        String EncryptWithAes(String keyBase64String, String content);
        String DecryptWithAes(String keyBase64String, String encryptedContentInBase64);
    }
}
