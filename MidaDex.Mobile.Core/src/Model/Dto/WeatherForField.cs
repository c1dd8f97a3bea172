/*
 * Bindable model with an id read from the JSON key fieldId, a list of Weather items and a
 * calculation date read through an ISO date converter; each setter stores the value and raises
 * PropertyChanged only when it differs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;


namespace MidaDex.Mobile.Core.Model.Dto
{
    public class WeatherForField : INotifyPropertyChanged
    {
        private Guid? id;

        [JsonProperty("fieldId")]
        public Guid? Id
        {
            get { return id; }
            set
            {
                // Nullable Guid values compare by value, so setting the same id raises no event.
                if (Equals(id, value)) return;
                id = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Id)));
            }
        }

        private IList<Weather> forecast;

        public IList<Weather> Forecast
        {
            get { return forecast; }
            set
            {
                // A List<T> compares by reference here, so a new list with equal items still
                // raises a change, while editing the current list in place raises none.
                if (Equals(forecast, value)) return;
                forecast = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Forecast)));
            }
        }

        private DateTime? calculationDate;

        [JsonConverter(typeof(IsoDateTimeConverter))]
        public DateTime? CalculationDate
        {
            get { return calculationDate; }
            set
            {
                if (Equals(calculationDate, value)) return;
                calculationDate = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(CalculationDate)));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            // With no subscribers the null-conditional call does nothing.
            PropertyChanged?.Invoke(this, eventArgs);
        }
    }
}
