/*
 * Bridges the ExtMap Forms control and a Google Map. Once the map is ready, it draws a marker for
 * each entity pin and redraws all markers whenever the control reports a change to its pin
 * collection. It also forwards map taps as Forms positions and asks to enable location when the
 * my-location button is pressed with geolocation off. Markers are matched back to their entities
 * by comparing positions. The _IsMapReady flag keeps pin changes from redrawing before _Map has
 * been set.
 */
using Android.Content;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Graphics;
using MidaDex.Mobile.Controls.ExtMap;
using MidaDex.Mobile.Core.Model.Dto;
using MidaDex.Mobile.Core.Services.Abstractions;
using Plugin.CurrentActivity;
using Plugin.Geolocator.Abstractions;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Marker = Android.Gms.Maps.Model.Marker;
using Position = Xamarin.Forms.Maps.Position;

[assembly: ExportRenderer(typeof(ExtMap), typeof(MidaDex.Mobile.Droid.Renderers.ExtMapRenderer))]

namespace MidaDex.Mobile.Droid.Renderers
{
    /// <summary>
    /// Renders an ExtMap's entity pins as Google Maps markers and turns info-window open/close
    /// events into ShowEntityPinDetails/HideEntityPinDetails calls on the Forms element.
    /// </summary>
    public class ExtMapRenderer : Xamarin.Forms.Maps.Android.MapRenderer, GoogleMap.IInfoWindowAdapter, GoogleMap.IOnInfoWindowCloseListener
    {
        #region fields
        /// <summary>
        /// Null until OnMapReady delivers the native map.
        /// </summary>
        private GoogleMap _Map;
        /// <summary>
        /// Set only after the first full redraw in OnMapReady; until then, collection-change events
        /// are ignored.
        /// </summary>
        private bool _IsMapReady;
        private ILocationService _locationService;
        private IGeolocator _geolocator;
        #endregion

        public ExtMapRenderer(Context context)
            : base(context)
        {
            // Both services are resolved from the MvvmCross container when the renderer is
            // constructed, so they must be registered before any map is shown.
            _locationService = MvvmCross.Mvx.Resolve<ILocationService>();
            _geolocator = MvvmCross.Mvx.Resolve<IGeolocator>();
        }

        #region protected
        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Maps.Map> e)
        {
            // The click handler is removed from the current native map before the element
            // switches, so a reused map does not keep a handler for the old element.
            if (_Map != null)
            {
                _Map.MapClick -= GoogleMapClickHandler;
            }

            if (e.OldElement != null)
            {
                var oldElement = e.OldElement as ExtMap;

                if (oldElement != null)
                {
                    oldElement.EntityPinsCollectionChanged -= EntityPinsCollectionChangedHandler;
                }
            }

            base.OnElementChanged(e);
            // GetMapAsync(this) leads to OnMapReady being called later. Control is null if no
            // native view exists yet.
            Control?.GetMapAsync(this);

            if (e.NewElement != null)
            {
                var formsMap = e.NewElement as ExtMap;
                if (formsMap != null)
                {
                    formsMap.EntityPinsCollectionChanged += EntityPinsCollectionChangedHandler;
                }
            }
        }

        protected override void OnMapReady(GoogleMap googleMap)
        {
            base.OnMapReady(googleMap);

            _Map = googleMap;
            if (_Map == null)
            {
                return;
            }

            // Removing before adding keeps exactly one subscription, even if OnMapReady runs more
            // than once for the same map.
            _Map.MapClick -= GoogleMapClickHandler;
            _Map.MapClick += GoogleMapClickHandler;

            _Map.MyLocationButtonClick -= MyLocationClickHandler;
            _Map.MyLocationButtonClick += MyLocationClickHandler;

            // The renderer is its own info-window adapter and close listener, so opening and
            // closing a marker's window reach the Forms element.
            _Map.SetInfoWindowAdapter(this);
            _Map.SetOnInfoWindowCloseListener(this);

            // The full redraw happens before the flag is set, so no collection change is lost.
            // Changes that arrived earlier were skipped and are picked up here.
            RedrawAllPins();
            _IsMapReady = true;
        }
        #endregion

