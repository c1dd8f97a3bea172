/*
 * Gateway request to fetch a single crop rotation note by its Guid.
 */
using System;
using Gateway = SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.FieldNotes.CropRotationNotes
{
    public interface IGetCropRotationNoteRequest : Gateway.IRequest
    {
        void SetNoteId(Guid id);
    }
}
