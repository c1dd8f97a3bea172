/*
 * Gateway access for field notes, serving as the provider behind NotepadManager. The list call
 * requests lightweight notes, while QuerySingleFor requests one note's details. Every method
 * builds a typed request and sends it. On success it returns the response result. On failure it
 * lets the response notify the user and returns null, which the manager treats as failure by
 * clearing its cache.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Model.Notes;
using MidaDex.Mobile.Core.Network.Requests.FieldNotes.Notes;
using MidaDex.Mobile.Core.Network.Responses.FieldNotes.Notes;
using MidaDex.Mobile.Core.Network.Utils;
using MidaDex.Mobile.Core.Services.FieldNotes.Abstractions;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Services.FieldNotes
{
    public class NotepadProvider : INotepadProvider
    {
        private readonly IGateway _gateway;

        public NotepadProvider(IGateway gateway)
        {
            _gateway = gateway;
        }

        /// <summary>
        /// Returns the field's notes from the lightweight list request, or null on failure.
        /// </summary>
        public async Task<IList<Note>> QueryFor(Guid fieldId)
        {
            var request = _gateway.Builder.Create<IGetLightweightNotesRequest>()
                .With(x => x.SetFieldId(fieldId)).Build();

            var response = await _gateway.MakeRequestAsync<IGetLightweightNotesResponse>(request);

            if (response.IsOk)
            {
                return response.Result;
            }

            response.NotifyUserAboutResponseError();
            return null;
        }

        public async Task<Note> QuerySingleFor(Guid fieldId, Guid attachmentId)
        {
            // fieldId is not sent; the note id alone identifies the note.
            var request = _gateway.Builder.Create<IGetNoteDetailsRequest>()
                .With(x => x.SetNoteId(attachmentId)).Build();


            var response = await _gateway.MakeRequestAsync<IGetNoteDetailsResponse>(request);

            if (response.IsOk)
            {
                return response.Result;
            }

            response.NotifyUserAboutResponseError();
            return null;
        }

        public async Task<Note> AddFor(Guid fieldId, Note attachment)
        {
            // Field id and payload are set in one builder chain; the response's note, not the
            // argument, is what the manager caches.
            var request = _gateway.Builder.Create<IAddNoteRequest>().With(x => x.SetFieldId(fieldId))
                .And(x => x.SetPayload(attachment)).Build();

            var response = await _gateway.MakeRequestAsync<IAddNoteResponse>(request);

            if (response.IsOk)
            {
                return response.Result;
            }

            response.NotifyUserAboutResponseError();
            return null;
        }

        public async Task<Note> Edit(Note attachment)
        {
            // The whole note is sent; no field id is part of the request.
            var request = _gateway.Builder.Create<IEditNoteRequest>().With(x =>
            {
                x.SetNote(attachment);
            }).Build();

            var response = await _gateway.MakeRequestAsync<IEditNoteResponse>(request);

            if (response.IsOk)
            {
                return response.Result;
            }

            response.NotifyUserAboutResponseError();
            return null;
        }

        /// <summary>
        /// Returns null rather than false on failure; the manager counts anything but true as
        /// failure.
        /// </summary>
        public async Task<bool?> Delete(Guid attachmentId)
        {
            var request = _gateway.Builder.Create<IDeleteNoteRequest>().With(x =>
            {
                x.SetNoteId(attachmentId);
            }).Build();

            // Only IsOk is read, so a raw response type is enough.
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
