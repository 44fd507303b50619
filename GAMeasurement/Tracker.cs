using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Diagnostics;
using System.Reflection;
using System.Web;

namespace GAMeasurement {

    /// <summary>
    /// Represents basic tracker
    /// </summary>
    public class Tracker : IDisposable {

        /// <summary>
        /// The HTTP endpoint is chosen when UseHttps is false, which is the default for a new
        /// tracker.
        /// </summary>
        protected const string HTTP_ENDPOINT = "http://www.google-analytics.com/collect";
        protected const string HTTPS_ENDPOINT = "https://ssl.google-analytics.com/collect";

        /// <summary>
        /// Gets the user agent string.
        /// </summary>
        /// <value>
        /// The user agent string.
        /// </value>
        public string UserAgentString {
            get {
                Assembly currentAssembly = Assembly.GetExecutingAssembly();
                FileVersionInfo assemblyVersion = FileVersionInfo.GetVersionInfo(currentAssembly.Location);
                OperatingSystem os = Environment.OSVersion;

                return string.Format("{0}/{1} ({2}; {3}; {4}; {5}; rv:1.0)",
                    currentAssembly.GetName().Name, //name of this library
                    assemblyVersion.FileVersion, //version of this library
                    os.Platform.ToString(), //OS type
                    UseHttps ? "U" : "N", //security
                    os.Version.ToString(), //OS version
                    System.Globalization.CultureInfo.CurrentCulture.Name); //language
            }
        }

        /// <summary>
        /// Gets the tracking ID.<see cref="https://support.google.com/analytics/answer/1037531?hl=en"/>
        /// </summary>
        /// <value>
        /// The tracking ID.
        /// </value>
        public string TrackingID { get; protected set; }

        /// <summary>
        /// Gets the client ID.
        /// </summary>
        /// <value>
        /// The client ID.
        /// </value>
        public string ClientID { get; protected set; }

        /// <summary>
        /// Gets or sets a value indicating whether to use HTTPS protocol.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [use HTTPS]; otherwise, <c>false</c>.
        /// </value>
        public bool UseHttps { get; set; }

