/*
 * Makes the CrossFileLogWriter log manager usable wherever an ILogWriter is injected.
 */
using CrossFileLogWriter;

namespace MidaDex.Mobile.Core.Utils
{
    public class SimpleLogManager : CrossFileLogWriter.SimpleLogManager, ILogWriter
    {
    }
}
