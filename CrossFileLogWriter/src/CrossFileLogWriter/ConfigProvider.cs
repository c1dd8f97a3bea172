/*
 * Holds process-wide plugin configuration in one lazily created instance, which the plugin's
 * Initialize method fills and the file log writer reads.
 */
using MvvmCross.Plugin.File;

namespace CrossFileLogWriter
{
    internal class ConfigProvider
    {
        public static readonly object _SyncRoot = new object();
        static ConfigProvider _Instance;

        public static ConfigProvider Instance
        {
            get
            {
                // The outer check skips locking once the instance exists; the inner one stops two
                // threads that both saw null from each creating an instance.
                if (_Instance == null)
                {
                    lock (_SyncRoot)
                    {
                        if (_Instance == null)
                        {
                            _Instance = new ConfigProvider();
                        }
                    }
                }

                return _Instance;
            }
        }

        private ConfigProvider()
        {
        }

        public string LogFileName { get; set; }

        public string PublicCryptoKey { get; set; }

        public IFileLogWriterSettings CustomFileLogWriterSettings { get; set; }

        public ICryptoService CustomCryptoService { get; set; }

        public IMvxFileStore MvxFileStore { get; set; }
    }
}
