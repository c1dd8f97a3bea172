// Stand-in for the PCLCrypto package: hashing, RSA (PKCS#1 v1.5) and AES (CBC, PKCS#7) through
// System.Security.Cryptography. RSA keys come as DER blobs (X.509 SubjectPublicKeyInfo and
// PKCS#8 private key info), read here into RSAParameters. AES takes the IV from its callers (all-zero
// when none is given).
using System;
using System.IO;
using System.Security.Cryptography;

namespace PCLCrypto
{
    public enum HashAlgorithm
    {
        Sha512
    }

    public enum AsymmetricAlgorithm
    {
        RsaPkcs1
    }

    public enum SymmetricAlgorithm
    {
        AesCbcPkcs7
    }

    public enum CryptographicPublicKeyBlobType
    {
        X509SubjectPublicKeyInfo
    }

    public enum CryptographicPrivateKeyBlobType
    {
        Pkcs8RawPrivateKeyInfo
    }

    public interface ICryptographicKey
    {
    }

    public static class WinRTCrypto
    {
        public static HashAlgorithmProviderFactory HashAlgorithmProvider { get; } = new HashAlgorithmProviderFactory();

        public static AsymmetricKeyAlgorithmProviderFactory AsymmetricKeyAlgorithmProvider { get; } = new AsymmetricKeyAlgorithmProviderFactory();

        public static SymmetricKeyAlgorithmProviderFactory SymmetricKeyAlgorithmProvider { get; } = new SymmetricKeyAlgorithmProviderFactory();

        public static CryptographicEngineImpl CryptographicEngine { get; } = new CryptographicEngineImpl();

        public static CryptographicBufferImpl CryptographicBuffer { get; } = new CryptographicBufferImpl();
    }

    public class HashAlgorithmProviderFactory
    {
        /// <summary>
        /// The algorithm argument is ignored and every provider hashes with SHA-512 in this stub,
        /// unlike PCLCrypto, which opens the algorithm that is named.
        /// </summary>
        public HashAlgorithmProviderImpl OpenAlgorithm(HashAlgorithm algorithm)
        {
            return new HashAlgorithmProviderImpl();
        }
    }

    public class HashAlgorithmProviderImpl
    {
        public byte[] HashData(byte[] data)
        {
            using (var sha = SHA512.Create())
            {
                return sha.ComputeHash(data);
            }
        }
    }

    public class AsymmetricKeyAlgorithmProviderFactory
    {
        /// <summary>
        /// The algorithm argument is ignored and every key uses RSA with PKCS#1 v1.5 padding in
        /// this stub, unlike PCLCrypto, which opens the algorithm that is named.
        /// </summary>
        public AsymmetricKeyAlgorithmProviderImpl OpenAlgorithm(AsymmetricAlgorithm algorithm)
        {
            return new AsymmetricKeyAlgorithmProviderImpl();
        }
    }

    public class AsymmetricKeyAlgorithmProviderImpl
    {
        /// <summary>
        /// The blob type is ignored and the blob is always read as X.509 SubjectPublicKeyInfo in
        /// this stub, unlike PCLCrypto, which reads the blob in the format that is named.
        /// </summary>
        public ICryptographicKey ImportPublicKey(byte[] keyBlob, CryptographicPublicKeyBlobType blobType)
        {
            // SubjectPublicKeyInfo: SEQUENCE { SEQUENCE { algorithm }, BIT STRING { RSAPublicKey } }
            var info = new DerReader(keyBlob).ReadSequence();
            info.ReadSequence();
            var bits = info.Read(0x03);
            var key = new DerReader(bits, 1).ReadSequence();

            return new RsaKey(new RSAParameters { Modulus = key.ReadInteger(), Exponent = key.ReadInteger() });
        }

        /// <summary>
        /// The blob type is ignored and the blob is always read as PKCS#8 PrivateKeyInfo holding an
        /// RSA key in this stub, unlike PCLCrypto, which reads the blob in the format that is
        /// named.
        /// </summary>
        public ICryptographicKey ImportKeyPair(byte[] keyBlob, CryptographicPrivateKeyBlobType blobType)
        {
            // PrivateKeyInfo: SEQUENCE { version, SEQUENCE { algorithm }, OCTET STRING { RSAPrivateKey } }
            var info = new DerReader(keyBlob).ReadSequence();
            info.ReadInteger();
            info.ReadSequence();
            var key = new DerReader(info.Read(0x04)).ReadSequence();
            key.ReadInteger();
            var modulus = key.ReadInteger();
            var half = (modulus.Length + 1) / 2;

            return new RsaKey(new RSAParameters
            {
                Modulus = modulus,
                Exponent = key.ReadInteger(),
                D = Pad(key.ReadInteger(), modulus.Length),
                P = Pad(key.ReadInteger(), half),
                Q = Pad(key.ReadInteger(), half),
                DP = Pad(key.ReadInteger(), half),
                DQ = Pad(key.ReadInteger(), half),
                InverseQ = Pad(key.ReadInteger(), half)
            });
        }

