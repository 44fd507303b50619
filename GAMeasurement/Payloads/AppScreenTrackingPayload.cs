namespace GAMeasurement.Payloads {
    /// <summary>
    /// Represent payload used for send data from mobile application screens.
    /// </summary>
    public class AppScreenTrackingPayload : BasicPayload {

        /// <summary>
        /// Gets the type of the hit.<seealso cref="http://goo.gl/Dhwuj0"/>
        /// </summary>
        /// <remarks>Hit Type specifies the type of hit, Type: text, Required for all hit types</remarks>
        /// <value>
        /// The type of the hit.
        /// </value>
        [PayloadProperty(IsRequired = true, MappedName = "t")]
        public override string HitType { get { return "appview"; } }

        /// <summary>
        /// Gets or sets the name of the application.
        /// </summary>
        /// <remarks>
        /// Required for all hit types.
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
        [PayloadProperty(IsRequired = false, MappedName = "av")]
        public string AppVersion { get; set; }

        /// <summary>
        /// Gets or sets the name of the screen.
        /// </summary>
        /// <remarks>
        /// Optional, Type: text.
        /// Specifies whether to submit a screen view hit instead of a pageview
        /// Format: &cd=[SCREEN_NAME]
        /// </remarks>
        /// <value>
        /// The name of the screen.
        /// </value>
        [PayloadProperty(IsRequired = false, MappedName = "cd")]
        public string ScreenName { get; set; }
    }
}
