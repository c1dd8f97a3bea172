/*
 * Builds one mapper from five profiles and checks that a crop protection record splits the
 * server's single timestamp into a date and a time of day and joins them back, that record and
 * summary DTOs become record lists, and that push notification settings map both ways. The mapper
 * lives in a static field and is shared by both tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using MidaDex.Mobile.Core.MapperProfiles;
using MidaDex.Mobile.Core.Model.Enums;
using MidaDex.Mobile.Core.Model.Records;
using MidaDex.Mobile.Core.Model.Records.Dto;
using MidaDex.Mobile.Core.Model.Settings;
using MidaDex.Mobile.Core.Model.Settings.Dto;
using Xunit;

namespace MidaDex.Mobile.Tests.Core
{
    /// <summary>
    /// The app's profiles, set up as App.InitMapper sets them up.
    /// </summary>
    public class MapperProfilesTests
    {
        /// <summary>
        /// Only maps defined in these profiles exist; mapping any other pair of types makes
        /// AutoMapper throw at run time.
        /// </summary>
        private static readonly IMapper _Mapper = new MapperConfiguration(x =>
        {
            x.AddProfile<CropProtectionRecordProfile>();
            x.AddProfile<FieldRecordsProfile>();
            x.AddProfile<FieldRecordsSummaryProfile>();
            x.AddProfile<PartnerProfile>();
            x.AddProfile<PushNotificationsSettingsProfile>();
        }).CreateMapper();

        [Fact]
        public void RecordsSplitTheServerTimestampForTheFormsAndJoinItBack()
        {
            var dto = new CropProtectionRecordDto
            {
                Id = Guid.NewGuid(), ProtectionDateTime = new DateTime(2024, 5, 1, 14, 30, 0), PlantName = "Wheat",
                Dose = 1.5m, DosageMeasureUnit = DosageMeasureUnit.KiloPerHectare
            };

            // Mapped into the interface list; the test expects the concrete element to be a
            // CropProtectionRecord.
            var records = _Mapper.Map<IList<IFieldRecord>>(new FieldRecordsDto { CropProtectionRecords = new List<CropProtectionRecordDto> { dto } });
            // Each summary becomes a group that carries FieldName and also enumerates its records,
            // as groups.Single().Single() reads it.
            var groups = _Mapper.Map<IList<FieldsRecordsList>>(new List<FieldRecordsSummaryDto>
            {
                new FieldRecordsSummaryDto { FieldName = "North", CropProtectionRecords = new List<CropProtectionRecordDto> { dto } }
            });

            var record = Assert.IsType<CropProtectionRecord>(records.Single());
            Assert.Equal(new DateTime(2024, 5, 1), record.ProtectionDate);
            // The 14:30 timestamp yields the midnight of its date as ProtectionDate and a 14:30
            // TimeSpan as ProtectionTime.
            Assert.Equal(new TimeSpan(14, 30, 0), record.ProtectionTime);
            Assert.Equal(DosageMeasureUnit.KiloPerHectare, record.DosageMeasureUnit);
            Assert.Equal("North", groups.Single().FieldName);
            Assert.Equal(dto.Id, groups.Single().Single().Id);

            // Only the time changes; mapping back adds the 9:15 TimeSpan to the unchanged date,
            // giving one 9:15 timestamp.
            record.ProtectionTime = new TimeSpan(9, 15, 0);
            var back = _Mapper.Map<CropProtectionRecordDto>(record);
            Assert.Equal(new DateTime(2024, 5, 1, 9, 15, 0), back.ProtectionDateTime);
            Assert.Equal("Wheat", back.PlantName);
        }

        [Fact]
        public void PushSettingsMapBothWays()
        {
            var settings = _Mapper.Map<PushNotificationsSettings>(new PushNotificationSettingsDto { NotifyAboutNearbyPests = true, WeatherChanges = WeatherChanges.All });
            // Set after mapping, so the DTO check shows this flag is carried from settings to the
            // DTO.
            settings.NotificationsSuspended = true;

            var dto = _Mapper.Map<PushNotificationSettingsDto>(settings);

            Assert.True(dto.NotifyAboutNearbyPests && dto.NotificationsSuspended);
            Assert.Equal(WeatherChanges.All, dto.WeatherChanges);
        }
    }
}
