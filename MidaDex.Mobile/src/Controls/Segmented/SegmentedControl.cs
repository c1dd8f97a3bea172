using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace MidaDex.Mobile.Controls.Segmented
{
    /// <summary>
    /// A row of segments built from <see cref="ItemsSource"/> (key and text); the key of the
    /// chosen segment is <see cref="SelectedKey"/>. The platform renderer draws the segments from
    /// <see cref="Children"/>.
    /// </summary>
    public class SegmentedControl : View
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable<KeyValuePair<object, string>>), typeof(SegmentedControl),
                propertyChanged: (bindable, oldValue, newValue) => ((SegmentedControl)bindable).BuildChildren());

        public static readonly BindableProperty SelectedKeyProperty =
            BindableProperty.Create(nameof(SelectedKey), typeof(object), typeof(SegmentedControl), defaultBindingMode: BindingMode.TwoWay);

        public IEnumerable<KeyValuePair<object, string>> ItemsSource
        {
            get => (IEnumerable<KeyValuePair<object, string>>)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public object SelectedKey
        {
            get => GetValue(SelectedKeyProperty);
            set => SetValue(SelectedKeyProperty, value);
        }

        /// <summary>
        /// One segment per item of <see cref="ItemsSource"/>, in the same order.
        /// </summary>
        public IList<SegmentedControlOption> Children { get; private set; } = new List<SegmentedControlOption>();

        /// <summary>
        /// Position of <see cref="SelectedKey"/> in <see cref="ItemsSource"/>, or -1.
        /// </summary>
        public int GetIndexOfSelectedKey()
        {
            var keys = ItemsSource?.Select(item => item.Key).ToList();
            return keys == null ? -1 : keys.FindIndex(key => Equals(key, SelectedKey));
        }

        private void BuildChildren()
        {
            Children = ItemsSource?.Select(item => new SegmentedControlOption { Text = item.Value }).ToList()
                       ?? new List<SegmentedControlOption>();
            OnPropertyChanged(nameof(Children));
        }
    }

    /// <summary>
    /// One segment's text.
    /// </summary>
    public class SegmentedControlOption
    {
        public string Text { get; set; }
    }
}
