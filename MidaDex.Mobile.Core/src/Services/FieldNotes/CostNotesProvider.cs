/*
 * Sends cost note requests through the gateway. Each method builds a typed request with the
 * gateway's builder, awaits MakeRequestAsync and returns the response's result when IsOk is set.
 * On any failed response it calls NotifyUserAboutResponseError and returns null, so callers can
 * treat null as a failure the user has already been told about. The injected gateway is the only
 * state.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Model.Notes;
using MidaDex.Mobile.Core.Network.Requests.FieldNotes.CostNotes;
using MidaDex.Mobile.Core.Network.Responses.FieldNotes.CostNotes;
using MidaDex.Mobile.Core.Network.Utils;
using MidaDex.Mobile.Core.Services.FieldNotes.Abstractions;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Services.FieldNotes
{
    public class CostNotesProvider : ICostNotesProvider
    {
        private readonly IGateway _gateway;

        public CostNotesProvider(IGateway gateway)
        {
            _gateway = gateway;
        }

        /// <summary>
        /// Returns the field's cost notes, or null when the request fails.
        /// </summary>
        public async Task<IList<CostNote>> QueryFor(Guid fieldId)
        {
            IGetCostNotesRequest request = _gateway.Builder.Create<IGetCostNotesRequest>()
                .With(x => x.SetFieldId(fieldId))
                .Build();

            IGetCostNotesResponse response = await _gateway.MakeRequestAsync<IGetCostNotesResponse>(request);
            if (response.IsOk)
            {
                return response.Result;
            }

            response.NotifyUserAboutResponseError();
            return null;
        }

        /// <summary>
        /// Only attachmentId goes into the request, as the note id; fieldId is not sent.
        /// </summary>
        public async Task<CostNote> QuerySingleFor(Guid fieldId, Guid attachmentId)
        {
            IGetCostNoteRequest request = _gateway.Builder.Create<IGetCostNoteRequest>()
                .With(x => x.SetNoteId(attachmentId))
                .Build();

            IGetCostNoteResponse response = await _gateway.MakeRequestAsync<IGetCostNoteResponse>(request);
            if (response.IsOk)
            {
                return response.Result;
            }

            response.NotifyUserAboutResponseError();
            return null;
        }

        public async Task<CostNote> AddFor(Guid fieldId, CostNote attachment)
        {
            IAddCostNoteRequest request = _gateway.Builder.Create<IAddCostNoteRequest>()
                .With(x => x.SetFieldId(fieldId))
                .And(x => x.SetPayload(attachment))
                .Build();

            IAddCostNoteResponse response = await _gateway.MakeRequestAsync<IAddCostNoteResponse>(request);
            if (response.IsOk)
            {
                return response.Result;
            }

            response.NotifyUserAboutResponseError();
            return null;
        }

        /// <summary>
        /// Only the payload is sent, so the note being edited is identified by data carried inside
        /// attachment itself.
        /// </summary>
        public async Task<CostNote> Edit(CostNote attachment)
        {
            IEditCostNoteRequest request = _gateway.Builder.Create<IEditCostNoteRequest>()
                .With(x => x.SetPayload(attachment))
                .Build();

            IEditCostNoteResponse response = await _gateway.MakeRequestAsync<IEditCostNoteResponse>(request);
            if (response.IsOk)
            {
                return response.Result;
            }

            response.NotifyUserAboutResponseError();
            return null;
        }

        /// <summary>
        /// The response is read raw because no note comes back, so the result is true on success
        /// and null on failure, never false.
        /// </summary>
        public async Task<bool?> Delete(Guid attachmentId)
        {
            IDeleteCostNoteRequest request = _gateway.Builder.Create<IDeleteCostNoteRequest>()
                .With(x => x.SetNoteId(attachmentId))
                .Build();

            IRawResponse response = await _gateway.MakeRequestAsync<IRawResponse>(request);
            if (response.IsOk)
            {
                return true;
            }

            response.NotifyUserAboutResponseError();
            return null;
        }

    }
}
