/*
 * Entry point that builds PartnerSetup from the command-line arguments and runs it on an STA
 * thread.
 */
using System;

namespace FENVAVEL
{
    internal class Program
    {
        private static PartnerSetup _program;

        [STAThread]
        static void Main(string[] args)
        {
            _program = new PartnerSetup(args);

            _program.Run();
        }
    }
}
