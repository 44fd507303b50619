using System;

namespace GAMeasurement.Payloads {
    /// <summary>
    /// Represents payload that is usually used to track item in the e-commerce system.
    /// </summary>
    public class EcommerceTrackingItemPayload : BasicPayload {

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
        public override string HitType { get { return "item"; } }

        /// <summary>
        /// Gets or sets the transaction identifier.
        /// </summary>
        /// <remarks>
        /// Required. Type: text
        /// Unique transaction ID. This is used to associate items to their associated transaction.
        /// Format: &ti=[TRANSACTION_ID]
        /// Example: OD564
        /// </remarks>
        /// <value>
        /// The transaction id.
        /// </value>
        [PayloadProperty(IsRequired = true, MappedName = "ti")]
        public string TransactionId { get; set; }

        /// <summary>
        /// Gets or sets the name of the item.
        /// </summary>
        /// <remarks>
        /// Required. Type: text
        /// Item name. Required for item hit type.
        /// Format: &in=[ITEM_NAME]
        /// Example: Red Shoe
        /// </remarks>
        /// <value>
        /// The name of the item.
        /// </value>
        [PayloadProperty(IsRequired = true, MappedName = "in")]
        public string ItemName { get; set; }

        /// <summary>
        /// Gets or sets the item price.
        /// </summary>
        /// <remarks>
        /// Optional. Type: currency
        /// Item price. Required for Item hit type.
        /// Format: &ip=[ITEM_PRICE]
        /// Example: 15.25
        /// </remarks>
        /// <value>
        /// The item price.
        /// </value>
        [PayloadProperty(IsRequired = false, MappedName = "ip")]
        public string ItemPrice { get; set; }

        /// <summary>
        /// Gets or sets the quantity of the item.
        /// </summary>
        /// <remarks>
        /// Optional. Type: integer
        /// Item quantity. Required for item hit type.
        /// Format: &iq=[ITEM_QUANTITY]
        /// Example: 1
        /// </remarks>
        /// <value>
        /// The item quantity.
        /// </value>
        [PayloadProperty(IsRequired = false, MappedName = "iq")]
        public string ItemQuantity { get; set; }

        /// <summary>
        /// Gets or sets the item code.
        /// </summary>
        /// <remarks>
        /// Optional. Type: text
        /// Item code / SKU
        /// Format: &ic=[ITEM_CODE]
        /// Example: SKU47
        /// </remarks>
        /// <value>
        /// The item code.
        /// </value>
        [PayloadProperty(IsRequired = false, MappedName = "ic")]
        public string ItemCode { get; set; }

        /// <summary>
        /// Gets or sets the item variation.
        /// </summary>
        /// <remarks>
        /// Optional. Type: text
        /// Item variation / category
        /// Format: &iv=[ITEM_VARIATION]
        /// Example: Green
        /// </remarks>
        /// <value>
        /// The item variation.
        /// </value>
        [PayloadProperty(IsRequired = false, MappedName = "iv")]
        public string ItemVariation { get; set; }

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
