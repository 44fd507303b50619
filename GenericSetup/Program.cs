using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GenericSetup.EventHandlers;
using H2OSciter;

namespace GenericSetup
{
    /// <summary>
    /// The setup: reads the settings beside the executable, opens the window and hands each call of
    /// the page to the event handler registered under its name.
    /// </summary>
    public class Program
    {
        #region Constants

        public const string SettingsFileName = "setup.json";

        #endregion

        #region Properties

        /// <summary>
        /// Maps a page's event handler name to its handler.
        /// </summary>
        public Dictionary<string, IBaseEventHandler> EventHandlers { get; set; }

        #endregion

        #region Constructors

        public Program(string[] args)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Runs the setup; returns when its window closes.
        /// </summary>
        public virtual void Run()
        {
            SetupSettings settings =
                SetupSettings.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, SettingsFileName));
            CustomSciterHost window = new CustomSciterHost(OnPageCall);

            foreach (BaseEventHandler handler in EventHandlers.Values.OfType<BaseEventHandler>())
            {
                handler.Configure(settings, window);
            }

            window.Run();
        }

        private bool OnPageCall(string handlerName, string action, string viewState, SciterValue asyncSenderCallback)
        {
            return EventHandlers[handlerName].Run(new SenderArgs { Action = action }, viewState, asyncSenderCallback);
        }

        #endregion
    }
}
