using System;

namespace GAMeasurement.Payloads {
    /// <summary>
    /// Represents payload that is usually used to track transactions in the system.
    /// </summary>
    public class EcommerceTrackingTransactionPayload : BasicPayload {

        /// <summary>
        /// Gets the type of the hit.<seealso cref="http://goo.gl/Dhwuj0"/>.
        /// </summary>
        /// <remarks>
        /// Hit Type specifies the type of hit, Type: text, Required for all hit types.
        /// </remarks>
        /// <value>
        /// The type of the hit.
        /// </value>
        [PayloadProperty(IsRequired = true, MappedName = "t")]
        public override string HitType { get { return "transaction"; } }

        /// <summary>
        /// Gets or sets the transaction identifier.
        /// </summary>
        /// <value>
        /// The transaction identifier.
        /// </value>
        [PayloadProperty(IsRequired = true, MappedName = "ti")]
        public string TransactionId { get; set; }

        /// <summary>
        /// Gets or sets the transaction affiliation.
        /// </summary>
        /// <remarks>
        /// Optional. Type: text
        /// Transaction affiliation
        /// Format: &ta=[TRANSACTION_AFFILIATION]
        /// Example: Acme Clothing
        /// </remarks>
        /// <value>
        /// The transaction affiliation.
        /// </value>
        [PayloadProperty(IsRequired = false, MappedName = "ta")]
        public string TransactionAffiliation { get; set; }

        /// <summary>
        /// Gets or sets the transaction revenue.
        /// </summary>
        /// <remarks>
        /// Optional. Type: currency
        /// Specifies the total revenue associated with the transaction. This value should include any shipping or tax costs.
        /// Format: &tr=[TRANSACTION_REVENUE]
        /// Example: 12.34
        /// </remarks>
        /// <value>
        /// The transaction revenue.
        /// </value>
        [PayloadProperty(IsRequired = false, MappedName = "tr")]
        public string TransactionRevenue { get; set; }

        /// <summary>
        /// Gets or sets the transaction shipping.
        /// </summary>
        /// <remarks>
        /// Optional. Type: currency
        /// Specifies the total shipping cost of the transaction. In a transaction hit (&t=transation), it sets the total shipping cost for the transaction. In an item hit (&t=item), it sets the shipping cost for an item.
        /// Format: &ts=[TRANSACTION_SHIPPING]
        /// Example: 3.50
        /// </remarks>
        /// <value>
        /// The transaction shipping.
        /// </value>
        [PayloadProperty(IsRequired = false, MappedName = "ts")]
        public string TransactionShipping { get; set; }

        /// <summary>
        /// Gets or sets the transaction tax.
        /// </summary>
        /// <remarks>
        /// Optional. Type: currency
        /// Format: &tt=[TRANSACTION_TAX]
        /// Example: 11.20
        /// </remarks>
        /// <value>
        /// The transaction tax.
        /// </value>
        [PayloadProperty(IsRequired = false, MappedName = "tt")]
        public string TransactionTax { get; set; }

        /// <summary>
        /// Gets or sets the currency code.
        /// </summary>
        /// <remarks>
        /// Optional. When present, this var overrides the default currency setting only once for this transaction
        /// </remarks>
        /// <value>
        /// The currency code.
        /// </value>
        [PayloadProperty(IsRequired = false, MappedName = "cu")]
        public string CurrencyCode { get; set; }
    }
}
