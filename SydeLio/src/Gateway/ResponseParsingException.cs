/*
 * Wraps another exception as the inner cause of an exception whose message is empty.
 */
using System;

namespace SydeLio.Gateway
{
    public class ResponseParsingException : Exception
    {
        public ResponseParsingException(Exception innerException): base(string.Empty, innerException)
        {
        }
    }
}
