using System;

namespace GAMeasurement.Payloads {
    /// <summary>
    /// Represents payload used for page events
    /// </summary>
    public class PageTrackingPayload : BasicPayload {

        /// <summary>
        /// Gets the type of the hit.<seealso cref="http://goo.gl/Dhwuj0"/>
        /// </summary>
        /// <value>
        /// The type of the hit.
        /// </value>
        [PayloadProperty(IsRequired = true, MappedName = "t")]
        public override string HitType { get { return "pageview"; } }

        /// <summary>
        /// Gets or sets the document host.
        /// </summary>
        /// <remarks>Optional, Type: text
        /// Format: &dh=[DOCUMENT_HOST_NAME]
        /// Example: mydemo.example
        /// </remarks>
        /// <value>
        /// The document host.
        /// </value>
        [PayloadProperty(IsRequired = false, MappedName = "dh")]
        public string DocumentHost { get; set; }

        /// <summary>
        /// Gets or sets the page.
        /// </summary>
        /// <remarks>
        /// Optional, Type: text, Format: &dp=[PAGE]
        /// Example: /aboutus/index.html
        /// </remarks>
        /// <value>
        /// The page.
        /// </value>
        [PayloadProperty(IsRequired = false, MappedName = "dp")]
        public string Page { get; set; }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <remarks>
        /// Optional, Type: text
        /// Format: &dt=[TITLE]
        /// Example: About Us
        /// </remarks>
        /// <value>
        /// The title.
        /// </value>
        [PayloadProperty(IsRequired = false, MappedName = "dt")]
        public string Title { get; set; }
    }
}
