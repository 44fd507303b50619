using System.Collections.Generic;
using GenericSetup.DOM;
using GenericSetup.Services;
using H2OSciter;
using Newtonsoft.Json;

namespace GenericSetup.EventHandlers
{
    /// <summary>
    /// A page's event handler: the actions that every page shares, and the services that the
    /// settings describe.
    /// </summary>
    public abstract class BaseEventHandler : IBaseEventHandler
    {
        #region Class Fields

        protected readonly FileProvider _fileProvider = new FileProvider();
        protected LogWriter _logWriter;
        private Dictionary<string, string> _bundleResources;
        private CustomSciterHost _window;

        #endregion

        #region Class Properties

        /// <summary>
        /// When set, the page's request to close the window is refused.
        /// </summary>
        protected virtual bool DisableCloseButton { get; set; }

        /// <summary>
        /// The carrier; null when the settings name none.
        /// </summary>
        protected CarrierService CarrierService { get; private set; }

        protected OfferService OfferService { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Takes the settings' services, and the window that the handler answers and closes.
        /// </summary>
        internal void Configure(SetupSettings settings, CustomSciterHost window)
        {
            _window = window;
            _bundleResources = settings.BundleResources;
            _logWriter = new LogWriter(settings.LogFile);
            CarrierService = settings.Carrier == null ? null : new CarrierService(settings.Carrier, _fileProvider, _logWriter);
            OfferService = new OfferService(settings.OfferUrl, _logWriter);
        }

        public abstract bool Run(SenderArgs senderArgs, string viewState, SciterValue asyncSenderCallback);

        public virtual bool OnLoad(SenderArgs senderArgs, IViewState vs, SciterValue asyncSenderCallback)
        {
            return true;
        }

        /// <summary>
        /// Leaves the setup without finishing it.
        /// </summary>
        public virtual bool OnExit(SenderArgs senderArgs, IViewState vs, SciterValue asyncSenderCallback)
        {
            return OnClose(senderArgs, vs, asyncSenderCallback);
        }

        /// <summary>
        /// Completes the setup and closes the window.
        /// </summary>
        public virtual bool OnFinish(SenderArgs senderArgs, IViewState vs, SciterValue asyncSenderCallback)
        {
            _logWriter.Info("Setup : finished.");
            return OnClose(senderArgs, vs, asyncSenderCallback);
        }

        public virtual bool OnCloseRequest(SenderArgs senderArgs, IViewState vs, SciterValue asyncSenderCallback)
        {
            return Answer(!DisableCloseButton, vs, asyncSenderCallback);
        }

        public virtual bool OnCloseCanceled(SenderArgs senderArgs, IViewState vs, SciterValue asyncSenderCallback)
        {
            return Answer(true, vs, asyncSenderCallback);
        }

        public virtual bool OnClose(SenderArgs senderArgs, IViewState vs, SciterValue asyncSenderCallback)
        {
            _window.Close();
            return Answer(true, vs, asyncSenderCallback);
        }

        /// <summary>
        /// Gives each control whose value is the key of a bundle resource that resource's text.
        /// </summary>
        protected IViewState ReplaceControlsValueWithBundleResource(IViewState viewState)
        {
            foreach (IDOMBase control in viewState.Controls.Values)
            {
                if (control?.Value != null && _bundleResources.TryGetValue(control.Value, out string text))
                {
                    control.Value = text;
                }
            }

            return viewState;
        }

        /// <summary>
        /// Answers the page through its callback, after the call returns.
        /// </summary>
        private static bool Answer(bool succeed, IViewState vs, SciterValue asyncSenderCallback)
        {
            CustomSciterHost.InvokePost(() =>
            {
                EventResult result = new EventResult
                {
                    Succeed = succeed,
                    ViewState = vs
                };

                asyncSenderCallback.Call(new SciterValue(JsonConvert.SerializeObject(result)));
            });

            return true;
        }

        #endregion
    }
}
