namespace GoogleMobileAds.Api
{
    public class ServerSideVerificationOptions
    {
        /// <summary>
        /// Private, so instances come only from Builder.Build, which copies the builder's values at
        /// that moment.
        /// </summary>
        private ServerSideVerificationOptions(Builder builder)
        {
            UserId = builder.UserId;
            CustomData = builder.CustomData;
        }

        // The user ID for which the reward has to be granted.
        public string UserId { get; private set; }

        // Extra informatio you may want to keep in the callback.
        public string CustomData { get; private set; }

        // Creates a ServerSideVerificationOptions Builder.
        public class Builder
        {
            public Builder()
            {
            }

            /// <summary>
            /// Readable inside the plugin but settable only through the chained setters below.
            /// </summary>
            internal string UserId { get; private set; }

            internal string CustomData { get; private set; }

            // The user ID for which the reward has to be granted.
            public Builder SetUserId(string userId)
            {
                // Returns the builder so calls can be chained; a repeated call keeps the last
                // value.
                UserId = userId;
                return this;
            }

            // Extra informatio you may want to keep in the callback.
            public Builder SetCustomData(string customData)
            {
                CustomData = customData;
                return this;
            }

            /// <summary>
            /// Fields never set stay null in the built options.
            /// </summary>
            public ServerSideVerificationOptions Build()
            {
                return new ServerSideVerificationOptions(this);
            }
        }
    }
}
