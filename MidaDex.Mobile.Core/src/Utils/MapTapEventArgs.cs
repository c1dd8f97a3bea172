/*
 * Event data carrying the geographic position where the map was tapped.
 */
using System;
using MidaDex.Mobile.Core.Model;

namespace MidaDex.Mobile.Core.Utils
{
    public class MapTapEventArgs : EventArgs
    {
        public GeoPosition Position { get; set; }
    }
}
