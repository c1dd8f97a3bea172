// Plain stand-in of Google Maps for Android: a map view whose map holds markers; a tap on the map (the device's
// `map LAT LON`) raises MapClick, a tap on a marker opens its info window through the app's adapter.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Gms.Maps.Model;
using Android.Runtime;

namespace Android.Gms.Maps
{
    public interface IOnMapReadyCallback
    {
        void OnMapReady(GoogleMap googleMap);
    }

    public class GoogleMap : Java.Lang.Object
    {
        IInfoWindowAdapter _Adapter;
        IOnInfoWindowCloseListener _CloseListener;

        /// <summary>The markers on the map, in the order they were added.</summary>
        public List<Marker> Markers { get; } = new List<Marker>();

        /// <summary>The marker whose info window is open, null when none is.</summary>
        public Marker ShownMarker { get; private set; }

        public event EventHandler<MapClickEventArgs> MapClick;

        public event EventHandler<MyLocationButtonClickEventArgs> MyLocationButtonClick;

        public void SetInfoWindowAdapter(IInfoWindowAdapter adapter) => _Adapter = adapter;

        public void SetOnInfoWindowCloseListener(IOnInfoWindowCloseListener listener) => _CloseListener = listener;

        public void Clear()
        {
            ShownMarker = null;
            Markers.Clear();
        }

        public Marker AddMarker(MarkerOptions options)
        {
            var marker = new Marker(options.Position, options.Title, options.Icon);
            Markers.Add(marker);
            return marker;
        }

        /// <summary>A tap on the map at a point: an open info window closes, then MapClick is raised.</summary>
        public void Click(double latitude, double longitude)
        {
            DeviceHost.Touch();
            CloseInfoWindow();
            MapClick?.Invoke(this, new MapClickEventArgs(new LatLng(latitude, longitude)));
        }

        /// <summary>A tap on a marker: its info window opens (the adapter is asked for its views).</summary>
        public void ClickMarker(Marker marker)
        {
            DeviceHost.Touch();
            CloseInfoWindow();
            ShownMarker = marker;
            if (_Adapter != null && _Adapter.GetInfoWindow(marker) == null)
                _Adapter.GetInfoContents(marker);
        }

        /// <summary>A tap on the my-location button.</summary>
        public bool ClickMyLocationButton()
        {
            var args = new MyLocationButtonClickEventArgs();
            MyLocationButtonClick?.Invoke(this, args);
            return args.Handled;
        }

        void CloseInfoWindow()
        {
            var shown = ShownMarker;
            ShownMarker = null;
            if (shown != null)
                _CloseListener?.OnInfoWindowClose(shown);
        }

        public class MapClickEventArgs : EventArgs
        {
            public MapClickEventArgs(LatLng point) { Point = point; }

            public LatLng Point { get; }
        }

        public class MyLocationButtonClickEventArgs : EventArgs
        {
            public bool Handled { get; set; }
        }

        public interface IInfoWindowAdapter
        {
            Android.Views.View GetInfoContents(Marker marker);
            Android.Views.View GetInfoWindow(Marker marker);
        }

        public interface IOnInfoWindowCloseListener
        {
            void OnInfoWindowClose(Marker marker);
        }
    }

    public class MapView : Android.Widget.FrameLayout
    {
        public MapView(Context context) : base(context) { }

        /// <summary>The map shown in the view.</summary>
        public GoogleMap Map { get; } = new GoogleMap();

        public void GetMapAsync(IOnMapReadyCallback callback) => DeviceHost.Post(() => callback.OnMapReady(Map));
    }
}

namespace Android.Gms.Maps.Model
{
    public class LatLng : Java.Lang.Object
    {
        public LatLng(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }
        public double Longitude { get; }
    }

    public class BitmapDescriptor : Java.Lang.Object
    {
        internal BitmapDescriptor(string source) { Source = source; }

        public string Source { get; }
    }

    public static class BitmapDescriptorFactory
    {
        public static BitmapDescriptor FromResource(int resourceId) => new BitmapDescriptor(DeviceHost.GetResourceName(resourceId) ?? "default marker");
    }

    public class MarkerOptions : Java.Lang.Object
    {
        public LatLng Position { get; private set; }
        public string Title { get; private set; }
        public BitmapDescriptor Icon { get; private set; }

        public MarkerOptions SetPosition(LatLng position) { Position = position; return this; }
        public MarkerOptions SetTitle(string title) { Title = title; return this; }
        public MarkerOptions SetIcon(BitmapDescriptor icon) { Icon = icon; return this; }
    }

    public class Marker : Java.Lang.Object
    {
        internal Marker(LatLng position, string title, BitmapDescriptor icon)
        {
            Position = position;
            Title = title;
            Icon = icon;
        }

        public LatLng Position { get; }
        public string Title { get; }
        public BitmapDescriptor Icon { get; }
    }
}
