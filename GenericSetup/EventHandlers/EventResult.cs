namespace GenericSetup.EventHandlers
{
    /// <summary>
    /// The answer to a page call, passed to its callback as JSON.
    /// </summary>
    public class EventResult
    {
        public bool Succeed { get; set; }

        public IViewState ViewState { get; set; }
    }
}
