/*
 * Holds a field's weather alongside the inherited field data: one current slot, a list of forecast
 * slots and a calculation date. Each property keeps a private backing field, and its setter raises
 * PropertyChanged through the base OnPropertyChanged with a cached event-args instance so that
 * bound views refresh.
 */
using System;
using System.Collections.Generic;
using MidaDex.Mobile.Core.Model.Dto;

namespace MidaDex.Mobile.Core.Model
{
    /// <summary>
    /// A field joined with its forecast: the earliest slot is the current weather, the rest the
    /// forecast that follows. Setters notify only on a real change, as Field's do.
    /// </summary>
    public class FieldWithWeather : Field
    {
        private Weather currentWeather;
        private IList<Weather> fiveDayForecast;
        private DateTime? calculationDate;

        public Weather CurrentWeather
        {
            get { return this.currentWeather; }
            set
            {
                if (Equals(this.currentWeather, value))
                {
                    return;
                }

                this.currentWeather = value;
                this.OnPropertyChanged( PropertyChangedEventArgsCache.CurrentWeather );
            }
        }

        public IList<Weather> FiveDayForecast
        {
            get { return this.fiveDayForecast; }
            set
            {
                // Changing items inside the held list does not pass through this setter and raises
                // no event; only assigning another list instance does.
                if (Equals(this.fiveDayForecast, value))
                {
                    return;
                }

                this.fiveDayForecast = value;
                this.OnPropertyChanged( PropertyChangedEventArgsCache.FiveDayForecast );
            }
        }

        public DateTime? CalculationDate
        {
            get { return this.calculationDate; }
            set
            {
                // Nullable values compare by value here, so setting null over null, or the same
                // date twice, returns without an event.
                if (Equals(this.calculationDate, value))
                {
                    return;
                }

                this.calculationDate = value;
                this.OnPropertyChanged( PropertyChangedEventArgsCache.CalculationDate );
            }
        }
    }
}
