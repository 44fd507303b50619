/*
 * Sets up the generic setup program with one event handler, VDFinishEventHandler, registered under
 * its class name; Run defers to the base.
 */
using System.Collections.Generic;
using GenericSetup.EventHandlers;
using FENVAVEL.EventHandlers;

namespace FENVAVEL
{
    internal class PartnerSetup : GenericSetup.Program
    {
        public PartnerSetup(string[] args) : base(args)
        {
            EventHandlers = new Dictionary<string, IBaseEventHandler>
            {
                { "VDFinishEventHandler", new VDFinishEventHandler() }
            };
        }

        public override void Run()
        {
            base.Run();
        }
    }
}
