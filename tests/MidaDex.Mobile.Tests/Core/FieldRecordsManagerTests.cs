/*
 * Checks that the field records manager fetches a field's record list once and then keeps that
 * cached list up to date when records are added and edited, publishing one added and one edited
 * message. One in-memory server class implements the provider factory, the records provider and
 * the attachments provider, so every call the manager makes reaches the same per-field lists. It
 * counts list queries and hands out copies, so a test can tell a cache hit from a fetch and the
 * manager never shares objects with the server. xUnit builds a new instance for each test, so each
 * test starts with an empty cache and freshly seeded lists. The second test checks that adding to
 * a field whose list was never fetched does not leave a partial list in the cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Messages;
using MidaDex.Mobile.Core.Model.Records;
using MidaDex.Mobile.Core.Services.FieldNotes.Abstractions;
using MidaDex.Mobile.Core.Services.FieldRecords;
using MidaDex.Mobile.Core.Services.FieldRecords.Abstractions;
using MvvmCross.Plugin.Messenger;
using Xunit;

namespace MidaDex.Mobile.Tests.Core
{
    public class FieldRecordsManagerTests
    {
        /// <summary>
        /// The server side of the records: a list per field, copies handed out as the network does.
        /// </summary>
        private class RecordsServer : IFieldRecordProviderFactory, IFieldRecordsProvider, IFieldAttachmentsProvider<IFieldRecord>
        {
            /// <summary>
            /// Keyed by field id. QueryFor and QuerySingleFor use the indexer, which throws
            /// KeyNotFoundException for an unseeded field, so the constructor seeds both fields.
            /// </summary>
            public readonly Dictionary<Guid, List<CropProtectionRecord>> Records = new Dictionary<Guid, List<CropProtectionRecord>>();
            /// <summary>
            /// Only QueryFor raises this count, so an unchanged count after a manager query means
            /// the manager answered from its cache.
            /// </summary>
            public int ListQueries;

            /// <summary>
            /// Every record type gets this same object, so whichever provider the manager asks for,
            /// reads and writes hit the same lists.
            /// </summary>
            public IFieldAttachmentsProvider<IFieldRecord> GetProvider(FieldRecordType type) => this;
            public IFieldRecordsProvider GetDefaultProvider() => this;

            public Task<IList<IFieldRecord>> QueryFor(Guid fieldId)
            {
                ListQueries++;
                // Each record is copied, so changes made later to the server lists do not show
                // through objects the manager already holds, and the reverse.
                return Task.FromResult<IList<IFieldRecord>>(Records[fieldId].Select(Copy).ToList<IFieldRecord>());
            }

            public Task<IFieldRecord> AddFor(Guid fieldId, IFieldRecord attachment)
            {
                var added = Copy((CropProtectionRecord)attachment);
                // The passed object is left as it was; only the stored copy and the returned copy
                // carry the new Id.
                added.Id = Guid.NewGuid();
                Records[fieldId].Add(added);
                return Task.FromResult<IFieldRecord>(Copy(added));
            }

            public Task<IFieldRecord> Edit(IFieldRecord attachment)
            {
                // Edit gets no field id, so it searches every field's list; Single throws unless
                // exactly one list holds the Id.
                var list = Records.Values.Single(l => l.Any(r => r.Id == attachment.Id));
                // The record is replaced at its index, keeping its position, which is why the
                // first test expects the edited record still first.
                list[list.FindIndex(r => r.Id == attachment.Id)] = Copy((CropProtectionRecord)attachment);
                return Task.FromResult<IFieldRecord>(Copy((CropProtectionRecord)attachment));
            }

            public Task<IFieldRecord> QuerySingleFor(Guid fieldId, Guid attachmentId) =>
                Task.FromResult<IFieldRecord>(Copy(Records[fieldId].Single(r => r.Id == attachmentId)));

            /// <summary>
            /// No test deletes a record; calling this throws NotSupportedException.
            /// </summary>
            public Task<bool?> Delete(Guid attachmentId) => throw new NotSupportedException();

            /// <summary>
            /// Only Id, PlantName and Dose survive a copy; any other property comes back at its
            /// default.
            /// </summary>
            private static CropProtectionRecord Copy(CropProtectionRecord r) =>
                new CropProtectionRecord { Id = r.Id, PlantName = r.PlantName, Dose = r.Dose };
        }

        private readonly Guid _Field = Guid.NewGuid();
        private readonly Guid _OtherField = Guid.NewGuid();
        private readonly RecordsServer _Server = new RecordsServer();
        private readonly MvxMessengerHub _Messenger = new MvxMessengerHub();
        private readonly FieldRecordsManager _Manager;

        public FieldRecordsManagerTests()
        {
            _Server.Records[_Field] = new List<CropProtectionRecord> { new CropProtectionRecord { Id = Guid.NewGuid(), PlantName = "Wheat", Dose = 1 } };
            _Server.Records[_OtherField] = new List<CropProtectionRecord>();
            // A new cache per test instance, so no list cached by one test is visible to another.
            _Manager = new FieldRecordsManager(_Messenger, new FieldRecordsCache(), _Server);
        }

        [Fact]
        public async Task ServesTheCachedListAndKeepsItInStepWithAddsAndEdits()
        {
            var added = 0;
            var edited = 0;
            var addedToken = _Messenger.Subscribe<RecordAddedMessage>(m => added++);
            var editedToken = _Messenger.Subscribe<RecordEditedMessage>(m => edited++);

            // Two queries but one server fetch: the second is answered from the cache.
            var first = await _Manager.QueryFor(_Field);
            await _Manager.QueryFor(_Field);
            Assert.Equal(1, _Server.ListQueries);

            Assert.True(await _Manager.AddFor(_Field, new CropProtectionRecord { PlantName = "Rye", Dose = 2 }));
            // Reuses the seeded record's Id and sets only PlantName, so Dose travels as its
            // default.
            var edit = new CropProtectionRecord { Id = first[0].Id, PlantName = "Barley" };
            Assert.True(await _Manager.EditFor(_Field, edit));

            var cached = await _Manager.QueryFor(_Field);
            // Still one fetch after the add and the edit, so the manager updated its cached list
            // rather than refetching. Barley keeps the first slot and Rye is appended after it.
            Assert.Equal(1, _Server.ListQueries);
            Assert.Equal(new[] { "Barley", "Rye" }, cached.Cast<CropProtectionRecord>().Select(r => r.PlantName));
            Assert.Equal(edit.Id, cached[0].Id);
            Assert.Equal(1, added);
            Assert.Equal(1, edited);
            addedToken.Dispose();
            editedToken.Dispose();
        }

        [Fact]
        public async Task ARecordOfAFieldNotYetListedDoesNotStandInForItsList()
        {
            // Only _Field has a cached list after this; the list query count is 1.
            await _Manager.QueryFor(_Field);
            Assert.True(await _Manager.AddFor(_OtherField, new CropProtectionRecord { PlantName = "Oats" }));
            // Maize goes straight onto the server, bypassing the manager, so it can only appear if
            // the next query reaches the server.
            _Server.Records[_OtherField].Add(new CropProtectionRecord { Id = Guid.NewGuid(), PlantName = "Maize" });

            var other = await _Manager.QueryFor(_OtherField);

            // A second fetch happened, and its list holds Oats from the manager's add together
            // with Maize, which only the server knew about.
            Assert.Equal(2, _Server.ListQueries);
            Assert.Equal(new[] { "Oats", "Maize" }, other.Cast<CropProtectionRecord>().Select(r => r.PlantName));
        }
    }
}
