/*
 * A page control of the view state that adds a checked state.
 */
namespace GenericSetup.DOM
{
    public class DOMCheckBox : IDOMBase
    {
        public bool Checked { get; set; }

        public bool Visible { get; set; }

        public string Value { get; set; }
    }
}
