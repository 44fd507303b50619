using System;

namespace GAMeasurement.Payloads {
    /// <summary>
    /// Represents payload used for session controls
    /// </summary>
    public class SessionControlPayload : BasicPayload {

        /// <summary>
        /// Enum SessionOperation
        /// </summary>
        public enum SessionOperation {
            /// <summary>
            /// The start
            /// </summary>
            start,
            /// <summary>
            /// The end
            /// </summary>
            end }

        /// <summary>
        /// Gets the type of the hit.<seealso cref="http://goo.gl/Dhwuj0"/>
        /// </summary>
        /// <value>
        /// The type of the hit.
        /// </value>
        [PayloadProperty(IsRequired = true, MappedName = "t")]
        public override string HitType { get { return "appview"; } }
      
        /// <summary>
        /// Gets or sets the operation.
        /// </summary>
        /// <remarks>
        /// Controls the session duration.A value of 'start' forces a new session to start with this hit and 'end' forces the current session to end with this hit. All other values are ignored.
        /// Optional, Type: text
        /// Format: &sc=start or &sc=end
        /// Example: &sc=end
        /// </remarks>
        /// <value>
        /// The operation.
        /// </value>
        [PayloadProperty(IsRequired = true, MappedName = "sc")]
        public SessionOperation Operation { get; set; }

        /// <summary>
        /// Gets the name of the screen.
        /// </summary>
        /// <remarks>
        /// Optional, Type: text.
        /// Specifies whether to submit a screen view hit instead of a pageview
        /// Format: &cd=[SCREEN_NAME]
        /// </remarks>
        /// <value>
        /// The name of the screen.
        /// </value>
        [PayloadProperty(IsRequired = true, MappedName = "cd")]
        public string ScreenName { get { return "MainForm"; } }
    }
}
