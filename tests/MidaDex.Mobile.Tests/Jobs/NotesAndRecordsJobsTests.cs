/*
 * Drives a field's notes, its crop-protection records, the all-fields records list and their
 * export through a DeviceSession, plus one direct FieldRecordsManager check against a provider
 * that refuses everything. Most tests start from FieldPreview, which opens a new session, adds one
 * field and opens its preview; AddRecordRest then completes a record form the caller has begun.
 * Commands address screen elements by the keys printed in the screen text, so "type 4 ..." writes
 * into element 4 and "answer a" or "answer b" takes a dialog's first or second choice. Each
 * session ends with its using block.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Model.Records;
using MidaDex.Mobile.Core.Services.FieldNotes.Abstractions;
using MidaDex.Mobile.Core.Services.FieldRecords;
using MidaDex.Mobile.Core.Services.FieldRecords.Abstractions;
using MvvmCross.Plugin.Messenger;
using Xunit;

namespace MidaDex.Mobile.Tests.Jobs
{
    /// <summary>
    /// A field's notes (text, cost, crop rotation), its crop-protection records, the records of all
    /// fields and their export, each on a fresh device with one field (a free user has one).
    /// </summary>
    public class NotesAndRecordsJobsTests
    {
        [Fact]
        public void TextNotesAreAddedEditedAndDeletedOnTheirOwnField()
        {
            // A second device with a different field shows that a note saved on one field does not
            // appear among another field's notes.
            using (var device = FieldPreview("Orchard", "52.1 21.0"))
            using (var other = FieldPreview("Meadow", "50.0 19.9"))
            {
                // Key 18 opens the notes of the previewed field, and the screen title repeats the
                // field's name.
                Assert.Contains("\n== Orchard", device.Do("tap 18"));
                device.Do("tap 3");
                device.Do("type 4 Check aphids");
                // Saving with text but no title stops on a dialog. Answer a dismisses it and the
                // typed text stays, so only the title has to be added.
                Assert.Contains("Title of notice is empty.", device.Do("tap 7"));
                device.Do("answer a");
                device.Do("type 2 Pests");
                // The saved note is listed as item 1.1, with an update stamp after its title.
                Assert.Contains("1.1. Pests | Updated:", device.Do("tap 7"));
                Assert.DoesNotContain("Pests", other.Do("tap 18"));

                // Tapping the item reopens it in the editor with its text, and saving then updates
                // item 1.1 rather than adding a second one.
                Assert.Contains("[editor] \"Check aphids\"", device.Do("tap 1.1"));
                device.Do("type 2 Pests seen");
                Assert.Contains("1.1. Pests seen", device.Do("tap 7"));
                // Key 1.1.1 is the delete action of item 1.1. The dialog and toast texts are
                // matched exactly as the app words them, and b is the confirming choice.
                Assert.Contains("Do you really want to delete this field ?", device.Do("tap 1.1.1"));
                var screen = device.Do("answer b");
                Assert.Contains("toast: Do you really want to delete this note?", screen);
                Assert.Contains("There is no notices", screen);
            }
        }

        [Fact]
        public void CostNotesRefuseAMissingTitleABadAmountAndNoCurrency()
        {
            using (var device = FieldPreview("Vineyard", "49.5 20.1"))
            {
                device.Do("tap 18");
                // Tab 2 is the cost list, which is empty on a new field.
                Assert.Contains("No field costs", device.Do("tab 2"));
                device.Do("tap 3");
                device.Do("type 6 12x");
                // Validation starts with the title, so the unreadable amount "12x" is not reported
                // while the title is missing.
                Assert.Contains("Title of notice is empty.", device.Do("tap 13"));
                device.Do("answer a");
                device.Do("type 2 Fertilizer");
                // Once a title is set, "12x" is reported as a bad amount. Replacing it with 120.50
                // moves the check on to the currency.
                Assert.Contains("Costs amount ended with error.", device.Do("tap 13"));
                device.Do("answer a");
                device.Do("type 6 120.50");
                Assert.Contains("Currency is not set.", device.Do("tap 13"));
                device.Do("answer a");
                device.Do("pick 8 EUR");
                // A cost shows title, currency and an amount with two decimals. Tab 1, the text
                // notes, does not list it, so costs are kept apart from text notes.
                Assert.Contains("1.1. Fertilizer | EUR | 120.50 | Cost:", device.Do("tap 13"));
                Assert.DoesNotContain("Fertilizer", device.Do("tab 1"));

                device.Do("tab 2");
                Assert.Contains("[entry] \"120.50\"", device.Do("tap 1.1"));
                device.Do("type 6 99");
                // The edited amount 99 is saved and shown in the same two-decimal form, 99.00.
                Assert.Contains("1.1. Fertilizer | EUR | 99.00", device.Do("tap 13"));
                device.Do("tap 1.1.1");
                Assert.Contains("No field costs", device.Do("answer b"));
            }
        }

        [Fact]
        public void CropRotationNotesNeedACultivationAndASupportedYear()
        {
            using (var device = FieldPreview("Plot", "51.2 22.5"))
            {
                device.Do("tap 18");
                device.Do("tab 3");
                device.Do("tap 3");
                // Checks run in order: cultivation first, then that a year is picked, then that
                // the year is supported. The picker accepts 1995, but saving refuses it.
                Assert.Contains("Cultivation is not set.", device.Do("tap 9"));
                device.Do("answer a");
                device.Do("type 4 Potatoes");
                Assert.Contains("Year is not set.", device.Do("tap 9"));
                device.Do("answer a");
                device.Do("pick 2 1995");
                Assert.Contains("Year is incorrect.", device.Do("tap 9"));
                device.Do("answer a");
                device.Do("pick 2 2026");
                device.Do("date 6 2026-04-10");
                // The entry shows cultivation, year, a vegetation label and the date typed into
                // element 6, in month/day/year form.
                Assert.Contains("1.1. Potatoes | 2026 | Start of vegetation | 4/10/2026", device.Do("tap 9"));

                device.Do("tap 1.1");
                // One edit changes both the year and the cultivation of the same item 1.1.
                device.Do("pick 2 2025");
                device.Do("type 4 Wheat");
                Assert.Contains("1.1. Wheat | 2025", device.Do("tap 9"));
                device.Do("tap 1.1.1");
                Assert.Contains("No crop rotations for current year", device.Do("answer b"));
            }
        }

        [Fact]
        public void CropProtectionRecordsAreAddedEditedAndReloaded()
        {
            using (var device = FieldPreview("Garden", "52.4 16.9"))
            {
                // Key 20 opens the crop-production records, and on the record form the same key
                // saves.
                Assert.Contains("\n== Crop production", device.Do("tap 20"));
                device.Do("tap 2");
                device.Do("type 2 Apple");
                device.Do("type 8 Topsin");
                // With only plant and product filled in, saving is refused as a whole with a
                // single message.
                Assert.Contains("All fields are required.", device.Do("tap 20"));
                device.Do("answer a");
                AddRecordRest(device);
                // device.Screen is the screen left by the last command, here the list after
                // AddRecordRest saved. Each value is shown with its unit.
                Assert.Contains("Topsin | Cultivation | Apple | Dose | 1.2 kg/ha | Sprayed | 2.5 ha | Concentration | 0.25 %", device.Screen);

                device.Do("tap 1.1");
                device.Do("type 14 1.5");
                Assert.Contains("Dose | 1.5 kg/ha", device.Do("tap 20"));
                // "pull 1" reloads the list, so the edited dose must come back from a reload and
                // not only from the form's result.
                Assert.Contains("Dose | 1.5 kg/ha", device.Do("pull 1"));
            }
        }

        /// <summary>A server that refuses every record (the provider has told the user and answers null).</summary>
        class RefusingRecords : IFieldRecordProviderFactory, IFieldRecordsProvider, IFieldAttachmentsProvider<IFieldRecord>
        {
            /// <summary>
            /// The factory hands out this same object for every record type and as the default
            /// provider, so each manager call reaches one of the null answers below.
            /// </summary>
            public IFieldAttachmentsProvider<IFieldRecord> GetProvider(FieldRecordType type) => this;
            public IFieldRecordsProvider GetDefaultProvider() => this;
            public Task<IList<IFieldRecord>> QueryFor(Guid fieldId) => Task.FromResult<IList<IFieldRecord>>(null);
            public Task<IFieldRecord> QuerySingleFor(Guid fieldId, Guid attachmentId) => Task.FromResult<IFieldRecord>(null);
            public Task<IFieldRecord> AddFor(Guid fieldId, IFieldRecord attachment) => Task.FromResult<IFieldRecord>(null);
            public Task<IFieldRecord> Edit(IFieldRecord attachment) => Task.FromResult<IFieldRecord>(null);
            public Task<bool?> Delete(Guid attachmentId) => Task.FromResult<bool?>(null);
        }

        [Fact]
        public async Task ARecordTheServerRefusedIsNotReportedSavedSoItsFormStaysOpen()
        {
            // The manager gets a fresh messenger hub and an empty cache, so its answers depend
            // only on the refusing provider.
            var manager = new FieldRecordsManager(new MvxMessengerHub(), new FieldRecordsCache(), new RefusingRecords());
            var record = new CropProtectionRecord { Id = Guid.NewGuid(), PlantName = "Apple" };

            // AddFor and EditFor both turn the provider's null into false, whatever field id is
            // passed.
            Assert.False(await manager.AddFor(Guid.NewGuid(), record));
            Assert.False(await manager.EditFor(Guid.NewGuid(), record));
        }

        [Fact]
        public void AllFieldsRecordsShowARecordAddedOnAFieldUnderItsName()
        {
            using (var device = FieldPreview("Hillside", "50.3 18.7"))
            {
                device.Do("menu");
                // Before anything is added, the all-fields records list (menu 2.2) does not show
                // the product.
                Assert.DoesNotContain("Topsin", device.Do("tap 2.2"));
                device.Do("menu");
                // Menu 2.1 leads to the fields list, 3.1 to the field's preview and 20 to its
                // records, where key 2 starts a new record.
                device.Do("tap 2.1");
                device.Do("tap 3.1");
                device.Do("tap 20");
                device.Do("tap 2");
                device.Do("type 2 Apple");
                device.Do("type 8 Topsin");
                AddRecordRest(device);
                device.Do("back");
                device.Do("menu");
                var screen = device.Do("tap 2.2");
                Assert.Contains("\n== Field records", screen);
                // Removing carriage returns lets this two-line match hold under either line
                // ending. The field's name stands on its own line above its records.
                Assert.Contains("   Hillside\n1.1. Product name | Topsin", screen.Replace("\r", string.Empty));
                Assert.Contains("1.1. Product name | Topsin", device.Do("pull 1"));
            }
        }

        [Fact]
        public void ExportIsPrefilledWithTheLoggedInEmailAndReachesTheServer()
        {
            // The account option sets the address the session logs in with, and the export form
            // starts prefilled with it.
            using (var device = DeviceSession.Started("--account", "exporter@farm.pl"))
            {
                device.CloseLaunchAd();
                LoginJobsTests.LogIn(device, "exporter@farm.pl");
                device.Do("menu");
                device.Do("tap 2.2");
                Assert.Contains("[entry] \"exporter@farm.pl\"", device.Do("tap 2"));
                // The shortened address is refused with a dialog before any export is requested.
                device.Do("type 2 exporter@farm");
                Assert.Contains("Email provided is incorrect.", device.Do("tap 5"));
                device.Do("answer a");
                device.Do("type 2 office@farm.pl");
                device.Do("pick 4 PDF document");
                Assert.Contains("Please wait for email", device.Do("tap 5"));
                // ServerLog gathers what the server logged across sessions. The format check
                // therefore reads only from the last mail to the new address onward.
                Assert.Contains("[mail] To: office@farm.pl - crop protection records of", DeviceSession.ServerLog);
                Assert.Contains(" as PDF", DeviceSession.ServerLog.Substring(DeviceSession.ServerLog.LastIndexOf("To: office@farm.pl", StringComparison.Ordinal)));
            }
        }

        /// <summary>Fills the record form after plant and product: area, concentration, dose, unit and reason; saves.</summary>
        static void AddRecordRest(DeviceSession device)
        {
            // The values produce the row that callers check: 2.5 ha sprayed, 0.25 % concentration
            // and a dose of 1.2 kg/ha.
            device.Do("type 10 2.5");
            device.Do("type 12 0.25");
            device.Do("type 14 1.2");
            device.Do("pick 15 kg/ha");
            device.Do("type 17 Scab");
            device.Do("tap 20");
        }

        /// <summary>A fresh device with one field added on the map, its preview open.</summary>
        static DeviceSession FieldPreview(string name, string position)
        {
            var device = DeviceSession.Started();
            // A started session first shows the launch ad, so it is closed before AddField.
            device.CloseLaunchAd();
            device.AddField(position, name);
            device.Do("tap 3");
            // The title check makes a test fail here, during setup, if the preview did not open.
            Assert.Contains("\n== " + name, device.Do("tap 3.1"));
            return device;
        }
    }
}
