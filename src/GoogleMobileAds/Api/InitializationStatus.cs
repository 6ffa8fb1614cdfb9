using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An instance of this class gets returned as a result of the initialization
    /// complete callback.
    /// </summary>
    public class InitializationStatus
    {
        /// <summary>
        /// Keeps no state of its own; every query is answered by this client.
        /// </summary>
        private GoogleMobileAds.Common.IInitializationStatusClient client;

        /// <summary>
        /// Internal, so callers only receive instances from the initialization callback.
        /// </summary>
        internal InitializationStatus(
            GoogleMobileAds.Common.IInitializationStatusClient client)
        {
            this.client = client;
        }

        public AdapterStatus getAdapterStatusForClassName(string className)
        {
            return client.getAdapterStatusForClassName(className);
        }

        public Dictionary<string, AdapterStatus> getAdapterStatusMap()
        {
            return client.getAdapterStatusMap();
        }
    }
}
