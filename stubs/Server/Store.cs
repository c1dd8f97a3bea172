// Stand-in of the app's backend (stubs/Server): the state it keeps in memory, per device id, and the JSON
// shapes it reads and writes (the client's DTO property names, camelCase).
using System;
using System.Collections.Generic;
using System.Globalization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace MidaDex.Server
{
    /// <summary>JSON as the client expects it: camelCase names, nulls written, dates kept as the client sent them.</summary>
    public static class Json
    {
        private static readonly JsonSerializerSettings _Settings = new JsonSerializerSettings
        {
            ContractResolver = new CamelCasePropertyNamesContractResolver(),
            DateParseHandling = DateParseHandling.None,
        };

        public static string Write(object value) => JsonConvert.SerializeObject(value, _Settings);

        public static T Read<T>(string body) => JsonConvert.DeserializeObject<T>(body, _Settings);

        /// <summary>A server timestamp: always with an explicit offset, never "Z" (the app compares it with local time).</summary>
        public static string Time(DateTime utc) => utc.ToString("yyyy-MM-dd'T'HH:mm:ss'+00:00'", CultureInfo.InvariantCulture);

        /// <summary>Orders client date texts; unreadable ones sort first.</summary>
        public static DateTimeOffset SortKey(string date) =>
            DateTimeOffset.TryParse(date, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal, out var d) ? d : DateTimeOffset.MinValue;
    }

    /// <summary>An entity whose id the server assigns.</summary>
    public interface IEntity
    {
        Guid? Id { get; set; }
    }

    /// <summary>Field (Model/Dto/Field.cs): type is the FieldTypeEnum number.</summary>
    public sealed class Field : IEntity
    {
        public Guid? Id { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string Name { get; set; }
        public int Type { get; set; }
        public string Description { get; set; }
        public double? Area { get; set; }
    }

    /// <summary>Plain field note (Model.Notes.Note).</summary>
    public sealed class Note : IEntity
    {
        public Guid? Id { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        public string EditDate { get; set; }
        public string CreatedDate { get; set; }
    }

    /// <summary>Cost note (Model.Notes.CostNote).</summary>
    public sealed class CostNote : IEntity
    {
        public Guid? Id { get; set; }
        public string Title { get; set; }
        public decimal Amount { get; set; }
        public string Currency { get; set; }
        public string Date { get; set; }
        public string Details { get; set; }
    }

    /// <summary>Crop-rotation note (Model.Notes.CropRotationNote).</summary>
    public sealed class CropRotationNote : IEntity
    {
        public Guid? Id { get; set; }
        public int Year { get; set; }
        public string Cultivation { get; set; }
        public string StartVegetation { get; set; }
        public string CreatedDate { get; set; }
    }

    /// <summary>Crop-protection record (Model.Records.Dto.CropProtectionRecordDto); the dosage unit is its mapped name.</summary>
    public sealed class CropProtectionRecord : IEntity
    {
        public Guid? Id { get; set; }
        public string PlantName { get; set; }
        public string ProtectionDateTime { get; set; }
        public string ProtectionProductName { get; set; }
        public decimal? Area { get; set; }
        public decimal? ProtectionConcentration { get; set; }
        public decimal? Dose { get; set; }
        public JToken DosageMeasureUnit { get; set; }
        public string ProtectionReason { get; set; }
    }

    /// <summary>Notification (Model/Dto/Notification.cs); notificationType 1 Warning, 2 Info.</summary>
    public sealed class Notification
    {
        public Guid Id { get; set; }
        public string Title { get; set; }
        public string MessageText { get; set; }
        public string CreatedDate { get; set; }
        public int NotificationType { get; set; }
        public string Link { get; set; }
    }

    /// <summary>PushNotificationSettingsDto; weatherChanges is the mapped name NONE, GOOD_WEATHER_ONLY, BAD_WEATHER_ONLY or ALL.</summary>
    public sealed class PushSettings
    {
        public bool NotificationsSuspended { get; set; }
        public bool NotifyAboutRelevantArticles { get; set; } = true;
        public bool NotifyAboutNearbyPests { get; set; } = true;
        public JToken WeatherChanges { get; set; } = "ALL";
    }

    public sealed class UserData
    {
        public string DeviceId { get; set; }
        public string Language { get; set; }
    }

    public sealed class TokenDto
    {
        public string Token { get; set; }
        public string Language { get; set; }
        public string Os { get; set; }
    }

    public sealed class UserInfo
    {
        public string DeviceId { get; set; }
        public string Email { get; set; }
    }

    public sealed class NotificationIds
    {
        public List<Guid> Ids { get; set; }
    }

    public sealed class CalculatorData
    {
        public Guid? FieldId { get; set; }
        public double? MaxWind { get; set; }
        public double? TemperatureMin { get; set; }
        public double? TemperatureMax { get; set; }
        public double? HumidityMin { get; set; }
        public double? HumidityMax { get; set; }
        public int? ConditionsPeriod { get; set; }
    }

    public sealed class PurchaseDto
    {
        public string PurchaseToken { get; set; }
        public string OrderId { get; set; }
    }

    /// <summary>One installation's account: everything is keyed by the device id the app sends.</summary>
    public sealed class Account
    {
        public string DeviceId;
        public string Language = "en";
        public string Units = "Metric";
        public bool PremiumUser;
        public bool Registered;
        /// <summary>Fields the account may hold: one in the free version, raised by a premium code.</summary>
        public int FieldLimit = 1;
        public string PushToken, PushOs, PushLanguage;
        public PushSettings Settings = new PushSettings();
        public DateTime? SuspendedUntil;
    }

    /// <summary>A stored field, its owner and its last evaluated spray status (for notifications).</summary>
    public sealed class FieldEntry
    {
        public Field Field;
        public string Owner;
        public long Order;
        public SprayStatus LastStatus;
        public DateTime? LastHour;
    }

    /// <summary>A note or record and the field it belongs to.</summary>
    public sealed class Attached<T>
    {
        public Guid FieldId;
        public T Item;
    }

    public sealed class StoredNotification
    {
        public string Owner;
        public Guid? FieldId;
        public Notification Notification;
    }

    public sealed class Pin
    {
        public string Code;
        public DateTime Expires;
    }

    /// <summary>All state of the server. Guarded by locking the instance.</summary>
    public sealed class Store
    {
        public readonly Dictionary<string, Account> Accounts = new Dictionary<string, Account>(StringComparer.Ordinal);
        public readonly Dictionary<Guid, FieldEntry> Fields = new Dictionary<Guid, FieldEntry>();
        public readonly Dictionary<Guid, Attached<Note>> Notes = new Dictionary<Guid, Attached<Note>>();
        public readonly Dictionary<Guid, Attached<CostNote>> CostNotes = new Dictionary<Guid, Attached<CostNote>>();
        public readonly Dictionary<Guid, Attached<CropRotationNote>> CropRotationNotes = new Dictionary<Guid, Attached<CropRotationNote>>();
        public readonly Dictionary<Guid, Attached<CropProtectionRecord>> Records = new Dictionary<Guid, Attached<CropProtectionRecord>>();
        public readonly Dictionary<Guid, StoredNotification> Notifications = new Dictionary<Guid, StoredNotification>();
        /// <summary>E-mail (lower case) → the device id of the account it is bound to.</summary>
        public readonly Dictionary<string, string> EmailBindings = new Dictionary<string, string>();
        public readonly Dictionary<string, Pin> Pins = new Dictionary<string, Pin>();
        /// <summary>Premium codes: code → number of fields it grants.</summary>
        public readonly Dictionary<string, int> PremiumCodes = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase)
        {
            ["FIELDS5"] = 5,
            ["FIELDS10"] = 10,
            ["FIELDS25"] = 25,
        };
        /// <summary>Views of served ads (viewedUrl hits) per ad id.</summary>
        public readonly Dictionary<string, int> AdViews = new Dictionary<string, int>();
        public long NextOrder;

        /// <summary>The account of a device id; an unknown id gets a new account (registration may have been skipped).</summary>
        public Account Account(string deviceId)
        {
            if (!Accounts.TryGetValue(deviceId, out var account))
            {
                Accounts[deviceId] = account = new Account { DeviceId = deviceId };
            }
            return account;
        }
    }
}