        /// <summary>
        /// Gets or sets the payloads.
        /// </summary>
        /// <value>
        /// The payloads.
        /// </value>
        private Queue<BasicPayload> Payloads { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Tracker" /> class.
        /// </summary>
        /// <param name="trackingID">The tracking ID.</param>
        /// <param name="clientID">The client ID.</param>
        /// <exception cref="System.ArgumentNullException">
        /// trackingID
        /// or
        /// clientID
        /// </exception>
        public Tracker(string trackingID, string clientID) {
            // An empty id is rejected like null, so the tid pair is never blank.
            if (string.IsNullOrEmpty(trackingID)) {
                throw new ArgumentNullException("trackingID");
            }

            if (string.IsNullOrEmpty(clientID)) {
                throw new ArgumentNullException("clientID");
            }

            TrackingID = trackingID;
            ClientID = clientID;
            // The queue and client are created together. Only one upload runs at a time through
            // this single WebClient, and its completion sends the next queued payload.
            Payloads = new Queue<BasicPayload>();
            webClient = new WebClient();
            webClient.UploadDataCompleted += webClient_UploadDataCompleted;
        }

        /// <summary>
        /// Posts the data.
        /// </summary>
        /// <param name="payload">The payload.</param>
        public void PostData(BasicPayload payload) {
            // Payloads are queued first, so a hit posted while the client is busy waits until the
            // upload in progress completes.
            lock (Payloads) {
                Payloads.Enqueue(payload);
                SendPayload();
            }
        }

        /// <summary>
        /// Sends the payload.
        /// </summary>
        private void SendPayload() {
            // Draining starts only when the client is idle and stops once an upload is started;
            // the rest of the queue is sent when that upload completes.
            lock (Payloads) {
                while (Payloads.Count != 0 && (!webClient.IsBusy)) {

                    BasicPayload payload = Payloads.Dequeue();
                    // A null entry stops draining, and any payloads behind it stay queued until
                    // the next PostData.
                    if (payload == null) {
                        return;
                    }

                    // This may throw when a required reference property is null, and that
                    // exception reaches the caller of PostData.
                    string payloadStr = FormatPayload(payload);

                    // An empty formatted string is dropped without any upload.
                    if (!string.IsNullOrEmpty(payloadStr)) {
                        UploadData(payloadStr);
                    }

                }
            }
        }

        /// <summary>
        /// Uploads the data.
        /// </summary>
        /// <param name="data">The data.</param>
        protected virtual void UploadData(string data) {
            try {
                webClient.Headers.Add("user-agent", UserAgentString);

                // SendPayload calls this only while the client is idle.
                if (!webClient.IsBusy) {
                    webClient.UploadDataAsync(new Uri(UseHttps ? HTTPS_ENDPOINT : HTTP_ENDPOINT), "POST", Encoding.UTF8.GetBytes(data));
                }
            }
            catch {
            }
        }

        /// <summary>
        /// Formats the payload for later transmission
        /// </summary>
        /// <param name="payload">Payload that should be formatted.</param>
        /// <returns>
        /// Formatted payload
        /// </returns>
        protected virtual string FormatPayload(BasicPayload payload) {

            // A null payload yields null, which SendPayload treats as nothing to send.
            if (payload == null) {
                return null;
            }

            StringBuilder sbPayload = new StringBuilder();
            var properties = payload.GetType().GetProperties();

            // The uid value is not encoded. It comes from a GUID string, which holds only hex
            // digits and hyphens.
            sbPayload.AppendFormat("tid={0}&cid={1}&uid={2}", HttpUtility.UrlEncode(TrackingID), HttpUtility.UrlEncode(ClientID), Utils.GetUserID());
            foreach (var property in properties) {

                object[] attributes = property.GetCustomAttributes(true);

                if ((attributes != null) && (attributes.Length > 0)) {

                    // find custom attribute - PayloadProperty
                    var payloadProperty = (attributes.FirstOrDefault(att => att is PayloadPropertyAttribute)) as PayloadPropertyAttribute;
                    if (payloadProperty != null) {

                        // get property type
                        Type pType = property.PropertyType;

                        // get property value (from payload instance)
                        object pVal = property.GetValue(payload, null);

                        // detect if instance type is nullable
                        bool isTypeNullable = Utils.IsNullable(pVal);

                        // throw exception when value is not specified but required
                        if (isTypeNullable && payloadProperty.IsRequired && (pVal == null)) {
                            // IsNullable is called with an object argument, so every null value
                            // counts as nullable. A required value-type property that holds 0
                            // never triggers this check.
                            throw new Exception(string.Format("Property '{0}' is required but not specified", property.Name));
                        }

                        // try to determine putput value
                        string pOutVal;
                        // Booleans map to 1 or 0, so IsFatal set to true becomes exf=1.
                        if (pVal is bool) {
                            pOutVal = ((bool)pVal) ? "1" : "0";
                        }
                        else if (!pType.IsEnum) {
                            // Any other non-enum value is sent as its ToString text, URL-encoded.
                            pOutVal = isTypeNullable ? (pVal == null) ? null : HttpUtility.UrlEncode(pVal.ToString()) : HttpUtility.UrlEncode(pVal.ToString());
                        }
                        else {
                            // Enums are sent by member name, not by number, so
                            // SessionOperation.end becomes sc=end.
                            pOutVal = HttpUtility.UrlEncode(Enum.GetName(pType, pVal));
                        }

                        // Null or empty values are left out entirely, so optional properties that
                        // were never set do not appear.
                        if (!string.IsNullOrEmpty(pOutVal)) {
                            sbPayload.AppendFormat("&{0}={1}", payloadProperty.MappedName, pOutVal);
                        }
                    }
                }
            }

            // The protocol version comes first, for example
            // "v=1&tid=...&cid=...&uid=...&t=event&ec=...".
            return "v=1&" + sbPayload.ToString();
        }

        /// <summary>
        /// Handles the UploadDataCompleted event of the webClient control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Net.UploadDataCompletedEventArgs"/> instance containing the event data.</param>
        private void webClient_UploadDataCompleted(object sender, UploadDataCompletedEventArgs e) {
            // A failed upload is traced and dropped, as UploadData drops one that fails to start:
            // thrown here, on the upload's thread, it would end the process.
            if (e.Error != null) {
                Trace.TraceError(e.Error.Message);
            }

            SendPayload();
        }

        /// <summary>
        /// Only the WebClient is released. Queued payloads are left unsent.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            if (disposing && webClient != null) {
                webClient.Dispose();
            }
        }

        public void Dispose() {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private WebClient webClient;
    }
}
