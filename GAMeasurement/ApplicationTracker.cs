using System;
using System.Web;

namespace GAMeasurement {

    /// <summary>
    /// Represents concrete tracker that is based on application name.
    /// </summary>
    public class ApplicationTracker : Tracker {

        /// <summary>
        /// Initializes a new instance of the <see cref="ApplicationTracker"/> class.
        /// </summary>
        /// <param name="trackingID">The tracking ID.</param>
        /// <param name="clientID">The client ID.</param>
        /// <param name="applicationName">Name of the application.</param>
        public ApplicationTracker(string trackingID, string clientID, string applicationName)
            : base(trackingID, clientID) {
            // An empty name is rejected the same way as null, so the an parameter appended below
            // always has a value.
            if (string.IsNullOrEmpty(applicationName)) {
                throw new System.ArgumentNullException("applicationName");
            }

            ApplicationName = applicationName;
        }

        /// <summary>
        /// Gets the name of the application.
        /// </summary>
        /// <value>
        /// The name of the application.
        /// </value>
        public string ApplicationName { get; protected set; }

        /// <summary>
        /// Formats the payload for later transmission
        /// </summary>
        /// <param name="payload">Payload that should be formatted.</param>
        /// <returns>
        /// Formatted payload
        /// </returns>
        protected override string FormatPayload(BasicPayload payload) {
            // The base string contains "&an=" only when the payload sets its own application name.
            string payloadStr = base.FormatPayload(payload);

            // A null or empty string means there is nothing to send. It is returned unchanged so
            // that SendPayload skips the upload.
            if (!string.IsNullOrEmpty(payloadStr)) {
                // The name is appended only when no an pair is present, so a hit never carries two
                // an values.
                if (!payloadStr.Contains("&an=")) {
                    // avoid appending twice
                    payloadStr = string.Format("{0}&an={1}", payloadStr, HttpUtility.UrlEncode(ApplicationName));
                }
            }

            return payloadStr;
        }
    }
}
