using System.Collections.Generic;
using System.ComponentModel;

namespace MidaDex.Mobile.Core.ViewModels.FieldRecords
{
    /// <summary>
    /// Holds one bindable value under the name Object, so a form binds "X.Object" or
    /// "X.Object.Member" and is told when the whole value is replaced.
    /// </summary>
    public class ObservableWrapper<T> : INotifyPropertyChanged
    {
        private T _Object;

        public event PropertyChangedEventHandler PropertyChanged;

        public T Object
        {
            get => _Object;
            set
            {
                if (EqualityComparer<T>.Default.Equals(_Object, value))
                {
                    return;
                }

                _Object = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Object)));
            }
        }

        public ObservableWrapper(T value = default(T))
        {
            _Object = value;
        }
    }
}
