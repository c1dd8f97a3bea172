/*
 * Wraps a list of notification ids in an object that views can bind to.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace MidaDex.Mobile.Core.Model.Dto
{
    public class NotificationIds : INotifyPropertyChanged
    {
        private List<Guid> ids;

        public List<Guid> Ids
        {
            get { return this.ids; }
            set
            {
                // Equals on a List compares references. Adding or removing ids in the current
                // list, or assigning the same list again, raises no event. Only a different list
                // instance does, even one with equal contents.
                if (Equals(this.ids, value))
                {
                    return;
                }

                this.ids = value;
                this.OnPropertyChanged( PropertyChangedEventArgsCache.Ids );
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
