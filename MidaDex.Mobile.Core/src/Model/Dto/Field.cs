/*
 * Describes a located field: an optional id, latitude and longitude, a name, a type, a description
 * and an optional area, plus an IsNewField flag that is kept out of JSON. Each setter returns
 * early when the value is unchanged. Otherwise it stores the value and raises PropertyChanged with
 * cached event args, so bound views update once per real change. No setter checks ranges, such as
 * latitude bounds or a non-negative area.
 */
using System;
using System.ComponentModel;
using MidaDex.Mobile.Core.Model.Enums;
using Newtonsoft.Json;

namespace MidaDex.Mobile.Core.Model.Dto
{
    public class Field : ILocalizableEntity, INotifyPropertyChanged
    {
        private Guid? id;
        private double latitude;
        private double longitude;
        private string name;
        private FieldTypeEnum type;

        private string description;
        private double? area;

        private bool isNewField;


        public Guid? Id
        {
            get { return this.id; }
            set
            {
                if (Equals(this.id, value))
                {
                    return;
                }

                this.id = value;
                this.OnPropertyChanged( PropertyChangedEventArgsCache.Id );
            }
        }

        public double Latitude
        {
            get { return this.latitude; }
            set
            {
                // This uses == on doubles, not Equals, so NaN never matches itself: assigning NaN
                // again stores it and raises the event every time. Also +0.0 and -0.0 compare
                // equal, so flipping the sign of zero is ignored.
                if (this.latitude == value)
                {
                    return;
                }

                this.latitude = value;
                this.OnPropertyChanged( PropertyChangedEventArgsCache.Latitude );
            }
        }

        public double Longitude
        {
            get { return this.longitude; }
            set
            {
                if (this.longitude == value)
                {
                    return;
                }

                this.longitude = value;
                this.OnPropertyChanged( PropertyChangedEventArgsCache.Longitude );
            }
        }

        public string Name
        {
            get { return this.name; }
            set
            {
                // String Equals compares content using ordinal rules. A new string instance with
                // the same characters raises nothing, while a change only in letter case does
                // raise the event.
                if (Equals(this.name, value))
                {
                    return;
                }

                this.name = value;
                this.OnPropertyChanged( PropertyChangedEventArgsCache.Name );
            }
        }

        public FieldTypeEnum Type
        {
            get { return this.type; }
            set
            {
                // Equals boxes both enum values and compares them by type and underlying value.
                if (Equals(this.type, value))
                {
                    return;
                }

                this.type = value;
                this.OnPropertyChanged( PropertyChangedEventArgsCache.Type );
            }
        }

        public string Description
        {
            get { return this.description; }
            set
            {
                if (Equals(this.description, value))
                {
                    return;
                }

                this.description = value;
                this.OnPropertyChanged( PropertyChangedEventArgsCache.Description );
            }
        }

        public double? Area
        {
            get { return this.area; }
            set
            {
                // Null and a value count as different: clearing Area from 12.5 to null raises the
                // event, and assigning null again does not.
                if (Equals(this.area, value))
                {
                    return;
                }

                this.area = value;
                this.OnPropertyChanged( PropertyChangedEventArgsCache.Area );
            }
        }

        /// <summary>
        /// JsonIgnore keeps this flag out of serialized output and out of deserialization, so it
        /// exists only on the client.
        /// </summary>
        [JsonIgnore]
        public bool IsNewField
        {
            get { return this.isNewField; }
            set
            {
                if (Equals(this.isNewField, value))
                {
                    return;
                }

                this.isNewField = value;
                this.OnPropertyChanged( PropertyChangedEventArgsCache.IsNewField );
            }
        }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;


        protected void OnPropertyChanged( PropertyChangedEventArgs eventArgs )
        {
            this.PropertyChanged?.Invoke( this, eventArgs );
        }
    }
}
