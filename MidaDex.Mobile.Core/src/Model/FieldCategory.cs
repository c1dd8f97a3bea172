using System.ComponentModel;
using MidaDex.Mobile.Core.Model.Dto;
using MidaDex.Mobile.Core.Model.Enums;

namespace MidaDex.Mobile.Core.Model
{
    /// <summary>
    /// A field type offered for choice; IsSelected notifies so the chosen cell is marked.
    /// </summary>
    public class FieldCategory : INotifyPropertyChanged
    {
        private bool isSelected;

        public FieldTypeEnum Type { get; set; }

        public bool IsSelected
        {
            get { return this.isSelected; }
            set
            {
                if (this.isSelected == value)
                {
                    return;
                }

                this.isSelected = value;
                this.PropertyChanged?.Invoke( this, PropertyChangedEventArgsCache.IsSelected );
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
