/*
 * Checks that the notepad manager reads one note, adds, edits and deletes notes for a field it has
 * not listed before, and that add and edit each publish their message once, in that order. An
 * in-memory server keeps one note list per field and hands out copies, so the manager sees server
 * changes only through what its calls return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Messages;
using MidaDex.Mobile.Core.Model.Notes;
using MidaDex.Mobile.Core.Services.FieldNotes;
using MidaDex.Mobile.Core.Services.FieldNotes.Abstractions;
using MvvmCross.Plugin.Messenger;
using Xunit;

namespace MidaDex.Mobile.Tests.Core
{
    public class NotepadManagerTests
    {
        /// <summary>
        /// The server side of the notes: one list per field, copies handed out as the network does.
        /// </summary>
        private class NotesServer : INotepadProvider
        {
            /// <summary>
            /// Keyed by field id; QueryFor, QuerySingleFor and AddFor throw KeyNotFoundException
            /// for a field never seeded.
            /// </summary>
            public readonly Dictionary<Guid, List<Note>> Notes = new Dictionary<Guid, List<Note>>();

            public Task<IList<Note>> QueryFor(Guid fieldId) => Task.FromResult<IList<Note>>(Notes[fieldId].Select(Copy).ToList());

            public Task<Note> QuerySingleFor(Guid fieldId, Guid attachmentId) => Task.FromResult(Copy(Notes[fieldId].Single(n => n.Id == attachmentId)));

            public Task<Note> AddFor(Guid fieldId, Note attachment)
            {
                var added = Copy(attachment);
                // The new Id exists only on the stored and returned copies, so the test takes it
                // from the returned note.
                added.Id = Guid.NewGuid();
                Notes[fieldId].Add(added);
                return Task.FromResult(Copy(added));
            }

            public Task<Note> Edit(Note attachment)
            {
                // Edit gets no field id, so it searches every list; Single throws unless exactly
                // one list holds the Id.
                var list = Notes.Values.Single(l => l.Any(n => n.Id == attachment.Id));
                list[list.FindIndex(n => n.Id == attachment.Id)] = Copy(attachment);
                return Task.FromResult(Copy(attachment));
            }

            public Task<bool?> Delete(Guid attachmentId) =>
                Task.FromResult<bool?>(Notes.Values.Single(l => l.Any(n => n.Id == attachmentId)).RemoveAll(n => n.Id == attachmentId) == 1);

            /// <summary>
            /// Only Id, Title and Content are copied.
            /// </summary>
            private static Note Copy(Note n) => new Note { Id = n.Id, Title = n.Title, Content = n.Content };
        }

        [Fact]
        public async Task NotesOfAFieldWhoseListIsNotCachedAreFetchedAddedEditedAndDeleted()
        {
            var field = Guid.NewGuid();
            var server = new NotesServer();
            server.Notes[field] = new List<Note> { new Note { Id = Guid.NewGuid(), Title = "Pests" } };
            var messenger = new MvxMessengerHub();
            var published = new List<string>();
            var addedToken = messenger.Subscribe<AttachmentAddedMessage>(m => published.Add("added"));
            var editedToken = messenger.Subscribe<NoteEditedMessage>(m => published.Add("edited"));
            var manager = new NotepadManager(server, messenger);

            // Runs before any QueryFor, so the manager has no cached list for the field at this
            // point.
            var pests = await manager.QuerySingleFor(field, server.Notes[field][0].Id.Value);
            Assert.Equal("Pests", pests.Title);
            var added = await manager.AddFor(field, new Note { Title = "Aphids" });
            Assert.Equal("Aphids", added.Title);
            Assert.Equal("Weeds", (await manager.EditFor(field, new Note { Id = added.Id, Title = "Weeds" })).Title);
            // Deletes the seeded note, so only the edited note remains.
            Assert.True(await manager.Delete(field, pests.Id.Value));

            // Pests is gone and Aphids has become Weeds.
            Assert.Equal(new[] { "Weeds" }, (await manager.QueryFor(field)).Select(n => n.Title));
            Assert.Equal(new[] { "added", "edited" }, published);
            addedToken.Dispose();
            editedToken.Dispose();
        }
    }
}
