/*
 * Keeps a set of map pins in step with a bound entity collection and a bound selection. Setting
 * ItemSource, or any change raised by an observable ItemSource, rebuilds every pin from scratch.
 * The rebuild picks each pin's image from the entity's spray status, drops a selection whose
 * entity is gone, and then raises EntityPinsCollectionChanged so the renderer can redraw. The
 * renderer reports opened and closed pin details through the show and hide methods, which set or
 * clear SelectedItem. SelectedItem in turn drives the read-only AreEntityDetailsVisible. Setting
 * MapPosition re-centres the map.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using MidaDex.Mobile.Core.Model;
using MidaDex.Mobile.Core.Model.Dto;
using MidaDex.Mobile.Core.Model.Enums;
using MidaDex.Mobile.Core.Services.Abstractions;
using MidaDex.Mobile.Core.Utils;
using MvvmCross;
using Xamarin.Forms;
using Xamarin.Forms.Maps;

namespace MidaDex.Mobile.Controls.ExtMap
{
    /// <summary>
    /// Map of entities: one <see cref="EntityPin"/> per item of <see cref="ItemSource"/>, coloured by
    /// the item's spray status, centred on <see cref="MapPosition"/>. The platform renderer draws
    /// <see cref="EntityPins"/>, reports map taps through <see cref="TapHandler"/> and a pin's
    /// opened or closed details through <see cref="ShowEntityPinDetails"/> and
    /// <see cref="HideEntityPinDetails"/>.
    /// </summary>
    public class ExtMap : Map
    {
        #region bindable properties
        /// <summary>
        /// A null position leaves the map where it is, because MoveTo ignores it.
        /// </summary>
        public static readonly BindableProperty MapPositionProperty =
            BindableProperty.Create(nameof(MapPosition), typeof(GeoPosition), typeof(ExtMap),
                propertyChanged: (bindable, oldValue, newValue) => ((ExtMap)bindable).MoveTo((GeoPosition)newValue));

        /// <summary>
        /// The old and new values are both passed so the handler can move the collection-change
        /// subscription from the old collection to the new one.
        /// </summary>
        public static readonly BindableProperty ItemSourceProperty =
            BindableProperty.Create(nameof(ItemSource), typeof(IEnumerable<ILocalizableEntity>), typeof(ExtMap),
                propertyChanged: (bindable, oldValue, newValue) => ((ExtMap)bindable).ItemSourceChanged(oldValue, newValue));

        /// <summary>
        /// Two-way so that a pin opened on the map flows back to the binding source. This handler
        /// is the only place AreEntityDetailsVisible is set, so it stays equal to SelectedItem !=
        /// null.
        /// </summary>
        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create(nameof(SelectedItem), typeof(ILocalizableEntity), typeof(ExtMap), defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) => ((ExtMap)bindable).AreEntityDetailsVisible = newValue != null);

        /// <summary>
        /// Only this class can write the value, through the private setter; bindings read it
        /// through AreEntityDetailsVisibleProperty.
        /// </summary>
        private static readonly BindablePropertyKey AreEntityDetailsVisiblePropertyKey =
            BindableProperty.CreateReadOnly(nameof(AreEntityDetailsVisible), typeof(bool), typeof(ExtMap), false);

        public static readonly BindableProperty AreEntityDetailsVisibleProperty = AreEntityDetailsVisiblePropertyKey.BindableProperty;
        #endregion

        #region fields
        /// <summary>
        /// The region around MapPosition is built with this value as its radius, so it reaches
        /// about 1 km from the centre in each direction.
        /// </summary>
        private const double VisibleRadiusKilometers = 1;
        /// <summary>
        /// Each rebuild replaces this list rather than changing it, so a reader holding an earlier
        /// EntityPins reference keeps the old pins.
        /// </summary>
        private IList<EntityPin> _EntityPins = new List<EntityPin>();
        /// <summary>
        /// Resolved on the first pin image lookup, not in a constructor.
        /// </summary>
        private ISprayStatusHelperService _SprayStatusHelperService;
        #endregion

        public event EventHandler<MapTapEventArgs> Tapped;

        /// <summary>
        /// Raised after <see cref="EntityPins"/> was rebuilt.
        /// </summary>
        public event Action EntityPinsCollectionChanged;

        #region properties
        public GeoPosition MapPosition
        {
            get => (GeoPosition)GetValue(MapPositionProperty);
            set => SetValue(MapPositionProperty, value);
        }

        public IEnumerable<ILocalizableEntity> ItemSource
        {
            get => (IEnumerable<ILocalizableEntity>)GetValue(ItemSourceProperty);
            set => SetValue(ItemSourceProperty, value);
        }

        public ILocalizableEntity SelectedItem
        {
            get => (ILocalizableEntity)GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        public bool AreEntityDetailsVisible
        {
            get => (bool)GetValue(AreEntityDetailsVisibleProperty);
            private set => SetValue(AreEntityDetailsVisiblePropertyKey, value);
        }

        /// <summary>
        /// These paths are read only while pins are rebuilt. Changing one later does not touch
        /// existing pins until the next rebuild.
        /// </summary>
        public string SprayPinImagePath { get; set; }
        public string CanSprayPinImagePath { get; set; }
        public string DontSprayPinImagePath { get; set; }
        public string UnknownSprayStatusImagePath { get; set; }

        public IEnumerable<EntityPin> EntityPins => _EntityPins;
        #endregion

        #region public
        /// <summary>
        /// Called by the renderer with the tapped point of the map.
        /// </summary>
        public void TapHandler(Position position)
        {
            Tapped?.Invoke(this, new MapTapEventArgs
            {
                Position = new GeoPosition { Latitude = position.Latitude, Longitude = position.Longitude }
            });
        }

        public void ShowEntityPinDetails(ILocalizableEntity entity)
        {
            // Setting a non-null entity also turns AreEntityDetailsVisible on, through the
            // SelectedItem change handler.
            SelectedItem = entity;
        }

        public void HideEntityPinDetails(ILocalizableEntity entity)
        {
            // Clears only when the closed pin is still the selected one. Otherwise, closing an
            // earlier pin after another was opened would hide the newer pin's details.
            if (Equals(SelectedItem, entity))
            {
                SelectedItem = null;
            }
        }
        #endregion

        #region helper
        private void MoveTo(GeoPosition position)
        {
            // Without this check, a null position would be dereferenced when building the region
            // centre.
            if (position != null)
            {
                MoveToRegion(MapSpan.FromCenterAndRadius(new Position(position.Latitude, position.Longitude),
                    Distance.FromKilometers(VisibleRadiusKilometers)));
            }
        }

        private void ItemSourceChanged(object oldValue, object newValue)
        {
            // Without unsubscribing, a collection that is no longer shown would keep rebuilding
            // the pins.
            if (oldValue is INotifyCollectionChanged oldCollection)
            {
                oldCollection.CollectionChanged -= ItemSourceCollectionChanged;
            }

            if (newValue is INotifyCollectionChanged newCollection)
            {
                newCollection.CollectionChanged += ItemSourceCollectionChanged;
            }

            // Runs for every new value, including null or a plain enumerable that raises no change
            // events. Such a source only refreshes when ItemSource is set again.
            RebuildPins();
        }

        private void ItemSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            RebuildPins();
        }

        private void RebuildPins()
        {
            // The items are copied once, so pin creation and the selection check see the same
            // contents. A null source gives an empty list and clears all pins; a source of three
            // entities gives three pins in the same order.
            var items = ItemSource?.ToList() ?? new List<ILocalizableEntity>();
            _EntityPins = items.Select(item => new EntityPin(
                    new Pin { Position = new Position(item.Latitude, item.Longitude), Label = item.Name },
                    item,
                    GetPinImagePath(item)))
                .ToList();

            // A pin that is gone can no longer show its details.
            if (SelectedItem != null && !items.Contains(SelectedItem))
            {
                // This also sets AreEntityDetailsVisible to false, through the SelectedItem
                // handler.
                SelectedItem = null;
            }

            // Raised only after the new list is in place and the selection has been checked, so
            // listeners see a consistent state.
            EntityPinsCollectionChanged?.Invoke();
        }

        private string GetPinImagePath(ILocalizableEntity entity)
        {
            if (_SprayStatusHelperService == null)
            {
                _SprayStatusHelperService = Mvx.Resolve<ISprayStatusHelperService>();
            }

            // Only a FieldWithWeather supplies weather. Any other entity passes null to the
            // service, and the status returned for null decides its image.
            switch (_SprayStatusHelperService.GetSprayStatus((entity as FieldWithWeather)?.CurrentWeather))
            {
                case SprayStatus.Spray:
                    return SprayPinImagePath;
                case SprayStatus.CanSpray:
                    return CanSprayPinImagePath;
                case SprayStatus.DoNotSpray:
                    return DontSprayPinImagePath;
                // Any status other than the three above gets the unknown image.
                default:
                    return UnknownSprayStatusImagePath;
            }
        }
        #endregion
    }
}
