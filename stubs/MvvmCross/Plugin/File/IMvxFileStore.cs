// Stand-in of MvvmCross's File plug-in interface (called members only).
using System.IO;

namespace MvvmCross.Plugin.File
{
    public interface IMvxFileStore
    {
        bool Exists(string path);

        void DeleteFile(string path);

        /// <summary>Opens the file for writing without truncating it; creates it when missing.</summary>
        Stream OpenWrite(string path);
    }
}
