namespace GenericSetup.DOM
{
    /// <summary>
    /// A control of the page's view state.
    /// </summary>
    public interface IDOMBase
    {
        bool Visible { get; set; }

        /// <summary>
        /// The control's text, or the key of a bundle resource.
        /// </summary>
        string Value { get; set; }
    }
}
