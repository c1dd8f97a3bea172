/*
 * Gateway request to fetch a single cost note by its Guid.
 */
using System;
using Gateway = SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.FieldNotes.CostNotes
{
    public interface IGetCostNoteRequest : Gateway.IRequest
    {
        void SetNoteId(Guid id);
    }
}
