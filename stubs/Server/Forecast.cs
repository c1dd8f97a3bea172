// Stand-in of the app's backend (stubs/Server): the weather. The real backend's weather source can't be had,
// so this computes a deterministic forecast from a field's latitude, longitude and the time. The weather
// answers, the spray status, the calculator and the spray-status notifications all come from it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace MidaDex.Server
{
    /// <summary>Weather of one hour at one place, in metric units (°C, m/s, hPa, mm).</summary>
    public sealed class HourWeather
    {
        public double Temperature;
        public double Humidity;
        public double Clouds;
        public double WindSpeed;
        public double WindDirection;
        public double Pressure;
        public double Rain;
        public double Snow;
        public double SunElevation;

        public bool HasPrecipitation => Rain > 0 || Snow > 0;
    }

    /// <summary>Units the client asks for (the app's UnitFormat names).</summary>
    public enum Units { Standard = 1, Metric = 2, Imperial = 3 }

    /// <summary>The field's spray status as the app shows it from countedStatus / conditionNotMeet.</summary>
    public enum SprayStatus { Undefined, DoNotSpray, CanSpray, Spray }

    public static class Forecast
    {
        /// <summary>Hours in one forecast answer: the hour that holds now and the 23 after it.</summary>
        public const int Slots = 24;
        /// <summary>Hours looked at from a slot's start for countedStatus.</summary>
        public const int StatusHours = 9;
        /// <summary>Longest calculator period (the app's "only for 72 h").</summary>
        public const int MaxCalculatorHours = 72;
        /// <summary>Spraying limits of one hour (metric): no precipitation, wind, temperature, humidity.</summary>
        public const double SprayMaxWind = 4.0, SprayMinTemperature = 5.0, SprayMaxTemperature = 25.0, SprayMinHumidity = 40.0;

        public static DateTime HourStart(DateTime utc) => new DateTime(utc.Year, utc.Month, utc.Day, utc.Hour, 0, 0, DateTimeKind.Utc);

        /// <summary>The weather at one place and instant: smooth functions of latitude, season, hour of day and a
        /// slow "weather system" noise whose phases are seeded from the place.</summary>
        public static HourWeather At(double latitude, double longitude, DateTime utc)
        {
            var p = Phases(latitude, longitude);
            double t = (utc - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalHours;
            double w(double period, int i) => Math.Sin(2 * Math.PI * t / period + p[i]);

            double dayOfYear = utc.DayOfYear - 1 + utc.TimeOfDay.TotalHours / 24;
            double solarHour = ((utc.TimeOfDay.TotalHours + longitude / 15) % 24 + 24) % 24;
            double absLat = Math.Abs(latitude);
            double season = -Math.Cos(2 * Math.PI * (dayOfYear - 15) / 365.25) * Math.Sign(latitude);
            double diurnal = Math.Cos(2 * Math.PI * (solarHour - 15) / 24);

            var h = new HourWeather();
            h.Clouds = Clamp(50 + 55 * (0.55 * w(67, 2) + 0.45 * w(29, 3)), 0, 100);
            h.Temperature = 29 - 0.4 * absLat + 0.2 * absLat * season + 5 * (1 - 0.4 * h.Clouds / 100) * diurnal
                            + 4 * (0.6 * w(101, 0) + 0.4 * w(43, 1));
            double precipitation = h.Clouds > 85 ? (h.Clouds - 85) * 0.12 : 0;
            if (h.Temperature <= 0.5) h.Snow = precipitation; else h.Rain = precipitation;
            h.Humidity = Clamp(45 + 0.45 * h.Clouds - 12 * diurnal + (precipitation > 0 ? 10 : 0), 10, 100);
            h.WindSpeed = Math.Max(0, 3.2 + 2.6 * w(53, 4) + 1.3 * w(13, 5) + 0.8 * diurnal);
            h.WindDirection = ((p[6] * 180 / Math.PI + 70 * w(71, 0)) % 360 + 360) % 360;
            h.Pressure = 1013 + 10 * Math.Sin(2 * Math.PI * t / 89 + p[2] + Math.PI) - 0.1 * (h.Clouds - 50);

            double declination = -23.44 * Math.Cos(2 * Math.PI * (dayOfYear + 10) / 365.25) * Math.PI / 180;
            double hourAngle = 15 * (solarHour - 12) * Math.PI / 180, lat = latitude * Math.PI / 180;
            h.SunElevation = Math.Asin(Math.Sin(lat) * Math.Sin(declination) + Math.Cos(lat) * Math.Cos(declination) * Math.Cos(hourAngle)) * 180 / Math.PI;
            return h;
        }

        /// <summary>The weather of the hour starting at hourStart (taken at its middle).</summary>
        public static HourWeather Hour(double latitude, double longitude, DateTime hourStart) => At(latitude, longitude, hourStart.AddMinutes(30));

        public static bool IsSprayable(HourWeather h) =>
            !h.HasPrecipitation && h.WindSpeed <= SprayMaxWind && h.Temperature >= SprayMinTemperature
            && h.Temperature <= SprayMaxTemperature && h.Humidity >= SprayMinHumidity;

        /// <summary>Number of sprayable hours among the 9 hours from slotStart (0–9).</summary>
        public static int CountedStatus(double latitude, double longitude, DateTime slotStart) =>
            Enumerable.Range(0, StatusHours).Count(i => IsSprayable(Hour(latitude, longitude, slotStart.AddHours(i))));

        /// <summary>The slot itself has precipitation or wind above the limit at its start, middle or end.</summary>
        public static bool ConditionNotMeet(double latitude, double longitude, DateTime slotStart) =>
            new[] { 0, 30, 60 }.Select(m => At(latitude, longitude, slotStart.AddMinutes(m)))
                .Any(h => h.HasPrecipitation || h.WindSpeed > SprayMaxWind);

        /// <summary>The status the app derives from a slot: conditionNotMeet or 0–3 do not spray, 4–7 can spray, 8–9 spray.</summary>
        public static SprayStatus Status(double latitude, double longitude, DateTime slotStart)
        {
            if (ConditionNotMeet(latitude, longitude, slotStart)) return SprayStatus.DoNotSpray;
            int counted = CountedStatus(latitude, longitude, slotStart);
            return counted >= 8 ? SprayStatus.Spray : counted >= 4 ? SprayStatus.CanSpray : SprayStatus.DoNotSpray;
        }

        /// <summary>The WeatherForField answer: hourly slots starting at the one that holds now.</summary>
        public static Dictionary<string, object> ForField(Guid fieldId, double latitude, double longitude, DateTime nowUtc, Units units)
        {
            var first = HourStart(nowUtc);
            var slots = new List<Dictionary<string, object>>();
            for (int i = 0; i < Slots; i++)
            {
                var start = first.AddHours(i);
                var samples = new[] { 0, 30, 60 }.Select(m => At(latitude, longitude, start.AddMinutes(m))).ToList();
                var mid = samples[1];
                slots.Add(new Dictionary<string, object>
                {
                    ["startTime"] = Json.Time(start),
                    ["endTime"] = Json.Time(start.AddHours(1)),
                    ["temperatureMin"] = Temperature(samples.Min(s => s.Temperature), units),
                    ["temperatureMax"] = Temperature(samples.Max(s => s.Temperature), units),
                    ["pressure"] = Math.Round((decimal)mid.Pressure, 0),
                    ["humidity"] = (int)Math.Round(mid.Humidity),
                    ["clouds"] = (int)Math.Round(mid.Clouds),
                    ["windSpeed"] = Wind(mid.WindSpeed, units),
                    ["windDirection"] = Math.Round((decimal)mid.WindDirection, 0),
                    ["rainVolume"] = Math.Round((decimal)mid.Rain, 2),
                    ["snowVolume"] = Math.Round((decimal)mid.Snow, 2),
                    ["icon"] = Icon(mid),
                    ["countedStatus"] = CountedStatus(latitude, longitude, start),
                    ["conditionNotMeet"] = ConditionNotMeet(latitude, longitude, start),
                });
            }
            return new Dictionary<string, object>
            {
                ["fieldId"] = fieldId,
                ["calculationDate"] = Json.Time(new DateTime(nowUtc.Year, nowUtc.Month, nowUtc.Day, nowUtc.Hour, nowUtc.Minute, 0, DateTimeKind.Utc)),
                ["forecast"] = slots,
            };
        }

        /// <summary>Calculator: maximal runs of hours within the period (from the hour that holds now, at most 72 h)
        /// where every given limit holds; limits are in the asked units.</summary>
        public static List<Dictionary<string, object>> Calculate(double latitude, double longitude, DateTime nowUtc, int periodHours,
            double? maxWind, double? temperatureMin, double? temperatureMax, double? humidityMin, double? humidityMax, Units units)
        {
            var results = new List<Dictionary<string, object>>();
            var first = HourStart(nowUtc);
            var run = new List<HourWeather>();
            DateTime runStart = first;
            int hours = Math.Min(Math.Max(periodHours, 0), MaxCalculatorHours);
            for (int i = 0; i <= hours; i++)
            {
                var start = first.AddHours(i);
                var h = i < hours ? Hour(latitude, longitude, start) : null;
                bool holds = h != null
                    && (maxWind == null || (double)Wind(h.WindSpeed, units) <= maxWind)
                    && (temperatureMin == null || (double)Temperature(h.Temperature, units) >= temperatureMin)
                    && (temperatureMax == null || (double)Temperature(h.Temperature, units) <= temperatureMax)
                    && (humidityMin == null || Math.Round(h.Humidity) >= humidityMin)
                    && (humidityMax == null || Math.Round(h.Humidity) <= humidityMax);
                if (holds)
                {
                    if (run.Count == 0) runStart = start;
                    run.Add(h);
                    continue;
                }
                if (run.Count == 0) continue;
                results.Add(new Dictionary<string, object>
                {
                    ["startDate"] = Json.Time(runStart),
                    ["endDate"] = Json.Time(runStart.AddHours(run.Count)),
                    ["temperatureMin"] = Temperature(run.Min(r => r.Temperature), units),
                    ["temperatureMax"] = Temperature(run.Max(r => r.Temperature), units),
                    ["humidityMin"] = (int)Math.Round(run.Min(r => r.Humidity)),
                    ["humidityMax"] = (int)Math.Round(run.Max(r => r.Humidity)),
                    ["windSpeedMin"] = Wind(run.Min(r => r.WindSpeed), units),
                    ["windSpeedMax"] = Wind(run.Max(r => r.WindSpeed), units),
                });
                run.Clear();
            }
            return results;
        }

        public static decimal Temperature(double celsius, Units units) =>
            Math.Round((decimal)(units == Units.Imperial ? celsius * 9 / 5 + 32 : units == Units.Standard ? celsius + 273.15 : celsius), 1);

        public static decimal Wind(double metersPerSecond, Units units) =>
            Math.Round((decimal)(units == Units.Imperial ? metersPerSecond * 2.23694 : metersPerSecond), 1);

        /// <summary>Icon codes the app knows: 01–04 clouds, 09/10 rain, 11 storm, 13 snow, 50 mist; d/n by the sun.</summary>
        public static string Icon(HourWeather h)
        {
            string code = h.Snow > 0 ? "13"
                : h.Rain > 1.2 && h.Temperature > 20 ? "11"
                : h.Rain > 0.8 ? "09"
                : h.Rain > 0 ? "10"
                : h.Humidity >= 97 ? "50"
                : h.Clouds < 11 ? "01" : h.Clouds < 25 ? "02" : h.Clouds < 50 ? "03" : "04";
            return code + (h.SunElevation > -0.833 ? "d" : "n");
        }

        private static double Clamp(double value, double min, double max) => Math.Max(min, Math.Min(max, value));

        /// <summary>Seven phases in [0, 2π) from the place rounded to 0.01°, mixed with splitmix64.</summary>
        private static double[] Phases(double latitude, double longitude)
        {
            ulong x = (ulong)(long)Math.Round(latitude * 100) * 0x9E3779B97F4A7C15UL ^ (ulong)(long)Math.Round(longitude * 100);
            var phases = new double[7];
            for (int i = 0; i < phases.Length; i++)
            {
                x += 0x9E3779B97F4A7C15UL;
                ulong z = x;
                z = (z ^ (z >> 30)) * 0xBF58476D1CE4E5B9UL;
                z = (z ^ (z >> 27)) * 0x94D049BB133111EBUL;
                z ^= z >> 31;
                phases[i] = (z >> 11) / (double)(1UL << 53) * 2 * Math.PI;
            }
            return phases;
        }
    }
}
