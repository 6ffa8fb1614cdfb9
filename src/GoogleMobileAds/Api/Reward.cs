using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Derives from EventArgs so it can be passed directly as the reward event payload.
    /// </summary>
    public class Reward : EventArgs
    {
        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>The type.</value>
        public string Type { get; set; }

        /// <summary>
        /// Gets or sets the amount.
        /// </summary>
        /// <value>The amount.</value>
        public double Amount { get; set; }
    }
}
