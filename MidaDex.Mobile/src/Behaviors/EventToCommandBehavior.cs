/*
 * Finds the named event by reflection when the behavior is attached, subscribes a delegate built
 * around OnEvent, and forwards each firing of the event to Command. OnDetachingFrom removes that
 * same delegate, using the event info and handler kept from the attach. EventName must be set
 * before attaching; changing it later does not move the subscription.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Windows.Input;
using Xamarin.Forms;

namespace MidaDex.Mobile.Behaviors
{
    /// <summary>
    /// Runs <see cref="Command"/> when the named event of the element fires. The parameter is the
    /// event args passed through <see cref="Converter"/> when one is set, else
    /// <see cref="CommandParameter"/>, else the event args. The behavior takes the element's
    /// binding context, so its bindings resolve against the page's view model.
    /// </summary>
    public class EventToCommandBehavior : Behavior<VisualElement>
    {
        public static readonly BindableProperty EventNameProperty =
            BindableProperty.Create(nameof(EventName), typeof(string), typeof(EventToCommandBehavior));

        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(EventToCommandBehavior));

        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(EventToCommandBehavior));

        public static readonly BindableProperty ConverterProperty =
            BindableProperty.Create(nameof(Converter), typeof(IValueConverter), typeof(EventToCommandBehavior));

        /// <summary>
        /// The element the behavior is attached to, kept so its binding context can be followed;
        /// null after detaching.
        /// </summary>
        private VisualElement _AssociatedObject;
        /// <summary>
        /// Kept from the attach so detaching unsubscribes from the same event.
        /// </summary>
        private EventInfo _EventInfo;
        /// <summary>
        /// The exact delegate instance that was added; removal only works with the same delegate.
        /// </summary>
        private Delegate _EventHandler;

        public string EventName
        {
            get => (string)GetValue(EventNameProperty);
            set => SetValue(EventNameProperty, value);
        }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        public IValueConverter Converter
        {
            get => (IValueConverter)GetValue(ConverterProperty);
            set => SetValue(ConverterProperty, value);
        }

        protected override void OnAttachedTo(VisualElement bindable)
        {
            base.OnAttachedTo(bindable);
            _AssociatedObject = bindable;
            BindingContext = bindable.BindingContext;
            bindable.BindingContextChanged += OnBindingContextChanged;

            // An unknown name fails the attach with an ArgumentException naming the element type,
            // for example "Button has no event Taped".
            _EventInfo = bindable.GetType().GetRuntimeEvent(EventName)
                         ?? throw new ArgumentException($"{bindable.GetType().Name} has no event {EventName}");
            // OnEvent takes (object, object). Through delegate parameter contravariance it can be
            // bound to any handler type whose sender and args are reference types, such as
            // EventHandler<TextChangedEventArgs>. The delegate is bound to this instance.
            _EventHandler = GetType().GetTypeInfo().GetDeclaredMethod(nameof(OnEvent))
                                     .CreateDelegate(_EventInfo.EventHandlerType, this);
            _EventInfo.AddEventHandler(bindable, _EventHandler);
        }

        protected override void OnDetachingFrom(VisualElement bindable)
        {
            _EventInfo?.RemoveEventHandler(bindable, _EventHandler);
            bindable.BindingContextChanged -= OnBindingContextChanged;
            _AssociatedObject = null;
            base.OnDetachingFrom(bindable);
        }

        private void OnBindingContextChanged(object sender, EventArgs e)
        {
            BindingContext = _AssociatedObject?.BindingContext;
        }

        /// <summary>
        /// With no Command, the event is ignored. When a Converter is set, CommandParameter is
        /// ignored even if it has a value; with neither, the raw event args reach the command.
        /// </summary>
        private void OnEvent(object sender, object eventArgs)
        {
            var command = Command;
            if (command == null)
            {
                return;
            }

            var parameter = Converter != null
                ? Converter.Convert(eventArgs, typeof(object), null, CultureInfo.CurrentUICulture)
                : CommandParameter ?? eventArgs;

            // CanExecute is asked with the same parameter, so a command that rejects that value is
            // skipped without any error.
            if (command.CanExecute(parameter))
            {
                command.Execute(parameter);
            }
        }
    }
}
