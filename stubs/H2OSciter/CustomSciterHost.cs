// Stand-in for the Sciter engine's .NET host, a renderer that is not rebuilt here: the window shows
// nothing. Each line of standard input is one call of the page,
// "<handler name> <action> [<view-state JSON>]", and each value that the program passes to the
// page's callback is written to standard output, one a line.
using System;
using System.Collections.Generic;
using System.Linq;

namespace H2OSciter
{
    /// <summary>
    /// The setup's window and its host.
    /// </summary>
    public class CustomSciterHost
    {
        private static readonly Queue<Action> PostedActions = new Queue<Action>();

        private readonly Func<string, string, string, SciterValue, bool> _onPageCall;
        private bool _closed;

        /// <summary>
        /// Opens the window; each call of the page goes to onPageCall with the handler name, the
        /// action, the view-state JSON and the page's callback.
        /// </summary>
        public CustomSciterHost(Func<string, string, string, SciterValue, bool> onPageCall)
        {
            _onPageCall = onPageCall;
        }

        /// <summary>
        /// Runs the action after the page call in progress returns.
        /// </summary>
        public static void InvokePost(Action action)
        {
            PostedActions.Enqueue(action);
        }

        /// <summary>
        /// Handles the page's calls until the window is closed or the input ends. An exception from
        /// a call is written to standard error and the window stays open.
        /// </summary>
        public void Run()
        {
            string line;
            while (!_closed && (line = Console.In.ReadLine()) != null)
            {
                string[] call = line.Split(new[] { ' ' }, 3);
                try
                {
                    _onPageCall(call[0], call.ElementAtOrDefault(1), call.ElementAtOrDefault(2),
                        new SciterValue(value => Console.Out.WriteLine(value)));

                    while (PostedActions.Count > 0)
                    {
                        PostedActions.Dequeue().Invoke();
                    }
                }
                catch (Exception exception)
                {
                    Console.Error.WriteLine(exception.Message);
                }
            }
        }

        public void Close()
        {
            _closed = true;
        }
    }
}
