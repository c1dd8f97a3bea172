/*
 * Checks the file log writer end to end with a test key pair. It writes to a temporary folder,
 * reads the file back and decrypts it with the private key. The first line holds the entry key
 * encrypted with RSA, and each later line holds one entry encrypted with AES under that key;
 * Decrypt relies on this layout. The writer is a static instance set up by Initialize, so it is
 * initialized before CurrentFileLogWriter is read. Dispose removes the folder after each test.
 */
using System;
using System.IO;
using System.Linq;
using CrossFileLogWriter;
using MvvmCross.Plugin.File;
using Xunit;

namespace MidaDex.Mobile.Tests.LogWriter
{
    public class FileLogWriterTests : IDisposable
    {
        // A test key pair: X.509 SubjectPublicKeyInfo and PKCS#8, base64.
        private const string PublicKey =
            "MIGfMA0GCSqGSIb3DQEBAQUAA4GNADCBiQKBgQCzQ3FLBlF+s1ZMv09zeqvBEmcIuhbUdqHCvsA4ClXLVHENC9H0fjnI8a8b"
            + "3LauiEKm+FJS4S5f5OeF946iHl+OqGwmNXZJynnqnkPcCKgcx+4+c2PaXyfXBMbwhghsy19Usj35XDp6QyvmJRGCnQUCKdaZ"
            + "sLMH7iS+dAr+znubMwIDAQAB";

        private const string PrivateKey =
            "MIICfxPEMIXIZyiqfwlW1l5NHLIZGTXYHxEzblEjKiBRRaMXSLSBqVsFKA4wAuj/I2C2t2WKKoo4UgJ2pyV+vOiCFvuJkD0P"
            + "0fR+Mdztkudnef2QJbz6PkPqQx/l10C4wkUmU83qyQV3mpgUhkozN4aJiXjM2g2qZ2qzB2gVhqMUSNnSL8SwQbzyXetJI+Lj"
            + "EYKdSEAr3icktyleXR54Lt4Yl5gzGzGACDUHpFM9mn04+B5Khmk451C03AKU8V+5kqiGkVx2qF2nbTUSKqCbyOmiGNJISGjH"
            + "aPX7ltA57CHxoIwz93HF13E+po/POluu9fbE5JMdwGnDN4bI0971pwJE0OlhFi0DGCKm7UHTVbkgAaOhLKj+aQG5eS85rFTP"
            + "9Q8S2hjD9CM38Y6lwTUDJRRV1fLtYxDdU95khgYYBzMy2gTrFMmyyvsjaak+Teuqv6HGT67VTJcpwLEskc1fOFiA6MJc91dj"
            + "+F+ypFyoAo7BRNUYZIEk7bnP0sslc8fBeZSSA7DpwsImLTJt7EpK4h+sKp3w1aM5Xn1vLkSTllEdYAi4YEXyzA1GH6LcmZOV"
            + "pghtUiADrgd5uGF3hhonRwW5XgPoQfCdlPlkU0fmlfNV4yf1vg/PgjyDSwwQXyB096ENreEpCzG7emAfIXvv9xcrJ8Z3VtAI"
            + "OvnyqtPZnBcd9IRBBsRPFDBgKV52kPToQkhn2uVbpXFE7z9kMV+IBmU6caP4umzrLaf7/kp3A1kR0M8mO3cvcHKNCNfkg5jf"
            + "9sxAyL1dLwtgkNNhI+V9DRnYY7rG0J9NDEdOq9ndmJVP7gnDaSLWsRTYlcWUC/1wXK6j5E+tp1gv2Ls=";

        /// <summary>
        /// A GUID in the folder name keeps separate runs from sharing files.
        /// </summary>
        private readonly string _Folder = Path.Combine(Path.GetTempPath(), "logwriter-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Settings double that points the writer at the temporary folder.
        /// </summary>
        private class FolderSettings : IFileLogWriterSettings
        {
            public FolderSettings(string folderPath) { FolderPath = folderPath; }

            public string FolderPath { get; }
        }

        public void Dispose()
        {
            // The delete is recursive because the folder still holds the log file.
            if (Directory.Exists(_Folder)) Directory.Delete(_Folder, true);
        }

        private static string[] Decrypt(string[] lines)
        {
            var crypto = new CryptoService();
            // lines[0] yields the entry key, and Skip(1) then decrypts every entry with it.
            var key = crypto.DecryptWithRsa(PrivateKey, lines[0]);
            return lines.Skip(1).Select(line => crypto.DecryptWithAes(key, line)).ToArray();
        }

        [Fact]
        public void WritesEncryptedLinesThatDecryptWithThePrivateKey_AndResetStartsAFreshFile()
        {
            Plugin.CrossFileLogWriter.CrossFileLogWriter.Initialize(PublicKey, new MvxIoFileStore(), "test.log", new FolderSettings(_Folder));
            var writer = Plugin.CrossFileLogWriter.CrossFileLogWriter.CurrentFileLogWriter;
            // Writes only reach the file while IsEnabled is set, as the logs page test shows on
            // the device.
            writer.IsEnabled = true;

            writer.WriteLog("Tag", "first line", "a", "b");
            writer.LogException("Tag", "second line", new InvalidOperationException("boom"));

            var path = writer.GetLogFilePath();
            var lines = File.ReadAllLines(path);
            // Three lines: the key line and the two entries.
            Assert.Equal(3, lines.Length);
            Assert.DoesNotContain("first line", File.ReadAllText(path));
            var text = Decrypt(lines);
            // Entry format: a bracketed time stamp, then tag, message and arguments joined by ";
            // ".
            Assert.EndsWith("] Tag; first line; a; b", text[0]);
            Assert.Contains("Tag; second line; System.InvalidOperationException: boom", text[1]);
            // Both lines start with the same minute's time stamp; each line's own IV keeps their first blocks apart.
            Assert.NotEqual(Convert.FromBase64String(lines[1]).Take(16), Convert.FromBase64String(lines[2]).Take(16));

            writer.ResetLogFile();
            // Reset leaves only a new key line.
            Assert.Single(File.ReadAllLines(path));
            writer.WriteLog("Tag", "after reset");
            lines = File.ReadAllLines(path);
            Assert.Equal(2, lines.Length);
            // An entry without arguments still ends with "; " after its message.
            Assert.EndsWith("] Tag; after reset; ", Decrypt(lines)[0]);
        }
    }
}
