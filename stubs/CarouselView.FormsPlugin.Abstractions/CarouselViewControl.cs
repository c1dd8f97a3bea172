// Stand-in of CarouselView.FormsPlugin's CarouselViewControl (called members only), written from the
// caller (TutorialPage.xaml): a ContentView over Xamarin.Forms' own CarouselView and IndicatorView.
using System.Collections;
using Xamarin.Forms;

namespace CarouselView.FormsPlugin.Abstractions
{
    public enum IndicatorsShape
    {
        Circle,
        Square
    }

    public enum CarouselViewOrientation
    {
        Horizontal,
        Vertical
    }

    public class CarouselViewControl : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(
            nameof(ItemsSource), typeof(IEnumerable), typeof(CarouselViewControl), null,
            propertyChanged: (b, o, n) => ((CarouselViewControl)b)._Carousel.ItemsSource = (IEnumerable)n);

        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(
            nameof(ItemTemplate), typeof(DataTemplate), typeof(CarouselViewControl), null,
            propertyChanged: (b, o, n) => ((CarouselViewControl)b)._Carousel.ItemTemplate = (DataTemplate)n);

        public static readonly BindableProperty PositionProperty = BindableProperty.Create(
            nameof(Position), typeof(int), typeof(CarouselViewControl), 0, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((CarouselViewControl)b)._Carousel.Position = (int)n);

        public static readonly BindableProperty AnimateTransitionProperty = BindableProperty.Create(
            nameof(AnimateTransition), typeof(bool), typeof(CarouselViewControl), true,
            propertyChanged: (b, o, n) => ((CarouselViewControl)b)._Carousel.IsScrollAnimated = (bool)n);

        public static readonly BindableProperty IndicatorsShapeProperty = BindableProperty.Create(
            nameof(IndicatorsShape), typeof(IndicatorsShape), typeof(CarouselViewControl), IndicatorsShape.Circle,
            propertyChanged: (b, o, n) => ((CarouselViewControl)b)._Indicators.IndicatorsShape =
                (IndicatorsShape)n == IndicatorsShape.Square ? IndicatorShape.Square : IndicatorShape.Circle);

        public static readonly BindableProperty OrientationProperty = BindableProperty.Create(
            nameof(Orientation), typeof(CarouselViewOrientation), typeof(CarouselViewControl), CarouselViewOrientation.Horizontal,
            propertyChanged: (b, o, n) => ((CarouselViewControl)b)._Carousel.ItemsLayout = new LinearItemsLayout(
                (CarouselViewOrientation)n == CarouselViewOrientation.Vertical ? ItemsLayoutOrientation.Vertical : ItemsLayoutOrientation.Horizontal)
            {
                SnapPointsType = SnapPointsType.MandatorySingle,
                SnapPointsAlignment = SnapPointsAlignment.Center
            });

        public static readonly BindableProperty ShowIndicatorsProperty = BindableProperty.Create(
            nameof(ShowIndicators), typeof(bool), typeof(CarouselViewControl), false,
            propertyChanged: (b, o, n) => ((CarouselViewControl)b)._Indicators.IsVisible = (bool)n);

        public static readonly BindableProperty CurrentPageIndicatorTintColorProperty = BindableProperty.Create(
            nameof(CurrentPageIndicatorTintColor), typeof(Color), typeof(CarouselViewControl), Color.Default,
            propertyChanged: (b, o, n) => ((CarouselViewControl)b)._Indicators.SelectedIndicatorColor = (Color)n);

        public static readonly BindableProperty IndicatorsTintColorProperty = BindableProperty.Create(
            nameof(IndicatorsTintColor), typeof(Color), typeof(CarouselViewControl), Color.Default,
            propertyChanged: (b, o, n) => ((CarouselViewControl)b)._Indicators.IndicatorColor = (Color)n);

        private readonly Xamarin.Forms.CarouselView _Carousel;
        private readonly IndicatorView _Indicators;

        public CarouselViewControl()
        {
            _Carousel = new Xamarin.Forms.CarouselView { IsScrollAnimated = true };
            _Indicators = new IndicatorView { IsVisible = false, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.End };
            _Carousel.IndicatorView = _Indicators;
            _Carousel.PositionChanged += (sender, e) => Position = e.CurrentPosition;

            var grid = new Grid();
            grid.Children.Add(_Carousel);
            grid.Children.Add(_Indicators);
            Content = grid;
        }

        /// <summary>The inner Forms carousel (for a host that shows or swipes it).</summary>
        public Xamarin.Forms.CarouselView Carousel => _Carousel;

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public DataTemplate ItemTemplate
        {
            get => (DataTemplate)GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }

        public int Position
        {
            get => (int)GetValue(PositionProperty);
            set => SetValue(PositionProperty, value);
        }

        public bool AnimateTransition
        {
            get => (bool)GetValue(AnimateTransitionProperty);
            set => SetValue(AnimateTransitionProperty, value);
        }

        public IndicatorsShape IndicatorsShape
        {
            get => (IndicatorsShape)GetValue(IndicatorsShapeProperty);
            set => SetValue(IndicatorsShapeProperty, value);
        }

        public CarouselViewOrientation Orientation
        {
            get => (CarouselViewOrientation)GetValue(OrientationProperty);
            set => SetValue(OrientationProperty, value);
        }

        public bool ShowIndicators
        {
            get => (bool)GetValue(ShowIndicatorsProperty);
            set => SetValue(ShowIndicatorsProperty, value);
        }

        public Color CurrentPageIndicatorTintColor
        {
            get => (Color)GetValue(CurrentPageIndicatorTintColorProperty);
            set => SetValue(CurrentPageIndicatorTintColorProperty, value);
        }

        public Color IndicatorsTintColor
        {
            get => (Color)GetValue(IndicatorsTintColorProperty);
            set => SetValue(IndicatorsTintColorProperty, value);
        }
    }
}
