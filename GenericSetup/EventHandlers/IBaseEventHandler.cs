using H2OSciter;

namespace GenericSetup.EventHandlers
{
    /// <summary>
    /// Handles the calls of one page.
    /// </summary>
    public interface IBaseEventHandler
    {
        bool Run(SenderArgs senderArgs, string viewState, SciterValue asyncSenderCallback);
    }
}
