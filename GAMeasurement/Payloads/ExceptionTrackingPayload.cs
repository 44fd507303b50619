using System;
namespace GAMeasurement.Payloads {
    /// <summary>
    /// Represents payload used for sending exception data
    /// </summary>
    public class ExceptionTrackingPayload : BasicPayload {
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
        public override string HitType { get { return "exception"; } }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <remarks>
        /// Optional, Type: text
        /// Exception description
        /// Format: &exd=[EXCEPTION_DESCRIPTION]
        /// Example: DatabaseError
        /// </remarks>
        /// <value>
        /// The description.
        /// </value>
        [PayloadProperty(IsRequired = false, MappedName = "exd")]
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this exception is fatal.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is fatal; otherwise, <c>false</c>.
        /// </value>
        [PayloadProperty(IsRequired = false, MappedName = "exf")]
        public bool IsFatal { get; set; }
    }
}
