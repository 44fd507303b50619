using System;

namespace GAMeasurement.Payloads {

    /// <summary>
    /// Represents payload used for sending data bond to mobile application events.
    /// </summary>
    public class AppEventTrackingPayload : BasicPayload {

        /// <summary>
        /// Gets the type of the hit.<seealso cref="http://goo.gl/Dhwuj0"/>
        /// </summary>
        /// <remarks>Hit Type specifies the type of hit, Type: text, Required for all hit types</remarks>
        /// <value>
        /// The type of the hit.
        /// </value>
        [PayloadProperty(IsRequired = true, MappedName = "t")]
        public override string HitType { get { return "event"; } }

        /// <summary>
        /// Gets or sets the name of the application.
        /// </summary>
        /// <remarks>Required for all hit types.
        /// Type: text, Max Length: 100 Bytes
        /// Specifies the application name (Only for applications)
        /// Format:&an=[APP_NAME]
        /// </remarks>
        /// <value>
        /// The name of the application.
        /// </value>
        [PayloadProperty(IsRequired = true, MappedName = "an")]
        public string AppName { get; set; }

        /// <summary>
        /// Gets or sets the application version.
        /// </summary>
        /// <remarks>
        /// Optional, Type: text, Max Length: 100 Bytes
        /// Specifies the application version (Only for applications)
        /// Format: &av=[APP_VERSION]
        /// </remarks>
        /// <value>
        /// The application version.
        /// </value>
        [PayloadProperty(IsRequired = true, MappedName = "av")]
        public string AppVersion { get; set; }

        /// <summary>
        /// Gets or sets the event label.
        /// </summary>
        /// <remarks>
        /// Optional, Type: text, Max Length: 500 Bytes
        /// Format:&el=[EVENT_LABEL]
        /// </remarks>
        /// <value>
        /// The event label.
        /// </value>
        [PayloadProperty(IsRequired = false, MappedName = "el")]
        public string EventLabel { get; set; }

        /// <summary>
        /// Gets or sets the event category.
        /// </summary>
        /// <remarks>
        /// Required, Type: text, Max Length: 150 Bytes.
        /// Event category, Max length: 150 Bytes
        /// Format: &ec=[EVENT_CATEGORY]
        /// </remarks>
        /// <value>
        /// The event category.
        /// </value>
        [PayloadProperty(IsRequired = true, MappedName = "ec")]
        public string EventCategory { get; set; }

        /// <summary>
        /// Gets or sets the event action.
        /// </summary>
        /// <remarks>
        /// Required, Type: text, Max Length: 150 Bytes
        /// Format: &ea=[EVENT_ACTION]
        /// </remarks>
        /// <value>
        /// The event action.
        /// </value>
        [PayloadProperty(IsRequired = true, MappedName = "ea")]
        public string EventAction { get; set; }
    }
}
