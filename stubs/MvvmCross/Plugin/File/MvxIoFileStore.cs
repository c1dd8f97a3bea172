// Stand-in of MvvmCross's File plug-in implementation (called members only), over System.IO.
using System;
using System.IO;

namespace MvvmCross.Plugin.File
{
    /// <summary>
    /// A relative path is taken under the app's private folder (<see cref="Environment.SpecialFolder.Personal"/>
    /// unless another base folder is given).
    /// </summary>
    public class MvxIoFileStore : IMvxFileStore
    {
        private readonly string _BaseFolder;

        public MvxIoFileStore(string baseFolder = null)
        {
            _BaseFolder = baseFolder ?? Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        }

        public bool Exists(string path)
        {
            return System.IO.File.Exists(FullPath(path));
        }

        public void DeleteFile(string path)
        {
            System.IO.File.Delete(FullPath(path));
        }

        public Stream OpenWrite(string path)
        {
            var fullPath = FullPath(path);
            var folder = Path.GetDirectoryName(fullPath);
            if (!string.IsNullOrEmpty(folder))
                Directory.CreateDirectory(folder);

            return new FileStream(fullPath, FileMode.OpenOrCreate, FileAccess.Write, FileShare.Read);
        }

        private string FullPath(string path)
        {
            return Path.IsPathRooted(path) ? path : Path.Combine(_BaseFolder, path);
        }
    }
}
