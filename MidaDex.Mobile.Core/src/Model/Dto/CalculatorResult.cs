/*
 * Holds minimum and maximum values for temperature, humidity and wind speed, together with a start
 * and end time, as an object that views can bind to and that can be read from or written to JSON.
 * Every setter follows one pattern. It compares the new value with the stored one and returns
 * early if they are equal. Otherwise it stores the value and raises PropertyChanged with a
 * pre-built event-args object from PropertyChangedEventArgsCache. Nothing here checks that a
 * minimum is below its maximum or that the start comes before the end.
 */
using System;
using System.ComponentModel;
using MidaDex.Mobile.Core.Model.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace MidaDex.Mobile.Core.Model.Dto
{
    public class CalculatorResult : INotifyPropertyChanged
    {
        /// <summary>
        /// Null means a value is absent. Assigning null over null raises no event, because static
        /// Equals treats two nulls as equal.
        /// </summary>
        private decimal? temperatureMin;
        private decimal? temperatureMax;
        private int? humidityMin;
        private int? humidityMax;
        private decimal? windSpeedMin;
        private decimal? windSpeedMax;
        private DateTime? startTime;
        private DateTime? endTime;

        public decimal? TemperatureMin
        {
            get { return this.temperatureMin; }
            set
            {
                // Static Equals compares boxed decimals by value. Replacing 1.0 with 1.00
                // therefore counts as no change: no event fires and the stored value keeps its
                // scale of 1.0.
                if (Equals(this.temperatureMin, value))
                {
                    return;
                }

                this.temperatureMin = value;
                this.OnPropertyChanged( PropertyChangedEventArgsCache.TemperatureMin );
            }
        }

        public decimal? TemperatureMax
        {
            get { return this.temperatureMax; }
            set
            {
                if (Equals(this.temperatureMax, value))
                {
                    return;
                }

                this.temperatureMax = value;
                this.OnPropertyChanged( PropertyChangedEventArgsCache.TemperatureMax );
            }
        }


        public int? HumidityMin
        {
            get { return this.humidityMin; }
            set
            {
                if (Equals(this.humidityMin, value))
                {
                    return;
                }

                this.humidityMin = value;
                this.OnPropertyChanged( PropertyChangedEventArgsCache.HumidityMin );
            }
        }

        public int? HumidityMax
        {
            get { return this.humidityMax; }
            set
            {
                if (Equals(this.humidityMax, value))
                {
                    return;
                }

                this.humidityMax = value;
                this.OnPropertyChanged( PropertyChangedEventArgsCache.HumidityMax );
            }
        }


        public decimal? WindSpeedMin
        {
            get { return this.windSpeedMin; }
            set
            {
                if (Equals(this.windSpeedMin, value))
                {
                    return;
                }

                this.windSpeedMin = value;
                this.OnPropertyChanged( PropertyChangedEventArgsCache.WindSpeedMin );
            }
        }

        public decimal? WindSpeedMax
        {
            get { return this.windSpeedMax; }
            set
            {
                if (Equals(this.windSpeedMax, value))
                {
                    return;
                }

                this.windSpeedMax = value;
                this.OnPropertyChanged( PropertyChangedEventArgsCache.WindSpeedMax );
            }
        }

        /// <summary>
        /// Maps the JSON name startDate to this property, and endDate to EndTime below. The
        /// converter reads and writes the value as an ISO 8601 date-time string.
        /// </summary>
        [JsonProperty("startDate")]
        [JsonConverter(typeof(IsoDateTimeConverter))]
        public DateTime? StartTime
        {
            get { return this.startTime; }
            set
            {
                // DateTime equality compares ticks only. A value with the same ticks but a
                // different Kind is treated as unchanged and is not stored.
                if (Equals(this.startTime, value))
                {
                    return;
                }

                this.startTime = value;
                this.OnPropertyChanged( PropertyChangedEventArgsCache.StartTime );
            }
        }

        [JsonProperty("endDate")]
        [JsonConverter(typeof(IsoDateTimeConverter))]
        public DateTime? EndTime
        {
            get { return this.endTime; }
            set
            {
                if (Equals(this.endTime, value))
                {
                    return;
                }

                this.endTime = value;
                this.OnPropertyChanged( PropertyChangedEventArgsCache.EndTime );
            }
        }

        /// <summary>
        /// The attribute targets the compiler-generated delegate field behind the event, so
        /// serializers that honor NonSerialized leave the subscribers out.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The null-conditional call does nothing when no handler is attached. It reads the
        /// delegate once, so a handler removed on another thread between the check and the call
        /// cannot cause a null reference.
        /// </summary>
        protected void OnPropertyChanged( PropertyChangedEventArgs eventArgs )
        {
            this.PropertyChanged?.Invoke( this, eventArgs );
        }
    }
}
