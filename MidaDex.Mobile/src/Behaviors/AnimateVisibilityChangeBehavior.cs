/*
 * Keeps the element's IsVisible in step with the bindable IsObjectVisible. Attaching and every
 * change of the property call ApplyVisibility, which returns early when the two already match.
 * Showing starts at opacity 0 and fades in over FadeLength; hiding happens at once, with no
 * animation.
 */
using System;
using Xamarin.Forms;

namespace MidaDex.Mobile.Behaviors
{
    /// <summary>
    /// Shows or hides the element it is attached to when <see cref="IsObjectVisible"/> changes;
    /// showing fades the element in. The behavior takes the element's binding context, so its
    /// bindings resolve against the page's view model.
    /// </summary>
    public class AnimateVisibilityChangeBehavior : Behavior<VisualElement>
    {
        /// <summary>
        /// Fade duration in milliseconds, the unit FadeTo takes.
        /// </summary>
        private const uint FadeLength = 250;

        /// <summary>
        /// Default false. A change that arrives before attaching finds no element and does nothing;
        /// the current value is applied on attach.
        /// </summary>
        public static readonly BindableProperty IsObjectVisibleProperty =
            BindableProperty.Create(nameof(IsObjectVisible), typeof(bool), typeof(AnimateVisibilityChangeBehavior), false,
                propertyChanged: (bindable, oldValue, newValue) => ((AnimateVisibilityChangeBehavior)bindable).ApplyVisibility());

        private VisualElement _AssociatedObject;

        public bool IsObjectVisible
        {
            get => (bool)GetValue(IsObjectVisibleProperty);
            set => SetValue(IsObjectVisibleProperty, value);
        }

        protected override void OnAttachedTo(VisualElement bindable)
        {
            base.OnAttachedTo(bindable);
            _AssociatedObject = bindable;
            // The element is stored before the binding context is copied. A binding on
            // IsObjectVisible that fires now can therefore already reach the element through
            // ApplyVisibility.
            BindingContext = bindable.BindingContext;
            bindable.BindingContextChanged += OnBindingContextChanged;
            ApplyVisibility();
        }

        protected override void OnDetachingFrom(VisualElement bindable)
        {
            bindable.BindingContextChanged -= OnBindingContextChanged;
            _AssociatedObject = null;
            base.OnDetachingFrom(bindable);
        }

        private void OnBindingContextChanged(object sender, EventArgs e)
        {
            BindingContext = _AssociatedObject?.BindingContext;
        }

        private void ApplyVisibility()
        {
            var element = _AssociatedObject;
            if (element == null || element.IsVisible == IsObjectVisible)
            {
                return;
            }

            // Stops a fade still running from an earlier show. A quick hide followed by a show
            // then restarts cleanly from opacity 0.
            ViewExtensions.CancelAnimations(element);
            if (IsObjectVisible)
            {
                element.Opacity = 0;
                element.IsVisible = true;
                element.FadeTo(1, FadeLength);
            }
            else
            {
                // Hiding leaves the opacity as it is; the next show resets it to 0 before fading.
                element.IsVisible = false;
            }
        }
    }
}
