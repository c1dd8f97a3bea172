/*
 * Sends list, fetch-one, add, edit and delete requests for a field's crop rotation notes through
 * the gateway. Each method builds a typed request with the gateway's builder, awaits the response
 * and returns its result on success. On failure it lets the response notify the user and returns
 * null, so callers read null as failure rather than as an empty answer. Nothing is cached here;
 * each call goes to the server.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Model.Notes;
using MidaDex.Mobile.Core.Network.Requests.FieldNotes.CropRotationNotes;
using MidaDex.Mobile.Core.Network.Responses.FieldNotes.CropRotationNotes;
using MidaDex.Mobile.Core.Network.Utils;
using MidaDex.Mobile.Core.Services.FieldNotes.Abstractions;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Services.FieldNotes
{
    public class CropRotationNotesProvider : ICropRotationNotesProvider
    {
        private readonly IGateway _gateway;

        public CropRotationNotesProvider(IGateway gateway)
        {
            _gateway = gateway;
        }

        /// <summary>
        /// Returns the field's note list, or null when the request fails; an empty list still
        /// counts as success.
        /// </summary>
        public async Task<IList<CropRotationNote>> QueryFor(Guid fieldId)
        {
            var request = _gateway.Builder.Create<IGetCropRotationNotesRequest>()
                .With(x => x.SetFieldId(fieldId)).Build();

            var response = await _gateway.MakeRequestAsync<IGetCropRotationNotesResponse>(request);

            if (response.IsOk)
            {
                return response.Result;
            }

            response.NotifyUserAboutResponseError();
            return null;
        }

        /// <summary>
        /// Only the note id goes into the request; fieldId matches the shape of the other lookups
        /// but is not sent.
        /// </summary>
        public async Task<CropRotationNote> QuerySingleFor(Guid fieldId, Guid attachmentId)
        {
            var request = _gateway.Builder.Create<IGetCropRotationNoteRequest>()
                .With(x => x.SetNoteId(attachmentId)).Build();

            var response = await _gateway.MakeRequestAsync<IGetCropRotationNoteResponse>(request);

            if (response.IsOk)
            {
                return response.Result;
            }

            response.NotifyUserAboutResponseError();
            return null;
        }

        /// <summary>
        /// Sends the field id and the note as payload; the response result is returned, not the
        /// passed-in object.
        /// </summary>
        public async Task<CropRotationNote> AddFor(Guid fieldId, CropRotationNote attachment)
        {
            var request = _gateway.Builder.Create<IAddCropRotationNoteRequest>()
                .With(x => x.SetFieldId(fieldId)).And(x => x.SetPayload(attachment)).Build();

            var response = await _gateway.MakeRequestAsync<IAddCropRotationNoteResponse>(request);

            if (response.IsOk)
            {
                return response.Result;
            }

            response.NotifyUserAboutResponseError();
            return null;
        }

        /// <summary>
        /// The note is sent whole, with no field id, and the response's note is returned, or null
        /// on failure.
        /// </summary>
        public async Task<CropRotationNote> Edit(CropRotationNote attachment)
        {
            var request = _gateway.Builder.Create<IEditCropRotationNoteRequest>().With(x =>
              {
                  x.SetCropRotationNote(attachment);
              }).Build();

            var response = await _gateway.MakeRequestAsync<IEditCropRotationNoteResponse>(request);

            if (response.IsOk)
            {
                return response.Result;
            }

            response.NotifyUserAboutResponseError();
            return null;
        }

        /// <summary>
        /// Returns true on success and null on failure, never false.
        /// </summary>
        public async Task<bool?> Delete(Guid attachmentId)
        {
            var request = _gateway.Builder.Create<IDeleteCropRotationNoteRequest>().With(x =>
              {
                  x.SetNoteId(attachmentId);
              }).Build();

            // Only the success flag is read, so a raw response type is enough.
            var response = await _gateway.MakeRequestAsync<IRawResponse>(request);

            if (response.IsOk)
            {
                return true;
            }
            response.NotifyUserAboutResponseError();
            return null;
        }
    }
}
