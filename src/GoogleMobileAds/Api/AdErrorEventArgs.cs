/*
 * Event payload holding a single settable Message string.
 */
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdErrorEventArgs : EventArgs
    {
        public string Message { get; set; }
    }
}
