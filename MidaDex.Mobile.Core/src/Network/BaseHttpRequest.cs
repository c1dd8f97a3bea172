/*
 * Base for typed gateway requests: a caller stores a DTO with SetPayload, and GetRequestBody later
 * turns it into body text through an ISerializer taken from the MvvmCross container.
 */
using MidaDex.Mobile.Core.Network.Requests;
using SydeLio.Gateway;
using System;
using SydeLio.Utils;
using MvvmCross;

namespace MidaDex.Mobile.Core.Network
{
    public abstract class BaseHttpRequest<T> : BaseHttpRequest, IRequest<T>
    {
        private ISerializer _serializer;

        protected T Payload { get; set; }

        public override string GetRequestBody()
        {
            // SetPayload must have been called with a non-null value before the body is built, or
            // this throws.
            if (Payload == null) throw new ArgumentNullException("Payload", "Request body cannot be null");

            return GetSerializer().Serialize(Payload);
        }

        protected virtual ISerializer GetSerializer()
        {
            // Resolved on first use and then reused; a subclass may override this to supply
            // another serializer.
            return _serializer ?? (_serializer = Mvx.Resolve<ISerializer>());
        }

        public void SetPayload(T dto)
        {
            Payload = dto;
        }
    }
}
