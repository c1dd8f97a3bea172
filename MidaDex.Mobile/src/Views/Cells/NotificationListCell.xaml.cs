/*
 * Shows one notification in a list. When the bound notification has no link, the message body is
 * widened and wrapped in full, and the read-more label is hidden. Otherwise a tap on that label
 * runs ReadMoreCommand with the notification as its parameter.
 */
using System.Linq;
using System.Windows.Input;
using MidaDex.Mobile.Core.Model.Dto;
using MidaDex.Mobile.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MidaDex.Mobile.Views.Cells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotificationListCell : AbsoluteLayout
    {
        /// <summary>
        /// The command is bindable so the hosting page can supply it. It has no default, so a tap
        /// does nothing until it is set.
        /// </summary>
        public static readonly BindableProperty ReadMoreCommandProperty =
            BindableProperty.Create(nameof(ReadMoreCommand), typeof(ICommand), typeof(NotificationListCell));


        public ICommand ReadMoreCommand
        {
            get => (ICommand) GetValue(ReadMoreCommandProperty);
            set => SetValue(ReadMoreCommandProperty, value);
        }

        public NotificationListCell()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Contexts that are not a Notification, including null, leave the cell unchanged.
            if (!(BindingContext is Notification notification))
            {
                return;
            }

            if (string.IsNullOrEmpty(notification.Link))
            {
                ApplyFullMessageStyle();
                return;
            }

            // Clearing first keeps a single recognizer when the context changes again, so one tap
            // fires the command once.
            ReadMoreLabel.GestureRecognizers.Clear();
            var readMoreGesture = new TapGestureRecognizer { CommandParameter = notification };
            // Bound rather than copied: ReadMoreCommand may be set only after the binding context.
            readMoreGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(ReadMoreCommand), source: this));
            ReadMoreLabel.GestureRecognizers.Add(readMoreGesture);
        }

        private void ApplyFullMessageStyle()
        {
            Grid.SetRowSpan(MessageBody, 3);

            // The effect is looked up first, so a body without it is left as it is.
            var doubleLineEffect = MessageBody.Effects.FirstOrDefault(p => p is DoubleLineEffect);
            if (doubleLineEffect != null)
            {
                MessageBody.Effects.Remove(doubleLineEffect);
            }

            MessageBody.LineBreakMode = LineBreakMode.WordWrap;
            ReadMoreLabel.IsVisible = false;
        }
    }
}
