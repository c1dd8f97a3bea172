/*
 * Checks the app's value converters on sample values: spray status colour, text and description
 * from a weather slot's counted status, temperature and wind unit labels for each unit format,
 * display text for temperature and wind, and dosage unit text. Each test instance first sets up
 * the shared Forms platform and service container, which runs only once per process.
 */
using System.Globalization;
using MidaDex.Mobile.Converters;
using MidaDex.Mobile.Core.Model.Dto;
using MidaDex.Mobile.Core.Model.Enums;
using MidaDex.Mobile.Core.Model.Records;
using Xamarin.Forms;
using Xunit;

namespace MidaDex.Mobile.Tests.Forms
{
    public class ConvertersTests
    {
        public ConvertersTests()
        {
            FormsTestSupport.Initialize();
        }

        /// <summary>
        /// Target type object, no parameter and invariant culture, so number formatting does not
        /// depend on the machine's culture.
        /// </summary>
        private static object Convert(IValueConverter converter, object value) =>
            converter.Convert(value, typeof(object), null, CultureInfo.InvariantCulture);

        private static Weather WithCount(int? count) => new Weather { CountedStatus = count };

        [Fact]
        public void SprayStatusGivesColourAndDescription()
        {
            // Each colour property gets a different value, so every branch can be told apart.
            var colour = new CurrentWeatherToColorConverter
            {
                GreenColor = Color.Green, BlueColor = Color.Blue, YellowColor = Color.Yellow, GrayColor = Color.Gray
            };
            var status = new WeatherToStatusConverter();
            var description = new WeatherToDescriptionConverter();

            Assert.Equal(Color.Green, Convert(colour, WithCount(9)));
            Assert.Equal(Color.Blue, Convert(colour, WithCount(5)));
            Assert.Equal(Color.Yellow, Convert(colour, WithCount(1)));
            // ConditionNotMeet turns a count of 9, otherwise green, into yellow.
            Assert.Equal(Color.Yellow, Convert(colour, new Weather { CountedStatus = 9, ConditionNotMeet = true }));
            // A null slot gives gray.
            Assert.Equal(Color.Gray, Convert(colour, null));

            Assert.Equal("Spraying is recommended :)", Convert(status, WithCount(8)));
            Assert.Equal("You can spray in the coming hours.", Convert(status, WithCount(4)));
            Assert.Equal("You should not spray in the coming hours.", Convert(status, WithCount(3)));
            // A count of 10 gets the unknown text.
            Assert.Equal("We don't know what will happen.", Convert(status, WithCount(10)));

            Assert.Equal("   9      Spraying is recommended :)", Convert(description, WithCount(9)));
            // A null slot shows a question mark in place of the count, followed by the unknown
            // text.
            Assert.Equal("   ?      We don't know what will happen.", Convert(description, null));
        }

        [Fact]
        public void UnitFormatGivesTemperatureAndWindUnits()
        {
            var temperatureUnit = new UnitFormatToTemperatureUnitConverter();
            var windUnit = new UnitFormatToWindUnitConverter();

            Assert.Equal("°C", Convert(temperatureUnit, UnitFormat.Metric));
            Assert.Equal("°F", Convert(temperatureUnit, UnitFormat.Imperial));
            Assert.Equal("K", Convert(temperatureUnit, UnitFormat.Standard));
            Assert.Equal("N/A", Convert(temperatureUnit, UnitFormat.Undefined));

            Assert.Equal("m/s", Convert(windUnit, UnitFormat.Metric));
            Assert.Equal("mph", Convert(windUnit, UnitFormat.Imperial));
            // Standard gives m/s for wind but K for temperature.
            Assert.Equal("m/s", Convert(windUnit, UnitFormat.Standard));
            Assert.Equal("N/A", Convert(windUnit, UnitFormat.Undefined));

            // The app's unit format is metric: values are rounded and the unit follows them.
            var weather = new Weather { TemperatureMin = 11.6m, TemperatureMax = 20.2m, WindSpeed = 4m };
            // 11.6 rounds to 12 and 20.2 to 20, written min / max and then the unit. The wind
            // display converter writes m/sec, unlike the m/s of the wind unit converter.
            Assert.Equal("12 / 20 °C", Convert(new WeatherToDisplayTemperatureWithUnitConverter(), weather));
            Assert.Equal("4 m/sec", Convert(new WeatherToDisplayWindConverter(), weather));
            // A slot with no wind speed gives No data.
            Assert.Equal("No data", Convert(new WeatherToDisplayWindConverter(), new Weather()));
        }

        [Fact]
        public void DosageUnitGivesItsText()
        {
            var unit = new DosageMeasureUnitToStringConverter();
            Assert.Equal("l/ha", Convert(unit, DosageMeasureUnit.LiterPerHectare));
            Assert.Equal("kg/ha", Convert(unit, DosageMeasureUnit.KiloPerHectare));

            var record = new CropProtectionRecord { Dose = 3, DosageMeasureUnit = DosageMeasureUnit.KiloPerHectare };
            // A dose of 3 is written as the number, a space and the unit text.
            Assert.Equal("3 kg/ha", Convert(new CropProtectionToDosageWithMeasureUnitConverter(), record));
        }
    }
}
