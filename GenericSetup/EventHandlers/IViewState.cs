using System.Collections.Generic;
using GenericSetup.DOM;

namespace GenericSetup.EventHandlers
{
    /// <summary>
    /// The page's controls by name.
    /// </summary>
    public interface IViewState
    {
        Dictionary<string, IDOMBase> Controls { get; }
    }
}
