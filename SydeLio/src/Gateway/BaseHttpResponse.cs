namespace SydeLio.Gateway
{
    using Extensions;
    using System;
    using System.IO;
    using System.Net.Http;
    using Utils;
    /// <summary>
    /// Base for API responses from gateway which returns data.
    /// </summary>
    public abstract class BaseHttpResponse
    {
        /// <summary>
        /// Untyped core so the gateway can fill any response; _DtoType, set by the generic
        /// subclass, tells the serializer what to build.
        /// </summary>
        private const string TAG = nameof(BaseHttpResponse);

        /// <summary>
        /// Holds whatever DeserializeDto returned; Result reads it with "as", so a value of another
        /// type reads as null.
        /// </summary>
        protected object _Result;
        protected Type _DtoType;

        protected ILogWriter LogWriter => ConfigProvider.Instance.LogWriter;

        protected BaseHttpResponse() { }

        /// <summary>
        /// Is response OK.
        /// </summary>
        /// <value>
        ///<c>true</c> if this instance is ok; otherwise, <c>false</c>.
        /// </value>
        public bool IsOk { get; set; }

        public string ContentType { get; set; }

        public Exception Error { get; set; }

        public object ProtocolResponse { get; set; }

        /// <summary>
        /// Sets the result.
        /// </summary>
        /// <param name="httpResponse">The protocol response.</param>
        /// <param name="streamResult"></param>
        public virtual void SetResult(HttpResponseMessage httpResponse, Stream streamResult)
        {
            // HttpGateway calls this only for success status codes.
            if (null == httpResponse)
            {
                throw new ArgumentNullException(nameof(httpResponse));
            }
            if (null == streamResult)
            {
                throw new ArgumentNullException(nameof(streamResult));
            }

            // Passes when either the server's media type or a preset ContentType equals
            // "application/json". The compare is case-sensitive, and MediaType leaves out
            // parameters such as charset, so "application/json; charset=utf-8" passes. An
            // unsupported type throws here instead of setting Error; in HttpGateway that ends in
            // MakeRequestAsync's catch, which sets IsOk to false and Error to this exception.
            if (!IsResponseContentTypeSupported(httpResponse))
            {
                throw new NotSupportedException("Not supported Content-Type.");
            }

            // Parse failures do not throw: IsOk stays false and Error wraps the cause, so callers
            // check IsOk rather than catch.
            try
            {
                _Result = DeserializeDto(streamResult);
                IsOk = true;
            }
            catch (Exception ex)
            {
                IsOk = false;
                Error = new ResponseParsingException(ex);
                LogWriter.WriteLog(TAG, $"Exception during parsing response: {ex}");
            }
            
        }

        protected virtual object DeserializeDto(Stream streamResult)
        {
            var serializedObj = streamResult.ReadToEnd();

            return this.GetSerializer().Deserialize(serializedObj, _DtoType);
        }

        /// <summary>
        /// Determines whether [is response content type supported] [the specified protocol response].
        /// </summary>
        /// <param name="httpResponse">The protocol response.</param>
        /// <returns>
        ///   <c>true</c> if [is response content type supported] [the specified protocol response]; otherwise, <c>false</c>.
        /// </returns>
        protected virtual bool IsResponseContentTypeSupported(HttpResponseMessage httpResponse)
        {
            // Default only JSON.
            return httpResponse.Content?.Headers?.ContentType?.MediaType == HttpConsts.HttpType.ApplicationJson ||
                ContentType == HttpConsts.HttpType.ApplicationJson;
        }

        /// <summary>
        /// Overridable so that a response can bring its own serializer; by default it is taken from
        /// ConfigProvider at call time.
        /// </summary>
        protected virtual ISerializer GetSerializer()
        {
            return ConfigProvider.Instance.Serializer;
        }
    }

    /// <summary>
    /// Build-in generic base for gateway response.
    /// </summary>
    /// <typeparam name="TDto">Type of response data.</typeparam>
    public abstract class BaseHttpResponse<TDto> : BaseHttpResponse<TDto, TDto> where TDto : class
    {
    }

    /// <summary>
    /// Build-in generic base for gateway response.
    /// </summary>
    /// <typeparam name="TResult">Type of response data.</typeparam>
    public abstract class BaseHttpResponse<TResult, TDto> : BaseHttpResponse, IResponse<TResult> where TResult : class where TDto : class
    {
        protected BaseHttpResponse()
        {
            // The DTO type is what gets deserialized. When TResult differs from TDto, Result reads
            // null unless TDto is a TResult or a subclass converts the value in DeserializeDto or
            // SetResult.
            _DtoType = typeof(TDto);
        }


        public TResult Result
        {
            get => _Result as TResult;
            set => _Result = value;
        }
    }
}
