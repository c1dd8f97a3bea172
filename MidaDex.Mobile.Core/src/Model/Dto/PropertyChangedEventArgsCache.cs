/*
 * Holds one PropertyChangedEventArgs per property name, built once when the class is first used
 * and then passed on every raise. Setters such as FieldCategory.IsSelected hand the matching field
 * to PropertyChanged instead of creating new args each time. Since each field's name comes from
 * nameof of the field itself, a field's PropertyName is exactly its own identifier.
 */
using System.ComponentModel;

namespace MidaDex.Mobile.Core.Model.Dto
{
    /// <summary>
    /// One shared event-args instance per property name, so setters raise PropertyChanged without
    /// allocating.
    /// </summary>
    public static class PropertyChangedEventArgsCache
    {
        /// <summary>
        /// The field name and the raised name must match the property being notified, so a new
        /// entry is written as another line of this form with nameof of the new field.
        /// </summary>
        public static readonly PropertyChangedEventArgs Area = new PropertyChangedEventArgs(nameof(Area));
        public static readonly PropertyChangedEventArgs CalculationDate = new PropertyChangedEventArgs(nameof(CalculationDate));
        public static readonly PropertyChangedEventArgs Clouds = new PropertyChangedEventArgs(nameof(Clouds));
        public static readonly PropertyChangedEventArgs ConditionNotMeet = new PropertyChangedEventArgs(nameof(ConditionNotMeet));
        public static readonly PropertyChangedEventArgs CountedStatus = new PropertyChangedEventArgs(nameof(CountedStatus));
        public static readonly PropertyChangedEventArgs CreateTime = new PropertyChangedEventArgs(nameof(CreateTime));
        public static readonly PropertyChangedEventArgs CurrentWeather = new PropertyChangedEventArgs(nameof(CurrentWeather));
        public static readonly PropertyChangedEventArgs Description = new PropertyChangedEventArgs(nameof(Description));
        /// <summary>
        /// nameof takes only the identifier, so this yields "DisplayTemperature" even though a
        /// class of the same name lives in this namespace.
        /// </summary>
        public static readonly PropertyChangedEventArgs DisplayTemperature = new PropertyChangedEventArgs(nameof(DisplayTemperature));
        public static readonly PropertyChangedEventArgs EndTime = new PropertyChangedEventArgs(nameof(EndTime));
        public static readonly PropertyChangedEventArgs FiveDayForecast = new PropertyChangedEventArgs(nameof(FiveDayForecast));
        public static readonly PropertyChangedEventArgs Humidity = new PropertyChangedEventArgs(nameof(Humidity));
        public static readonly PropertyChangedEventArgs HumidityMax = new PropertyChangedEventArgs(nameof(HumidityMax));
        public static readonly PropertyChangedEventArgs HumidityMin = new PropertyChangedEventArgs(nameof(HumidityMin));
        public static readonly PropertyChangedEventArgs Icon = new PropertyChangedEventArgs(nameof(Icon));
        public static readonly PropertyChangedEventArgs Id = new PropertyChangedEventArgs(nameof(Id));
        public static readonly PropertyChangedEventArgs Ids = new PropertyChangedEventArgs(nameof(Ids));
        public static readonly PropertyChangedEventArgs IsNewField = new PropertyChangedEventArgs(nameof(IsNewField));
        /// <summary>
        /// FieldCategory raises this instance from its IsSelected setter; its PropertyName is
        /// "IsSelected", the name bindings listen for.
        /// </summary>
        public static readonly PropertyChangedEventArgs IsSelected = new PropertyChangedEventArgs(nameof(IsSelected));
        public static readonly PropertyChangedEventArgs Latitude = new PropertyChangedEventArgs(nameof(Latitude));
        public static readonly PropertyChangedEventArgs Link = new PropertyChangedEventArgs(nameof(Link));
        public static readonly PropertyChangedEventArgs Longitude = new PropertyChangedEventArgs(nameof(Longitude));
        public static readonly PropertyChangedEventArgs Message = new PropertyChangedEventArgs(nameof(Message));
        public static readonly PropertyChangedEventArgs Name = new PropertyChangedEventArgs(nameof(Name));
        /// <summary>
        /// The same instance is shared by every class that raises a property of this name, so any
        /// model with a Pressure property can use it.
        /// </summary>
        public static readonly PropertyChangedEventArgs Pressure = new PropertyChangedEventArgs(nameof(Pressure));
        public static readonly PropertyChangedEventArgs RainVolume = new PropertyChangedEventArgs(nameof(RainVolume));
        public static readonly PropertyChangedEventArgs SnowVolume = new PropertyChangedEventArgs(nameof(SnowVolume));
        public static readonly PropertyChangedEventArgs StartTime = new PropertyChangedEventArgs(nameof(StartTime));
        public static readonly PropertyChangedEventArgs TemperatureMax = new PropertyChangedEventArgs(nameof(TemperatureMax));
        public static readonly PropertyChangedEventArgs TemperatureMin = new PropertyChangedEventArgs(nameof(TemperatureMin));
        public static readonly PropertyChangedEventArgs Title = new PropertyChangedEventArgs(nameof(Title));
        /// <summary>
        /// nameof(Type) gives the string "Type" here, whether the name binds to this field or to
        /// System.Type.
        /// </summary>
        public static readonly PropertyChangedEventArgs Type = new PropertyChangedEventArgs(nameof(Type));
        public static readonly PropertyChangedEventArgs WindDirection = new PropertyChangedEventArgs(nameof(WindDirection));
        public static readonly PropertyChangedEventArgs WindSpeed = new PropertyChangedEventArgs(nameof(WindSpeed));
        public static readonly PropertyChangedEventArgs WindSpeedMax = new PropertyChangedEventArgs(nameof(WindSpeedMax));
        /// <summary>
        /// PropertyName is read-only on PropertyChangedEventArgs, so sharing one instance across
        /// all senders and handlers cannot let one raise alter another.
        /// </summary>
        public static readonly PropertyChangedEventArgs WindSpeedMin = new PropertyChangedEventArgs(nameof(WindSpeedMin));
    }
}
