using System;

namespace GoogleMobileAds.Api
{
    // Defines the ad failed to load event args.
    public class AdFailedToLoadEventArgs : EventArgs
    {
        /// <summary>
        /// Handlers receive only this text, with no error code.
        /// </summary>
        public string Message { get; set; }
    }
}