        private void MyLocationClickHandler(object sender, GoogleMap.MyLocationButtonClickEventArgs e)
        {
            if(!_geolocator.IsGeolocationEnabled)
            {
                _locationService.RequestEnableLocation();
            }

            // Leaving Handled false lets the map still perform its default move to the user's
            // location.
            e.Handled = false;
        }

        #region infoWindow
        public Android.Views.View GetInfoContents(Marker marker)
        {
            // Null lets the map use its default contents.
            return null;
        }

        /// <summary>
        /// Used as a hook for showing the pin's details on the Forms side. Returning null makes the
        /// map fall back to GetInfoContents and then to its default window.
        /// </summary>
        public Android.Views.View GetInfoWindow(Marker marker)
        {
            (Element as ExtMap)?.ShowEntityPinDetails(GetEntityFromMarker(marker));
            return null;
        }

        /// <summary>
        /// Closing the window hides the details for the same entity. The entity is found again by
        /// the marker's position.
        /// </summary>
        public void OnInfoWindowClose(Marker marker)
        {
            (Element as ExtMap)?.HideEntityPinDetails(GetEntityFromMarker(marker));
        }
        #endregion

        #region event handler

        private void EntityPinsCollectionChangedHandler()
        {
            // Changes before the map is ready are dropped, because OnMapReady redraws every pin
            // anyway.
            if (!_IsMapReady)
            {
                return;
            }

            RedrawAllPins();
        }

        /// <summary>
        /// Converts the tapped LatLng to a Forms Position for the element's tap handler.
        /// </summary>
        private void GoogleMapClickHandler(object sender, GoogleMap.MapClickEventArgs e)
        {
            ((ExtMap)Element).TapHandler(
                    new Position(e.Point.Latitude, e.Point.Longitude));
        }
        #endregion

        #region helper

        /// <summary>
        /// Lookup uses exact position equality. Two pins at the same coordinates resolve to the
        /// first one, and no match, no pins or a non-ExtMap element give null.
        /// </summary>
        private ILocalizableEntity GetEntityFromMarker(Marker marker)
        {
            if (!(Element is ExtMap formsMap))
            {
                return null;
            }

            var position = new Position(
                   marker.Position.Latitude,
                   marker.Position.Longitude);

            return formsMap.EntityPins?.FirstOrDefault(p => p.Pin.Position == position)?.Data;
        }

        private void RedrawAllPins()
        {
            if (!(Element is ExtMap formsMap))
            {
                return;
            }

            // Clear removes every marker from the map before drawing, so the map reflects only the
            // current pin collection.
            _Map.Clear();

            if (!formsMap.EntityPins.Any())
            {
                return;
            }

            foreach (var pin in formsMap.EntityPins)
            {
                DrawPin(pin);
            }
        }

        private void DrawPin(EntityPin pin)
        {
            var markerOptions = new MarkerOptions();
            markerOptions.SetPosition(
                new LatLng(pin.Pin.Position.Latitude, pin.Pin.Position.Longitude));

            // The pin label becomes the marker title.
            markerOptions.SetTitle(pin.Pin.Label);

            // The pin image path is reduced to a drawable resource name. For example,
            // "pins/farm.png" becomes "farm". GetIdentifier returns 0 when no drawable has that
            // name (or no path is set), and the map's default marker is kept.
            var fileName = System.IO.Path.GetFileNameWithoutExtension(pin.PinImagePath);
            var markerResId = CrossCurrentActivity.Current.Activity.Resources.GetIdentifier(
                fileName,
                "drawable",
                CrossCurrentActivity.Current.Activity.PackageName);
            if (markerResId != 0)
            {
                markerOptions.SetIcon(BitmapDescriptorFactory.FromResource(markerResId));
            }

            // Each call adds a new marker; earlier ones are removed only by Clear in
            // RedrawAllPins.
            _Map.AddMarker(markerOptions);
        }
        #endregion
    }
}
