/*
 * Holds one weather reading over a time span: temperature range, pressure, humidity, icon, clouds,
 * wind speed and direction, rain and snow volume, a counted status and a condition flag. Each
 * setter raises PropertyChanged with cached args only on a real change. The two temperature
 * setters also drop the cached DisplayTemperature and announce that it changed, so views bound to
 * it rebuild from the new range. Unlike CalculatorResult, no JsonProperty renames the times here,
 * so JSON uses the property names themselves.
 */
using System;
using System.ComponentModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace MidaDex.Mobile.Core.Model.Dto
{
    public class Weather : INotifyPropertyChanged
    {
        private decimal? temperatureMin;
        private decimal? temperatureMax;
        private decimal? pressure;
        private int? humidity;
        private string icon;
        private int? clouds;
        private decimal? windSpeed;
        private decimal? rainVolume;
        private decimal? snowVolume;
        private int? countedStatus;
        private decimal? windDirection;
        private bool? conditionNotMeet;
        private DateTime? startTime;
        private DateTime? endTime;
        /// <summary>
        /// Lazily built snapshot of the temperature range; null means it must be rebuilt on the
        /// next read of DisplayTemperature.
        /// </summary>
        private DisplayTemperature _displayTemperature;

        public decimal? TemperatureMin
        {
            get { return this.temperatureMin; }
            set
            {
                if (Equals(this.temperatureMin, value))
                {
                    return;
                }

                this.temperatureMin = value;
                // The cache must be cleared before the event is raised. A handler that reads
                // DisplayTemperature in response then gets a new object built from the updated
                // minimum, not the stale one.
                this._displayTemperature = null;
                // Both events fire after the new value is stored, so a handler of either one reads
                // the updated minimum.
                this.OnPropertyChanged( PropertyChangedEventArgsCache.DisplayTemperature );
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
                // Example: with min 5 and max 12, the cached object holds 5 and 12. Setting max to
                // 14 clears it here, and the next read builds a new object holding 5 and 14.
                this._displayTemperature = null;
                this.OnPropertyChanged( PropertyChangedEventArgsCache.DisplayTemperature );
                this.OnPropertyChanged( PropertyChangedEventArgsCache.TemperatureMax );
            }
        }

        public decimal? Pressure
        {
            get { return this.pressure; }
            set
            {
                // Only the two temperature setters clear the cache; changing pressure or any other
                // value leaves DisplayTemperature as it is.
                if (Equals(this.pressure, value))
                {
                    return;
                }

                this.pressure = value;
                this.OnPropertyChanged( PropertyChangedEventArgsCache.Pressure );
            }
        }

        public int? Humidity
        {
            get { return this.humidity; }
            set
            {
                if (Equals(this.humidity, value))
                {
                    return;
                }

                this.humidity = value;
                this.OnPropertyChanged( PropertyChangedEventArgsCache.Humidity );
            }
        }

        public string Icon
        {
            get { return this.icon; }
            set
            {
                if (Equals(this.icon, value))
                {
                    return;
                }

                this.icon = value;
                this.OnPropertyChanged( PropertyChangedEventArgsCache.Icon );
            }
        }

        public int? Clouds
        {
            get { return this.clouds; }
            set
            {
                if (Equals(this.clouds, value))
                {
                    return;
                }

                this.clouds = value;
                this.OnPropertyChanged( PropertyChangedEventArgsCache.Clouds );
            }
        }

        public decimal? WindSpeed
        {
            get { return this.windSpeed; }
            set
            {
                if (Equals(this.windSpeed, value))
                {
                    return;
                }

                this.windSpeed = value;
                this.OnPropertyChanged( PropertyChangedEventArgsCache.WindSpeed );
            }
        }

        public decimal? RainVolume
        {
            get { return this.rainVolume; }
            set
            {
                if (Equals(this.rainVolume, value))
                {
                    return;
                }

                this.rainVolume = value;
                this.OnPropertyChanged( PropertyChangedEventArgsCache.RainVolume );
            }
        }

        public decimal? SnowVolume
        {
            get { return this.snowVolume; }
            set
            {
                if (Equals(this.snowVolume, value))
                {
                    return;
                }

                this.snowVolume = value;
                this.OnPropertyChanged( PropertyChangedEventArgsCache.SnowVolume );
            }
        }

        public int? CountedStatus
        {
            get { return this.countedStatus; }
            set
            {
                if (Equals(this.countedStatus, value))
                {
                    return;
                }

                this.countedStatus = value;
                this.OnPropertyChanged( PropertyChangedEventArgsCache.CountedStatus );
            }
        }

        public decimal? WindDirection
        {
            get { return this.windDirection; }
            set
            {
                if (Equals(this.windDirection, value))
                {
                    return;
                }

                this.windDirection = value;
                this.OnPropertyChanged( PropertyChangedEventArgsCache.WindDirection );
            }
        }


        public bool? ConditionNotMeet
        {
            get { return this.conditionNotMeet; }
            set
            {
                // A nullable bool has three states (null, true and false), and moving between any
                // two of them raises the event.
                if (Equals(this.conditionNotMeet, value))
                {
                    return;
                }

                this.conditionNotMeet = value;
                this.OnPropertyChanged( PropertyChangedEventArgsCache.ConditionNotMeet );
            }
        }

        /// <summary>
        /// The converter reads and writes the time as ISO 8601 text. The equality check below
        /// compares ticks only and ignores Kind.
        /// </summary>
        [JsonConverter(typeof(IsoDateTimeConverter))]
        public DateTime? StartTime
        {
            get { return this.startTime; }
            set
            {
                if (Equals(this.startTime, value))
                {
                    return;
                }

                this.startTime = value;
                this.OnPropertyChanged( PropertyChangedEventArgsCache.StartTime );
            }
        }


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
        /// The property is read-only and marked JsonIgnore, so it is neither written to JSON nor
        /// set when JSON is read.
        /// </summary>
        [JsonIgnore]
        public DisplayTemperature DisplayTemperature
        {
            get
            {
                // The ??= pattern builds the object only when the cache is empty, so repeated
                // reads return the same instance until a temperature setter clears it. The
                // nullable decimals are passed by value into the new object, so later changes to
                // the range are not visible through an old instance. That is why the setters clear
                // the cache instead.
                return this._displayTemperature ?? ( this._displayTemperature = new DisplayTemperature
                {
                    TemperatureMin = this.temperatureMin,
                    TemperatureMax = this.temperatureMax
                } );
            }
        }

        /// <summary>
        /// Subscriber delegates sit in a compiler-generated field that this attribute excludes from
        /// serializers honoring NonSerialized.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when no one has subscribed. The delegate is read once, so a handler removed
        /// concurrently cannot cause a null reference.
        /// </summary>
        protected void OnPropertyChanged( PropertyChangedEventArgs eventArgs )
        {
            this.PropertyChanged?.Invoke( this, eventArgs );
        }
    }
}
