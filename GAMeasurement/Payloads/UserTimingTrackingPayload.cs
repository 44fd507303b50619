using System;

namespace GAMeasurement.Payloads {
    /// <summary>
    /// Represents payload used for tracking user timings
    /// </summary>
    public class UserTimingTrackingPayload : BasicPayload {

        /// <summary>
        /// Gets the type of the hit.<seealso cref="http://goo.gl/Dhwuj0"/>
        /// </summary>
        /// <remarks>Hit Type specifies the type of hit, Type: text, Required for all hit types.</remarks>
        /// <value>
        /// The type of the hit.
        /// </value>
        [PayloadProperty(IsRequired = true, MappedName = "t")]
        public override string HitType { get { return "timing"; } }

        /// <summary>
        /// Gets or sets the timing category.
        /// </summary>
        /// <remarks>
        /// Optional. Type: text
        /// Specifies the category name for the timing hit.
        /// Format: &utc=[USER_TIMING_CATEGORY]
        /// Example: load
        /// </remarks>
        /// <value>
        /// The timing category.
        /// </value>
        [PayloadProperty(IsRequired = false, MappedName = "utc")]
        public string TimingCategory { get; set; }

        /// <summary>
        /// Gets or sets the timing variable.
        /// </summary>
        /// <remarks>
        /// Optional. Type: text
        /// Specifies the variable name for the timing hit.
        /// Format: &utv=[USER_TIMING_VARIABLE]
        /// Example: jQuery
        /// </remarks>
        /// <value>
        /// The timing variable.
        /// </value>
        [PayloadProperty(IsRequired = false, MappedName = "utv")]
        public string TimingVariable { get; set; }

        /// <summary>
        /// Gets or sets the timing time.
        /// </summary>
        /// <remarks>
        /// Required. Type: integer Specifies the timing value. In milliseconds.
        /// Format: &utt=[USER_TIMING_TIME]
        /// Example: 3548
        /// </remarks>
        /// <value>
        /// The timing time.
        /// </value>
        [PayloadProperty(IsRequired = false, MappedName = "utt")]
        public long TimingTime { get; set; }

        /// <summary>
        /// Gets or sets the timing label.
        /// </summary>
        /// <remarks>
        /// Optional.Type: text
        /// Specifies the label for the timing hit.
        /// Format: &utl=[USER_TIMING_LABEL]
        /// Example: Google CDN
        /// </remarks>
        /// <value>
        /// The timing label.
        /// </value>
        [PayloadProperty(IsRequired = false, MappedName = "utl")]
        public string TimingLabel { get; set; }
        /// <summary>
        /// Gets or sets the DNS load time.
        /// </summary>
        /// <remarks>
        /// Optional. Type: integer
        /// This enables you to measure the time spent performing a DNS lookup. <a>https://developers.google.com/analytics/devguides/collection/protocol/v1/parameters#dns_t</a>
        /// In milliseconds.
        /// Format: &dns=[DNS_LOAD_TIME]
        /// Example: 43
        /// </remarks>
        /// <value>
        /// The DNS load time.
        /// </value>
        [PayloadProperty(IsRequired = false, MappedName = "dns")]
        public string DNSLoadTime { get; set; }

        /// <summary>
        /// Gets or sets the page download time.
        /// </summary>
        /// <remarks>
        /// Optional. Type: integer
        /// This enables you to measure the time to completely download the page. In milliseconds.
        /// Format: &pdt=[PAGE_DOWNLOAD_TIME]
        /// Example: 3775
        /// </remarks>
        /// <value>
        /// The page download time.
        /// </value>
        [PayloadProperty(IsRequired = false, MappedName = "pdt")]
        public string PageDownloadTime { get; set; }

        /// <summary>
        /// Gets or sets the redirect time.
        /// </summary>
        /// <remarks>
        /// Optional Type: integer
        /// This enables you to measure the time taken for page redirects.  In milliseconds.
        /// Format: &rrt=[REDIRECT_RESPONSE_TIME]
        /// Example: 681
        /// </remarks>
        /// <value>
        /// The redirect time.
        /// </value>
        [PayloadProperty(IsRequired = false, MappedName = "rrt")]
        public string RedirectTime { get; set; }

        /// <summary>
        /// Gets or sets the TCP connect time.
        /// </summary>
        /// <remarks>
        /// Optional. Type: integer
        /// This enables you to measure the time taken to establish the initial TCP connection. In milliseconds.
        /// Format: &tcp=[TCP_CONNECT_TIME]
        /// Example: 89
        /// </remarks>
        /// <value>
        /// The TCP connect time.
        /// </value>
        [PayloadProperty(IsRequired = false, MappedName = "tcp")]
        public string TCPConnectTime { get; set; }

        /// <summary>
        /// Gets or sets the server response time.
        /// </summary>
        /// <remarks>
        /// Optional. Type: integer
        /// This enables you to measure the time taken for the user's browser to receive the first byte of page content. In milliseconds.
        /// Format: &srt=[SERVER_RESPONSE_TIME]
        /// Example: 590
        /// </remarks>
        /// <value>
        /// The server response time.
        /// </value>
        [PayloadProperty(IsRequired = false, MappedName = "srt")]
        public string ServerResponseTime { get; set; }
    }
}
