using System;

namespace GAMeasurement.Payloads {
    /// <summary>
    /// A social hit needs the sa, sn and st pairs. FormatPayload throws if any of these three
    /// properties is left null.
    /// </summary>
    public class SocialInteractionsPayload : BasicPayload {

        /// <summary>
        /// This overrides the abstract hit type, and the value is sent as t=social.
        /// </summary>
        [PayloadProperty(IsRequired = true, MappedName = "t")]
        public override string HitType { get { return "social"; } }

        /// <summary>
        /// Gets or sets the action.
        /// </summary>
        /// <remarks>
        /// Required. Type: text
        /// Social action. Required for social hit type.
        /// Format: &sa=[SOCIAL_ACTION]
        /// </remarks>
        /// <value>
        /// The action.
        /// </value>
        [PayloadProperty(IsRequired = true, MappedName = "sa")]
        public string SocialAction { get; set; }

        /// <summary>
        /// Gets or sets the social network.
        /// </summary>
        /// <remarks>
        /// Required. Type: text
        /// Social Network. Required for social hit type.
        /// Format: &sn=[SOCIAL_NETWORK]
        /// </remarks>
        /// <value>
        /// The social network.
        /// </value>
        [PayloadProperty(IsRequired = true, MappedName = "sn")]
        public string SocialNetwork { get; set; }

        /// <summary>
        /// Gets or sets the social target.
        /// </summary>
        /// <remarks>
        /// Required. Type: text
        /// Social Target. Required for social hit type.
        /// Format: &st=[SOCIAL_TARGET]
        /// </remarks>
        /// <value>
        /// The social target.
        /// </value>
        [PayloadProperty(IsRequired = true, MappedName = "st")]
        public string SocialTarget { get; set; }
    }
}