        private static byte[] Pad(byte[] value, int length)
        {
            if (value.Length >= length)
            {
                return value;
            }

            var padded = new byte[length];
            Buffer.BlockCopy(value, 0, padded, length - value.Length, value.Length);
            return padded;
        }
    }

    public class SymmetricKeyAlgorithmProviderFactory
    {
        /// <summary>
        /// The algorithm argument is ignored and every key is AES in CBC mode with PKCS#7 padding
        /// in this stub, unlike PCLCrypto, which opens the algorithm that is named.
        /// </summary>
        public SymmetricKeyAlgorithmProviderImpl OpenAlgorithm(SymmetricAlgorithm algorithm)
        {
            return new SymmetricKeyAlgorithmProviderImpl();
        }
    }

    public class SymmetricKeyAlgorithmProviderImpl
    {
        public ICryptographicKey CreateSymmetricKey(byte[] keyMaterial)
        {
            return new AesKey(keyMaterial);
        }
    }

    public class CryptographicEngineImpl
    {
        public byte[] Encrypt(ICryptographicKey key, byte[] data, byte[] iv = null)
        {
            if (key is RsaKey rsaKey)
            {
                using (var rsa = rsaKey.Create())
                {
                    return rsa.Encrypt(data, RSAEncryptionPadding.Pkcs1);
                }
            }

            using (var aes = ((AesKey)key).Create(iv))
            using (var encryptor = aes.CreateEncryptor())
            {
                return encryptor.TransformFinalBlock(data, 0, data.Length);
            }
        }

        public byte[] Decrypt(ICryptographicKey key, byte[] data, byte[] iv = null)
        {
            if (key is RsaKey rsaKey)
            {
                using (var rsa = rsaKey.Create())
                {
                    return rsa.Decrypt(data, RSAEncryptionPadding.Pkcs1);
                }
            }

            using (var aes = ((AesKey)key).Create(iv))
            using (var decryptor = aes.CreateDecryptor())
            {
                return decryptor.TransformFinalBlock(data, 0, data.Length);
            }
        }
    }

    public class CryptographicBufferImpl
    {
        public byte[] GenerateRandom(int length)
        {
            var buffer = new byte[length];
            using (var random = RandomNumberGenerator.Create())
            {
                random.GetBytes(buffer);
            }

            return buffer;
        }
    }

    internal class RsaKey : ICryptographicKey
    {
        private readonly RSAParameters _Parameters;

        public RsaKey(RSAParameters parameters)
        {
            _Parameters = parameters;
        }

        public RSA Create()
        {
            var rsa = RSA.Create();
            rsa.ImportParameters(_Parameters);
            return rsa;
        }
    }

    internal class AesKey : ICryptographicKey
    {
        private readonly byte[] _Key;

        public AesKey(byte[] key)
        {
            _Key = key;
        }

        public Aes Create(byte[] iv)
        {
            var aes = Aes.Create();
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            aes.Key = _Key;
            aes.IV = iv ?? new byte[16];
            return aes;
        }
    }

    /// <summary>
    /// Reads DER-encoded ASN.1 values one after another.
    /// </summary>
    internal class DerReader
    {
        private readonly byte[] _Data;
        private int _Position;
        private readonly int _End;

        public DerReader(byte[] data, int offset = 0) : this(data, offset, data.Length)
        {
        }

        private DerReader(byte[] data, int offset, int end)
        {
            _Data = data;
            _Position = offset;
            _End = end;
        }

        public DerReader ReadSequence()
        {
            var content = Read(0x30);
            return new DerReader(content);
        }

        /// <summary>
        /// An INTEGER's unsigned big-endian value, without leading zero bytes.
        /// </summary>
        public byte[] ReadInteger()
        {
            var value = Read(0x02);
            var skip = 0;
            while (skip < value.Length - 1 && value[skip] == 0)
            {
                skip++;
            }

            var result = new byte[value.Length - skip];
            Buffer.BlockCopy(value, skip, result, 0, result.Length);
            return result;
        }

        public byte[] Read(byte tag)
        {
            if (_Position >= _End || _Data[_Position] != tag)
            {
                throw new InvalidDataException($"Expected DER tag 0x{tag:X2}.");
            }

            _Position++;
            int length = _Data[_Position++];
            if (length > 0x80)
            {
                var count = length & 0x7F;
                length = 0;
                for (var i = 0; i < count; i++)
                {
                    length = (length << 8) | _Data[_Position++];
                }
            }

            if (length < 0 || _Position + length > _End)
            {
                throw new InvalidDataException("DER length past the end of the data.");
            }

            var content = new byte[length];
            Buffer.BlockCopy(_Data, _Position, content, 0, length);
            _Position += length;
            return content;
        }
    }
}
