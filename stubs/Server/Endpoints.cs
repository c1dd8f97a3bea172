// Stand-in of the app's backend (stubs/Server): the endpoints the app calls, with the methods, query names,
// JSON shapes and status codes the client code expects. Every answer is computed from the request and the
// state in memory; the paths here are the ones MidaDex.Mobile/src/Config.xml names.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace MidaDex.Server
{
    public sealed partial class BackendServer
    {
        private static readonly Regex _EmailPattern = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        private static readonly string[] _WeatherChanges = { "NONE", "GOOD_WEATHER_ONLY", "BAD_WEATHER_ONLY", "ALL" };
        private static readonly string[] _DosageUnits = { "LITER_PER_HECTARE", "KILO_PER_HECTARE" };
        private static readonly TimeSpan _PinLifetime = TimeSpan.FromMinutes(15);
        private static readonly TimeSpan _SuspensionLength = TimeSpan.FromDays(30);

        private void RegisterRoutes()
        {
            // User and login
            Map("api/users/register", RegisterUser, "POST");
            Map("api/login/send-email", SendEmail, "POST");
            Map("api/login/verify-email", VerifyEmail, "GET");

            // Fields, weather, calculator
            Map("api/fields", GetFields, "GET");
            Map("api/fields/add", AddField, "POST");
            Map("api/fields/edit", EditField, "POST");
            Map("api/fields/remove", RemoveField, "DELETE");
            Map("api/weather/field", GetWeatherForField, "GET");
            Map("api/weather/fields", GetWeatherForFields, "GET");
            Map("api/calculator", Calculate, "POST");

            // The three kinds of notes
            MapNotes("api/notes", _Store.Notes, (note, old, now) =>
            {
                note.CreatedDate = old?.CreatedDate ?? Json.Time(now);
                note.EditDate = Json.Time(now);
            }, notes => notes.OrderByDescending(n => Json.SortKey(n.EditDate)));
            MapNotes("api/cost-notes", _Store.CostNotes, (note, old, now) =>
            {
                note.Date = note.Date ?? old?.Date ?? Json.Time(now.Date);
            }, notes => notes.OrderByDescending(n => Json.SortKey(n.Date)));
            MapNotes("api/crop-rotation-notes", _Store.CropRotationNotes, (note, old, now) =>
            {
                note.CreatedDate = old?.CreatedDate ?? Json.Time(now);
            }, notes => notes.OrderByDescending(n => n.Year).ThenByDescending(n => Json.SortKey(n.StartVegetation)));

            // Crop-protection records, summary, export
            Map("api/records/crop-protection", GetCropProtectionRecords, "GET");
            Map("api/records/crop-protection/details", GetCropProtectionRecord, "GET");
            Map("api/records/crop-protection/add", AddCropProtectionRecord, "POST");
            Map("api/records/crop-protection/edit", EditCropProtectionRecord, "PUT", "POST");
            Map("api/records/field", GetFieldRecords, "GET");
            Map("api/records/summary", GetFieldsRecords, "GET");
            Map("api/records/export", ExportRecords, "POST");

            // Notifications, push settings, push token
            Map("api/notifications", GetNotifications, "GET");
            Map("api/notifications/remove", RemoveNotification, "DELETE");
            Map("api/notifications/remove-many", RemoveNotifications, "POST");
            Map("api/push/settings", GetPushSettings, "GET");
            Map("api/push/settings/update", UpdatePushSettings, "POST");
            Map("api/push/token", AddToken, "POST");

            // Premium code, purchases, ads, partners
            Map("api/premium/code", UsePremiumCode, "POST");
            Map("api/purchases/validate", ValidatePurchase, "POST");
            Map("api/purchases/past", PurchasedInThePast, "GET");
            Map("api/purchases/cancel", SetPurchaseAsCanceled, "POST");
            Map("api/ads/banner", GetBannerAd, "GET");
            Map("api/ads/interstitial", GetInterstitialAd, "GET");
            Map("api/partners", GetPartners, "GET");
        }

        #region User and login

        /// <summary>Q units, premiumUser; B {deviceId, language}: creates or updates the account.</summary>
        private void RegisterUser(Call call)
        {
            var user = call.JsonBody<UserData>();
            if (string.IsNullOrEmpty(user.DeviceId)) throw new HttpError(400, "deviceId is required.");
            var account = _Store.Account(user.DeviceId);
            account.Language = user.Language ?? account.Language;
            account.Units = ParseUnits(call.Query("units")).ToString();
            account.PremiumUser = call.BoolQuery("premiumUser");
            account.Registered = true;
            call.Status(200);
        }

        /// <summary>Q email, lang: makes a PIN for the address and "mails" it (prints it on the console).</summary>
        private void SendEmail(Call call)
        {
            string email = Email(call.RequiredQuery("email"));
            string code;
            using (var random = RandomNumberGenerator.Create())
            {
                var bytes = new byte[4];
                random.GetBytes(bytes);
                code = (BitConverter.ToUInt32(bytes, 0) % 1000000).ToString("D6", CultureInfo.InvariantCulture);
            }
            _Store.Pins[email] = new Pin { Code = code, Expires = UtcNow() + _PinLifetime };
            Console.WriteLine($"[mail] To: {email} (lang {call.Query("lang") ?? "en"}) - your login PIN: {code} (valid {_PinLifetime.TotalMinutes:0} min)");
            call.Status(200);
        }

        /// <summary>Q email, code, deviceId: 403 for a wrong or expired PIN; else the account's device id as plain text
        /// (the one the e-mail is bound to, or the sender's, which the e-mail is then bound to).</summary>
        private void VerifyEmail(Call call)
        {
            string email = Email(call.RequiredQuery("email"));
            string code = call.RequiredQuery("code").Trim();
            string deviceId = call.RequiredQuery("deviceId");
            if (!_Store.Pins.TryGetValue(email, out var pin) || pin.Expires < UtcNow() || pin.Code != code)
                throw new HttpError(403, "Wrong or expired PIN.");
            _Store.Pins.Remove(email);
            if (!_Store.EmailBindings.TryGetValue(email, out var accountId))
            {
                _Store.EmailBindings[email] = accountId = deviceId;
            }
            _Store.Account(accountId);
            Console.WriteLine($"[login] {email} verified from {deviceId}: account {accountId}");
            call.Text(accountId);
        }

        private static string Email(string value)
        {
            string email = value.Trim().ToLowerInvariant();
            return _EmailPattern.IsMatch(email) ? email : throw new HttpError(400, "Not an e-mail address.");
        }

        #endregion

        #region Fields, weather, calculator

        private IEnumerable<FieldEntry> FieldsOf(string deviceId) =>
            _Store.Fields.Values.Where(f => f.Owner == deviceId).OrderBy(f => f.Order);

        private FieldEntry FieldEntry(Guid id) =>
            _Store.Fields.TryGetValue(id, out var entry) ? entry : throw new HttpError(404, $"Unknown field {id}.");

        /// <summary>Q deviceId → [Field] ([] for an unknown device).</summary>
        private void GetFields(Call call) =>
            call.Json(FieldsOf(call.RequiredQuery("deviceId")).Select(f => f.Field).ToList());

        /// <summary>Q deviceId; B Field → the field with its new id; 402 when the account's field limit is reached.</summary>
        private void AddField(Call call)
        {
            var account = _Store.Account(call.RequiredQuery("deviceId"));
            var field = ValidField(call.JsonBody<Field>());
            if (FieldsOf(account.DeviceId).Count() >= account.FieldLimit)
                throw new HttpError(402, $"The account may hold {account.FieldLimit} field(s).");
            field.Id = Guid.NewGuid();
            _Store.Fields[field.Id.Value] = new FieldEntry { Field = field, Owner = account.DeviceId, Order = _Store.NextOrder++ };
            call.Json(field);
        }

        /// <summary>B the whole field (members other than Field's are ignored), identified by its id → the stored field.</summary>
        private void EditField(Call call)
        {
            var field = ValidField(call.JsonBody<Field>());
            if (field.Id == null) throw new HttpError(400, "id is required.");
            var entry = FieldEntry(field.Id.Value);
            bool moved = entry.Field.Latitude != field.Latitude || entry.Field.Longitude != field.Longitude;
            entry.Field = field;
            if (moved) entry.LastHour = null;
            call.Json(field);
        }

        /// <summary>Q fieldId: deletes the field with its notes, records and notifications.</summary>
        private void RemoveField(Call call)
        {
            var id = call.GuidQuery("fieldId");
            FieldEntry(id);
            _Store.Fields.Remove(id);
            RemoveWhere(_Store.Notes, n => n.FieldId == id);
            RemoveWhere(_Store.CostNotes, n => n.FieldId == id);
            RemoveWhere(_Store.CropRotationNotes, n => n.FieldId == id);
            RemoveWhere(_Store.Records, n => n.FieldId == id);
            RemoveWhere(_Store.Notifications, n => n.FieldId == id);
            call.Status(200);
        }

        private static Field ValidField(Field field)
        {
            if (string.IsNullOrWhiteSpace(field.Name)) throw new HttpError(400, "name is required.");
            if (Math.Abs(field.Latitude) > 90 || Math.Abs(field.Longitude) > 180) throw new HttpError(400, "latitude/longitude out of range.");
            if (field.Area != null && field.Area <= 0) throw new HttpError(400, "area must be above 0.");
            return field;
        }

        /// <summary>Q fieldId, units, lang → WeatherForField.</summary>
        private void GetWeatherForField(Call call)
        {
            var entry = FieldEntry(call.GuidQuery("fieldId"));
            var now = UtcNow();
            EvaluateSprayStatus(_Store.Account(entry.Owner), now, call.BaseUrl);
            call.Json(Forecast.ForField(entry.Field.Id.Value, entry.Field.Latitude, entry.Field.Longitude, now, ParseUnits(call.Query("units"))));
        }

        /// <summary>Q deviceId, units, lang → [WeatherForField], one per field of the device.</summary>
        private void GetWeatherForFields(Call call)
        {
            var account = _Store.Account(call.RequiredQuery("deviceId"));
            var now = UtcNow();
            var units = ParseUnits(call.Query("units"));
            EvaluateSprayStatus(account, now, call.BaseUrl);
            call.Json(FieldsOf(account.DeviceId)
                .Select(f => Forecast.ForField(f.Field.Id.Value, f.Field.Latitude, f.Field.Longitude, now, units)).ToList());
        }

        /// <summary>B CalculatorData (Q units optional) → [CalculatorResult]: the windows where every given limit holds.</summary>
        private void Calculate(Call call)
        {
            var data = call.JsonBody<CalculatorData>();
            Guid fieldId = data.FieldId ?? call.GuidQuery("fieldId");
            var entry = FieldEntry(fieldId);
            if (data.ConditionsPeriod == null || data.ConditionsPeriod < 1) throw new HttpError(400, "conditionsPeriod must be at least 1.");
            if (data.MaxWind == null && data.TemperatureMin == null && data.TemperatureMax == null && data.HumidityMin == null && data.HumidityMax == null)
                throw new HttpError(400, "At least one limit is required.");
            call.Json(Forecast.Calculate(entry.Field.Latitude, entry.Field.Longitude, UtcNow(), data.ConditionsPeriod.Value,
                data.MaxWind, data.TemperatureMin, data.TemperatureMax, data.HumidityMin, data.HumidityMax, ParseUnits(call.Query("units"))));
        }

        /// <summary>UnitFormat by name or number; Metric when absent.</summary>
        private static Units ParseUnits(string value)
        {
            if (value == null) return Units.Metric;
            if (int.TryParse(value, out int number))
                return Enum.IsDefined(typeof(Units), number) ? (Units)number : throw new HttpError(400, $"Unknown units '{value}'.");
            return Enum.TryParse(value, true, out Units units) ? units : throw new HttpError(400, $"Unknown units '{value}'.");
        }

        #endregion

        #region Notes

        /// <summary>List (Q fieldId), details (Q noteId), add (Q fieldId, B note), edit (B note with id), remove (Q noteId).</summary>
        private void MapNotes<T>(string path, Dictionary<Guid, Attached<T>> table, Action<T, T, DateTime> stamp,
            Func<IEnumerable<T>, IEnumerable<T>> order) where T : class, IEntity
        {
            Attached<T> Find(Guid id) => table.TryGetValue(id, out var note) ? note : throw new HttpError(404, $"Unknown note {id}.");

            Map(path, call =>
            {
                var fieldId = FieldEntry(call.GuidQuery("fieldId")).Field.Id.Value;
                call.Json(order(table.Values.Where(n => n.FieldId == fieldId).Select(n => n.Item)).ToList());
            }, "GET");
            Map(path + "/details", call => call.Json(Find(call.GuidQuery("noteId")).Item), "GET");
            Map(path + "/add", call =>
            {
                var fieldId = FieldEntry(call.GuidQuery("fieldId")).Field.Id.Value;
                var note = call.JsonBody<T>();
                note.Id = Guid.NewGuid();
                stamp(note, null, UtcNow());
                table[note.Id.Value] = new Attached<T> { FieldId = fieldId, Item = note };
                call.Json(note);
            }, "POST");
            Map(path + "/edit", call =>
            {
                var note = call.JsonBody<T>();
                if (note.Id == null) throw new HttpError(400, "id is required.");
                var stored = Find(note.Id.Value);
                stamp(note, stored.Item, UtcNow());
                stored.Item = note;
                call.Json(note);
            }, "POST", "PUT");
            Map(path + "/remove", call =>
            {
                var id = call.GuidQuery("noteId");
                Find(id);
                table.Remove(id);
                call.Status(200);
            }, "DELETE", "POST");
        }

        #endregion

        #region Records

        private Attached<CropProtectionRecord> Record(Guid id) =>
            _Store.Records.TryGetValue(id, out var record) ? record : throw new HttpError(404, $"Unknown record {id}.");

        private List<CropProtectionRecord> RecordsOf(Guid fieldId) =>
            _Store.Records.Values.Where(r => r.FieldId == fieldId).Select(r => r.Item)
                .OrderByDescending(r => Json.SortKey(r.ProtectionDateTime)).ToList();

        private static CropProtectionRecord ValidRecord(CropProtectionRecord record)
        {
            if (string.IsNullOrWhiteSpace(record.ProtectionDateTime)) throw new HttpError(400, "protectionDateTime is required.");
            record.DosageMeasureUnit = MappedName(record.DosageMeasureUnit, _DosageUnits, "dosageMeasureUnit");
            return record;
        }

        /// <summary>Q fieldId → [record].</summary>
        private void GetCropProtectionRecords(Call call) => call.Json(RecordsOf(FieldEntry(call.GuidQuery("fieldId")).Field.Id.Value));

        /// <summary>Q fieldRecordId → record.</summary>
        private void GetCropProtectionRecord(Call call) => call.Json(Record(call.GuidQuery("fieldRecordId")).Item);

        /// <summary>Q fieldId; B record → the record with its new id.</summary>
        private void AddCropProtectionRecord(Call call)
        {
            var fieldId = FieldEntry(call.GuidQuery("fieldId")).Field.Id.Value;
            var record = ValidRecord(call.JsonBody<CropProtectionRecord>());
            record.Id = Guid.NewGuid();
            _Store.Records[record.Id.Value] = new Attached<CropProtectionRecord> { FieldId = fieldId, Item = record };
            call.Json(record);
        }

        /// <summary>PUT, B record with its id → the stored record.</summary>
        private void EditCropProtectionRecord(Call call)
        {
            var record = ValidRecord(call.JsonBody<CropProtectionRecord>());
            if (record.Id == null) throw new HttpError(400, "id is required.");
            Record(record.Id.Value).Item = record;
            call.Json(record);
        }

        /// <summary>Q fieldId → {cropProtectionRecords: [...]}.</summary>
        private void GetFieldRecords(Call call) =>
            call.Json(new { CropProtectionRecords = RecordsOf(FieldEntry(call.GuidQuery("fieldId")).Field.Id.Value) });

        /// <summary>Q deviceId → [{fieldName, cropProtectionRecords}], every field of the device by name.</summary>
        private void GetFieldsRecords(Call call) =>
            call.Json(FieldsOf(call.RequiredQuery("deviceId")).OrderBy(f => f.Field.Name, StringComparer.CurrentCultureIgnoreCase)
                .Select(f => new { FieldName = f.Field.Name, CropProtectionRecords = RecordsOf(f.Field.Id.Value) }).ToList());

        /// <summary>Q excel; B {deviceId, email}: the export of all the device's records, "mailed" to the console.</summary>
        private void ExportRecords(Call call)
        {
            var user = call.JsonBody<UserInfo>();
            if (string.IsNullOrEmpty(user.DeviceId)) throw new HttpError(400, "deviceId is required.");
            string email = Email(user.Email ?? string.Empty);
            bool excel = call.BoolQuery("excel");
            var text = new StringBuilder();
            text.AppendLine($"[mail] To: {email} - crop protection records of {user.DeviceId} as {(excel ? "Excel" : "PDF")}");
            text.AppendLine("Field;Date;Plant;Product;Area;Concentration;Dose;Unit;Reason");
            int count = 0;
            foreach (var field in FieldsOf(user.DeviceId).OrderBy(f => f.Field.Name, StringComparer.CurrentCultureIgnoreCase))
            {
                foreach (var r in RecordsOf(field.Field.Id.Value))
                {
                    text.AppendLine(string.Join(";", field.Field.Name, r.ProtectionDateTime, r.PlantName, r.ProtectionProductName,
                        r.Area, r.ProtectionConcentration, r.Dose, r.DosageMeasureUnit, r.ProtectionReason));
                    count++;
                }
            }
            text.Append($"[mail] {count} record(s)");
            Console.WriteLine(text.ToString());
            call.Json(new { });
        }

        #endregion

        #region Notifications, push settings, push token

        /// <summary>Q deviceId → [Notification], newest first (spray-status changes are evaluated first).</summary>
        private void GetNotifications(Call call)
        {
            var account = _Store.Account(call.RequiredQuery("deviceId"));
            EvaluateSprayStatus(account, UtcNow(), call.BaseUrl);
            call.Json(_Store.Notifications.Values.Where(n => n.Owner == account.DeviceId).Select(n => n.Notification)
                .OrderByDescending(n => Json.SortKey(n.CreatedDate)).ToList());
        }

        /// <summary>Q notificationId: deletes one.</summary>
        private void RemoveNotification(Call call)
        {
            var id = call.GuidQuery("notificationId");
            if (!_Store.Notifications.Remove(id)) throw new HttpError(404, $"Unknown notification {id}.");
            call.Status(200);
        }

        /// <summary>B {ids: [...]}: deletes those that exist.</summary>
        private void RemoveNotifications(Call call)
        {
            var ids = call.JsonBody<NotificationIds>().Ids ?? throw new HttpError(400, "ids is required.");
            foreach (var id in ids) _Store.Notifications.Remove(id);
            call.Status(200);
        }

        private PushSettings CurrentSettings(Account account)
        {
            account.Settings.NotificationsSuspended = account.SuspendedUntil > UtcNow();
            if (!account.Settings.NotificationsSuspended) account.SuspendedUntil = null;
            return account.Settings;
        }

        /// <summary>Q deviceId → the push settings (defaults for a new account).</summary>
        private void GetPushSettings(Call call) => call.Json(CurrentSettings(_Store.Account(call.RequiredQuery("deviceId"))));

        /// <summary>Q deviceId; B settings → the stored settings. Suspending lasts 30 days.</summary>
        private void UpdatePushSettings(Call call)
        {
            var account = _Store.Account(call.RequiredQuery("deviceId"));
            var settings = call.JsonBody<PushSettings>();
            settings.WeatherChanges = MappedName(settings.WeatherChanges, _WeatherChanges, "weatherChanges");
            bool wasSuspended = CurrentSettings(account).NotificationsSuspended;
            account.SuspendedUntil = !settings.NotificationsSuspended ? (DateTime?)null
                : wasSuspended ? account.SuspendedUntil : UtcNow() + _SuspensionLength;
            account.Settings = settings;
            call.Json(CurrentSettings(account));
        }

        /// <summary>Q deviceId (when the app sends it); B {token, language, os}: token null unregisters.</summary>
        private void AddToken(Call call)
        {
            var token = call.JsonBody<TokenDto>();
            string deviceId = call.Query("deviceId");
            if (deviceId != null)
            {
                var account = _Store.Account(deviceId);
                account.PushToken = token.Token;
                account.PushOs = token.Os;
                account.PushLanguage = token.Language;
            }
            Console.WriteLine($"[push] token {(token.Token == null ? "removed" : "registered")} for {deviceId ?? "(no device id)"} ({token.Os}, {token.Language})");
            call.Status(200);
        }

        /// <summary>
        /// Walks each field's spray status hour by hour up to now and records a notification for every change,
        /// when the account's settings let it through: not suspended, weatherChanges (good = can spray or spray,
        /// bad = do not spray), and in the free version only the account's first field.
        /// </summary>
        private void EvaluateSprayStatus(Account account, DateTime nowUtc, string baseUrl)
        {
            var settings = CurrentSettings(account);
            string filter = settings.WeatherChanges?.ToString() ?? "ALL";
            var hour = Forecast.HourStart(nowUtc);
            int index = 0;
            foreach (var entry in FieldsOf(account.DeviceId).ToList())
            {
                bool watched = index++ == 0 || account.FieldLimit > 1 || account.PremiumUser;
                var from = entry.LastHour == null ? hour : entry.LastHour.Value.AddHours(1);
                if (from < hour.AddHours(-48)) from = hour.AddHours(-48);
                for (var h = from; h <= hour; h = h.AddHours(1))
                {
                    var status = Forecast.Status(entry.Field.Latitude, entry.Field.Longitude, h);
                    bool good = status != SprayStatus.DoNotSpray;
                    if (status != entry.LastStatus && watched && !settings.NotificationsSuspended
                        && (filter == "ALL" || filter == (good ? "GOOD_WEATHER_ONLY" : "BAD_WEATHER_ONLY")))
                    {
                        var notification = SprayNotification(entry, status, entry.LastHour == null ? nowUtc : h, baseUrl);
                        _Store.Notifications[notification.Id] = new StoredNotification { Owner = account.DeviceId, FieldId = entry.Field.Id, Notification = notification };
                    }
                    entry.LastStatus = status;
                    entry.LastHour = h;
                }
            }
        }

        private static Notification SprayNotification(FieldEntry entry, SprayStatus status, DateTime at, string baseUrl)
        {
            var f = entry.Field;
            var slot = Forecast.HourStart(at);
            int counted = Forecast.CountedStatus(f.Latitude, f.Longitude, slot);
            var weather = Forecast.Hour(f.Latitude, f.Longitude, slot);
            var samples = new[] { 0, 30, 60 }.Select(m => Forecast.At(f.Latitude, f.Longitude, slot.AddMinutes(m))).ToList();
            double wind = samples.Max(h => h.WindSpeed);
            string reason = status != SprayStatus.DoNotSpray ? $"suitable {counted} of the coming {Forecast.StatusHours} hours"
                : samples.Any(h => h.HasPrecipitation) ? "precipitation"
                : wind > Forecast.SprayMaxWind ? $"wind up to {wind:0.0} m/s"
                : $"suitable only {counted} of the coming {Forecast.StatusHours} hours";
            string state = status == SprayStatus.Spray ? "good time to spray" : status == SprayStatus.CanSpray ? "you can spray" : "do not spray";
            return new Notification
            {
                Id = Guid.NewGuid(),
                Title = $"{f.Name}: {state}",
                MessageText = $"Spray status of field {f.Name} from {slot:HH}:00 UTC: {state} ({reason}, {Forecast.Temperature(weather.Temperature, Units.Metric)} °C).",
                CreatedDate = Json.Time(at),
                NotificationType = status == SprayStatus.DoNotSpray ? 1 : 2,
                Link = $"{baseUrl}static/forecast?fieldId={f.Id}",
            };
        }

        #endregion

        #region Premium code and purchases

        /// <summary>Q deviceId, code: 200 raises the field limit, 205 when the account already has as many, 404 unknown code.</summary>
        private void UsePremiumCode(Call call)
        {
            var account = _Store.Account(call.RequiredQuery("deviceId"));
            string code = call.RequiredQuery("code").Trim();
            if (!_Store.PremiumCodes.TryGetValue(code, out int fields)) throw new HttpError(404, "Unknown code.");
            if (fields <= account.FieldLimit)
            {
                call.Status(205);
                return;
            }
            account.FieldLimit = fields;
            Console.WriteLine($"[premium] {account.DeviceId} may now hold {fields} fields (code {code})");
            call.Status(200);
        }

        /// <summary>The store can't be reached, so no purchase is ever valid: 204 (not bought).</summary>
        private void ValidatePurchase(Call call)
        {
            call.RequiredQuery("deviceId");
            call.RequiredQuery("purchaseId");
            call.JsonBody<PurchaseDto>();
            call.Status(204);
        }

        /// <summary>No purchase is ever recorded: 204.</summary>
        private void PurchasedInThePast(Call call)
        {
            call.RequiredQuery("deviceId");
            call.RequiredQuery("purchaseId");
            call.Status(204);
        }

        /// <summary>Nothing to cancel: 204.</summary>
        private void SetPurchaseAsCanceled(Call call)
        {
            call.RequiredQuery("deviceId");
            call.RequiredQuery("purchaseId");
            call.Status(204);
        }

        #endregion

        #region Helpers

        private static void RemoveWhere<T>(Dictionary<Guid, T> table, Func<T, bool> predicate)
        {
            foreach (var key in table.Where(p => predicate(p.Value)).Select(p => p.Key).ToList()) table.Remove(key);
        }

        /// <summary>An enum sent by its mapped name (any case) or number, returned as the mapped name.</summary>
        private static JToken MappedName(JToken value, string[] names, string member)
        {
            if (value != null && value.Type == JTokenType.Integer && (int)value >= 0 && (int)value < names.Length)
                return names[(int)value];
            string match = value != null && value.Type == JTokenType.String
                ? names.FirstOrDefault(n => n.Equals((string)value, StringComparison.OrdinalIgnoreCase)) : null;
            return match ?? throw new HttpError(400, $"{member} must be one of {string.Join(", ", names)}.");
        }

        #endregion
    }
}
