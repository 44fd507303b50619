using System;
using System.Globalization;
using System.Windows.Forms;

namespace GAMeasurement {

    /// <summary>
    /// Represents basic, abstract, payload that is used to transmit data over Measurement protocol.
    /// </summary>
    public abstract class BasicPayload {

        /// <summary>
        /// Gets the type of the hit.<seealso cref="http://goo.gl/Dhwuj0"/>
        /// </summary>
        /// <remarks>
        /// Hit Type specifies the type of hit, Type: text, Required for all hit types
        /// </remarks>
        /// <value>
        /// The type of the hit.
        /// </value>
        [PayloadProperty(IsRequired = true, MappedName = "t")]
        public abstract string HitType { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="BasicPayload" /> class.
        /// </summary>
        public BasicPayload() {
            // A new Random is seeded from the clock, so payloads created in quick succession can
            // get the same value. The z parameter only varies the request so that it is not served
            // from a cache.
            CacheBuster = new Random().Next();
            // This is the current culture's name, such as "en-US", taken when the payload is built
            // rather than when it is sent.
            UserLanguage = CultureInfo.CurrentCulture.Name;
            // This reads the primary screen only. A depth of 32 gives "32-bits". It needs Windows
            // Forms, so every payload constructor depends on a screen being available.
            ScreenColors = Screen.PrimaryScreen.BitsPerPixel.ToString() + "-bits";
            // This uses the primary screen bounds, for example 1920 by 1080 gives "1920x1080".
            // Secondary monitors are ignored.
            ScreenResolution = string.Format("{0}x{1}", Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
        }

        /// <summary>
        /// Gets or sets the queue time.
        /// </summary>
        /// <remarks>
        /// Used to collect offline / latent hits
        /// <a>http://goo.gl/xilwfh</a>
        /// Optional, Type: integer
        /// Format: &qt=[QUEUE_TIME]
        /// Example: &qt=560
        /// </remarks>
        /// <value>
        /// The queue time.
        /// </value>
        [PayloadProperty(IsRequired = false, MappedName = "qt")]
        public int? QueueTime { get; set; }

        /// <summary>
        /// Gets or sets the cashbuster value
        /// </summary>
        /// <value>
        /// The cache buster
        /// </value>
        [PayloadProperty(IsRequired = false, MappedName = "z")]
        public int CacheBuster { get; set; }

        /// <summary>
        /// Gets or sets the user language
        /// </summary>
        /// <remarks>
        /// Optional. When present, only overrides the default once per session.
        /// Optional, Type: text
        /// Format: &ul=[USER_LANGUAGE]
        /// Example: &ul=en-us
        /// </remarks>
        /// <value>
        /// The user language.
        /// </value>
        [PayloadProperty(IsRequired = false, MappedName = "ul")]
        public string UserLanguage { get; set; }

        /// <summary>
        /// Gets or sets the screen colors.
        /// </summary>
        /// <remarks>
        /// Optional. When present, only overrides the default once per session.
        /// Optional, Type: text
        /// Format: &sd=[SCREEN_COLORS]
        /// Example:  &sd=24-bits
        /// </remarks>
        /// <value>
        /// The screen colors.
        /// </value>
        [PayloadProperty(IsRequired = false, MappedName = "sd")]
        public string ScreenColors { get; set; }

        /// <summary>
        /// Gets or sets the screen resolution.
        /// </summary>
        /// <remarks>
        ///Optional. When present, only overrides the default once per session.
        ///Optional, Type: text
        ///Format: &sr=[SCREEN_RESOLUTION]
        ///Example: &sr=800x600
        /// </remarks>
        /// <value>
        /// The screen resolution.
        /// </value>
        [PayloadProperty(IsRequired = false, MappedName = "sr")]
        public string ScreenResolution { get; set; }

        /// <summary>
        /// Gets or sets the session.
        /// </summary>
        /// <remarks>
        /// Controls the session duration.A value of 'start' forces a new session to start with 
        /// this hit and 'end' forces the current session to end with this hit. 
        /// All other values are ignored.
        /// Optional, Type: text
        /// Format: &sc=start or &sc=end
        /// Example: &sc=end
        /// </remarks>
        /// <value>
        /// The session.
        /// </value>
        [PayloadProperty(IsRequired = false, MappedName = "sc")]
        public string Session { get; set; }

        /// <summary>
        /// Gets the data source.
        /// </summary>
        /// <remarks>
        /// Indicates the data source of the hit. Hits sent from analytics.js will have
        /// data source set to 'web'.
        /// Type: text
        /// Format: &ds=[DATA_SOURCE]
        /// </remarks>
        /// <value>
        /// The data source.
        /// </value>
        [PayloadProperty(IsRequired = false, MappedName = "ds")]
        public string DataSource { get { return "app"; } }

        /// <summary>
        /// Gets or sets the name of the application.
        /// </summary>
        /// <remarks>
        /// Specifies the application name (Only for applications)
        /// Optional: when it is not set, ApplicationTracker sends its own application name.
        /// Type: text, Max Length: 100 Bytes
        /// Format:&an=[APP_NAME]
        /// </remarks>
        /// <value>
        /// The name of the application.
        /// </value>
        [PayloadProperty(IsRequired = false, MappedName = "an")]
        public string ApplicationName { get; set; }
    }
}
