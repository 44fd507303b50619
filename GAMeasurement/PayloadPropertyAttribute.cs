using System;

namespace GAMeasurement {
    /// <summary>
    /// Represents basic properties of payload
    /// </summary>
    internal class PayloadPropertyAttribute : Attribute {

        /// <summary>
        /// Gets or sets the mapped name of the property. Used only during sending data.
        /// </summary>
        /// <value>
        /// The name of the mapped.
        /// </value>
        public string MappedName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this property is required.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is required; otherwise, <c>false</c>.
        /// </value>
        public bool IsRequired { get; set; }
    }
}
