/*
 * Static entry point of the plugin: Initialize validates its arguments and stores them, with a
 * default settings object and crypto service, in ConfigProvider, and CurrentFileLogWriter lazily
 * builds one FileLogWriter from that configuration on first access. Initialize must therefore run
 * before that first access; later calls still change the public key and file name, which the
 * writer reads from ConfigProvider each time, but not the file store, settings or crypto service
 * it already holds.
 */
using System;
using Android.App;
using CrossFileLogWriter;
using MvvmCross.Plugin.File;

namespace Plugin.CrossFileLogWriter
{
    public class CrossFileLogWriter
    {
        public static IFileLogWriter CurrentFileLogWriter
        {
            get
            {
                var fileLogWriter = LazyFileLogWriter.Value;
                if (fileLogWriter == null)
                    throw NotImplementedInReferenceAssembly();
                return fileLogWriter;
            }
        }

        public static void Initialize(String publicCryptoKey,
            IMvxFileStore fileStore,
            String defaultLogName = "AppLogs.log",
            IFileLogWriterSettings customFileLogWriterSettings = null,
            ICryptoService cryptoService = null)
        {
            // Whitespace-only keys are rejected as well as null or empty ones, since the key is
            // needed to seal every new AES key.
            if (String.IsNullOrWhiteSpace(publicCryptoKey))
            {
                throw BadInitializationException("publicCryptoKey");
            }

            if (fileStore == null)
            {
                throw BadInitializationException("fileStore");
            }

            ConfigProvider.Instance.PublicCryptoKey = publicCryptoKey;
            ConfigProvider.Instance.LogFileName = defaultLogName;
            ConfigProvider.Instance.MvxFileStore = fileStore;
            

            if (customFileLogWriterSettings != null)
            {
                ConfigProvider.Instance.CustomFileLogWriterSettings = customFileLogWriterSettings;
            }
            else
            {
                ConfigProvider.Instance.CustomFileLogWriterSettings = new FileLogWriterSettings();
            }

            if (cryptoService != null)
            {
                ConfigProvider.Instance.CustomCryptoService = cryptoService;
            }
            else
            {
                ConfigProvider.Instance.CustomCryptoService = new CryptoService();
            }
        }

        /// <summary>
        /// PublicationOnly lets racing first accesses each build a writer but publishes only one,
        /// and a factory exception is not cached, so the next access retries.
        /// </summary>
        static Lazy<IFileLogWriter> LazyFileLogWriter =
            new Lazy<IFileLogWriter>(() => CreateFileLogWriter(), System.Threading.LazyThreadSafetyMode.PublicationOnly);

        static IFileLogWriter CreateFileLogWriter()
        {
            return new FileLogWriter(ConfigProvider.Instance.MvxFileStore,
                ConfigProvider.Instance.CustomFileLogWriterSettings,
                ConfigProvider.Instance.CustomCryptoService);
        }

        internal static Exception NotImplementedInReferenceAssembly()
        {
            return new NotImplementedException(
                "This functionality is not implemented in the portable version of this assembly.  You should reference the correct libraries from your main application project in order to reference the platform-specific implementation.");
        }


        internal static Exception BadInitializationException(String name)
        {
            // Produces an ArgumentNullException whose ParamName is the offending argument's name.
            return new ArgumentNullException(name, String.Format("Bad initialization exception. \"{0}\" parameter has cannot be null.", name));
        }
    }
}
