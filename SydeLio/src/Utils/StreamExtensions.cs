using System.IO;
using System.Text;

namespace SydeLio.Utils
{
    public static class StreamExtensions
    {
        /// <summary>
        /// Reads the rest of the stream as UTF-8 text; the stream is left open.
        /// </summary>
        public static string ReadToEnd(this Stream stream)
        {
            using (var reader = new StreamReader(stream, Encoding.UTF8, true, 1024, true))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
