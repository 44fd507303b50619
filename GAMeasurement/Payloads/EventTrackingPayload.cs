using System;
namespace GAMeasurement.Payloads {

    /// <summary>
    /// Represents payload used for sending user events data
    /// </summary>
    public class EventTrackingPayload : BasicPayload {

        /// <summary>
        /// Gets the type of the hit.<seealso cref="http://goo.gl/Dhwuj0"/>
        /// </summary>
        /// <remarks>
        /// Hit Type specifies the type of hit, Type: text, Required for all hit types.
        /// </remarks>
        /// <value>
        /// The type of the hit.
        /// </value>
        [PayloadProperty(IsRequired = true, MappedName = "t")]
        public override string HitType { get { return "event"; } }

        /// <summary>
        /// Gets or sets the category of the event.
        /// </summary>
        /// <remarks>
        /// Required,Type: text, Max Length: 150 Bytes
        /// Event Category, Max length: 150 Bytes
        /// Format: &ec=[EVENT_CATEGORY]
        /// </remarks>
        /// <value>
        /// The category of the event.
        /// </value>
        [PayloadProperty(IsRequired = true, MappedName = "ec")]
        public string Category { get; set; }

        /// <summary>
        /// Gets or sets the action of the event.
        /// </summary>
        /// <remarks>
        /// Required, Type: text, Max Length: 150 Bytes
        /// Event action, Max length: 150 Bytes
        /// Format: &ea=[EVENT_ACTION]
        /// </remarks>
        /// <value>
        /// The action of the event.
        /// </value>
        [PayloadProperty(IsRequired = true, MappedName = "ea")]
        public string Action { get; set; }

        /// <summary>
        /// Gets or sets the label of the event.
        /// </summary>
        /// <remarks>
        /// Optional, Type: text, Max Length: 500 Bytes
        /// Format: &el=[EVENT_LABEL]
        /// </remarks>
        /// <value>
        /// The label of the event.
        /// </value>
        [PayloadProperty(IsRequired = false, MappedName = "el")]
        public string Label { get; set; }

        /// <summary>
        /// Gets or sets the value of the event.
        /// </summary>
        /// <remarks>
        /// Optional, Type: integer, Max Length: 500 Bytes
        /// Format: &ev=[EVENT_VALUE]
        /// </remarks>
        /// <value>
        /// The value of the event.
        /// </value>
        [PayloadProperty(IsRequired = false, MappedName = "ev")]
        public string Event { get; set; }
    }
}
