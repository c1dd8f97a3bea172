/*
 * Returns the response body as a plain string. SetResult reads the whole stream without a
 * content-type check or deserialization, so the serializer is never requested.
 */
namespace SydeLio.Gateway
{
    using Extensions;
    using System;
    using System.IO;
    using System.Net.Http;
    using Utils;

    public class RawHttpResponse : BaseHttpResponse<string>, IRawResponse
    {
        protected override ISerializer GetSerializer()
        {
            throw new NotImplementedException();
        }

        public override void SetResult(HttpResponseMessage httpResponse, Stream streamResult)
        {
            Result = streamResult.ReadToEnd();
            IsOk = true;
        }
    }
}
