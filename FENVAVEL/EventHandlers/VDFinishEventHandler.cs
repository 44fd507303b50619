/*
 * Handles the finish step of the setup UI by routing each request's action name to one of five
 * handlers. Incoming view state is JSON with embedded type names, and each "$type" is checked
 * against an allowed set before the JSON is deserialized into ViewState. The view state returned
 * by LOAD is built once and kept in a field. EXIT reads two checkbox controls to launch Carrier or
 * start it with the "-ias" argument, then shows the offer URL and finishes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using H2OSciter;
using GenericSetup.EventHandlers;
using GenericSetup.DOM;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FENVAVEL.EventHandlers
{
    internal class VDFinishEventHandler : BaseEventHandler
    {
        #region Class Fields

        /// <summary>
        /// Built on the first LOAD and reused by every later LOAD, so the view state sent with
        /// later loads is ignored.
        /// </summary>
        private ViewState _viewState;
        /// <summary>
        /// Maps SenderArgs.Action strings to handlers; the constructor fills it through Initialize,
        /// so it is set before Run can be called.
        /// </summary>
        private Dictionary<string, Func<SenderArgs, IViewState, SciterValue, bool>> _actions;

        #endregion

        #region Class Properties

        protected override bool DisableCloseButton { get; set; } = true;

        #region Classes

        /// <summary>
        /// Deserialization target for the view state; its controls are keyed by name, e.g.
        /// "CheckBox1" or "CheckBox2".
        /// </summary>
        public class ViewState : IViewState
        {
            #region Properties

            public Dictionary<string, IDOMBase> Controls { get; set; }

            #endregion

            #region Constructors

            public ViewState()
            {
                Controls = new Dictionary<string, IDOMBase>();
            }

            #endregion
        }

        #endregion

        #endregion

        #region Constructors

        public VDFinishEventHandler()
        {
            Initialize();
        }

        #endregion

        #region Methods

        #region Initialization

        private void Initialize()
        {
            _actions =
                new Dictionary<string, Func<SenderArgs, IViewState, SciterValue, bool>>()
                {
                    { "LOAD", OnLoad},
                    { "EXIT",OnExit },
                    { "CLOSE_REQUEST", OnCloseRequest },
                    { "CLOSE_CANCELED", OnCloseCanceled },
                    { "CLOSE", OnClose},
                };
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Deserializes the view state if one is given, then dispatches on senderArgs.Action; an
        /// action missing from _actions throws KeyNotFoundException.
        /// </summary>
        public override bool Run(SenderArgs senderArgs, string viewState, SciterValue asyncSenderCallback)
        {
            ViewState viewStateObject = null;

            // A null or empty view state leaves viewStateObject null, and the chosen handler
            // receives null.
            if (!string.IsNullOrEmpty(viewState))
            {
                JsonSerializerSettings deserializerSetting = new JsonSerializerSettings
                {
                    TypeNameHandling =
                        TypeNameHandling
                            .All, //needed to be able to de serialize to a specific object
                };

                // Must run before DeserializeObject, because TypeNameHandling.All lets the JSON
                // choose which types get created.
                EnsureViewStateTypes(viewState);

                viewStateObject =
                    JsonConvert.DeserializeObject<ViewState>(viewState, deserializerSetting);
            }

            return
                _actions[senderArgs.Action].Invoke(senderArgs, viewStateObject, asyncSenderCallback);
        }

        /// <summary>
        /// Walks every property in the parsed JSON and throws JsonSerializationException at the
        /// first "$type" whose value is not a string, does not resolve through Type.GetType, or
        /// fails IsViewStateType. JSON whose root is a plain value rather than an object or array
        /// is not checked.
        /// </summary>
        private static void EnsureViewStateTypes(string json)
        {
            JContainer root = JToken.Parse(json) as JContainer;
            if (root == null)
            {
                return;
            }

            foreach (JProperty property in root.Descendants().OfType<JProperty>())
            {
                if (property.Name != "$type")
                {
                    continue;
                }

                string typeName = property.Value.Type == JTokenType.String ? (string)property.Value : null;
                Type type = string.IsNullOrEmpty(typeName) ? null : Type.GetType(typeName, false);

                if (!IsViewStateType(type))
                {
                    throw new JsonSerializationException($"Type '{typeName}' is not expected in the view state.");
                }
            }
        }

        private static bool IsViewStateType(Type type)
        {
            if (type == null)
            {
                return false;
            }

            // Arrays are judged by their element type, so string[] passes and nested arrays
            // recurse.
            if (type.IsArray)
            {
                return IsViewStateType(type.GetElementType());
            }

            if (type.IsPrimitive || type == typeof(string))
            {
                return true;
            }

            // Generic types from System.Collections.Generic pass only if every type argument
            // passes, e.g. Dictionary<string, IDOMBase>.
            if (type.IsGenericType && type.Namespace == "System.Collections.Generic")
            {
                return type.GetGenericArguments().All(IsViewStateType);
            }

            // Any other type passes only if it is defined in the assembly of IDOMBase or in this
            // handler's assembly.
            return type.Assembly == typeof(IDOMBase).Assembly || type.Assembly == typeof(ViewState).Assembly;
        }

        public override bool OnLoad(SenderArgs senderArgs, IViewState vs, SciterValue asyncSenderCallback)
        {
            ViewState viewStateObject = (ViewState)vs;

            // Builds _viewState only once; when no view state was sent, an empty ViewState is
            // kept.
            if (_viewState == null)
            {
                _viewState = new ViewState();

                if (viewStateObject != null)
                {
                    _viewState = (ViewState)ReplaceControlsValueWithBundleResource(viewStateObject);
                }
            }

            // The callback is called later through InvokePost with the serialized EventResult,
            // while this method returns straight away through base.OnLoad.
            CustomSciterHost.InvokePost(() =>
            {
                EventResult result = new EventResult
                {
                    Succeed = true,
                    ViewState = _viewState
                };

                asyncSenderCallback.Call(new SciterValue(JsonConvert.SerializeObject(result)));
            });

            return base.OnLoad(senderArgs, vs, asyncSenderCallback);
        }

        public override bool OnExit(SenderArgs senderArgs, IViewState vs, SciterValue asyncSenderCallback)
        {
            ViewState viewStateObject = (ViewState)vs;

            if (viewStateObject != null)
            {
				#region Launch Carrier when Finish button is hit.

				// Acts only when the control exists, is checked and is visible; the control under
				// that key must be a DOMCheckBox or the cast throws.
				if (viewStateObject.Controls.ContainsKey("CheckBox1") &&
				    ((DOMCheckBox) viewStateObject.Controls["CheckBox1"]).Checked
				    && viewStateObject.Controls["CheckBox1"].Visible)
				{
					CarrierService?.LaunchCarrier("");
				}

				#endregion

				#region Run Carrier with Windows when Finish button is hit.

				if (viewStateObject.Controls.ContainsKey("CheckBox2") &&
				    ((DOMCheckBox) viewStateObject.Controls["CheckBox2"]).Checked
				    && viewStateObject.Controls["CheckBox2"].Visible)
				{
					RunCarrierWithWindowsOnStartup();
				}

				#endregion
			}

			// Runs whether or not a view state was sent, before finishing through base.OnFinish.
			OfferService.ShowOfferUrl();

			return base.OnFinish(senderArgs, vs, asyncSenderCallback);
        }
        #endregion

        #region Third party programs - Carrier, H2O

	        private void RunCarrierWithWindowsOnStartup()
	        {
		        // The path is the folder returned by ValidateAndUpdateInstalledAppFilePath plus
		        // AppFileName with ".exe", with environment variables expanded afterwards.
		        string carrierPath = EnvironmentHelper.ExpandEnvironmentVariables(
			        System.IO.Path.Combine(CarrierService.ValidateAndUpdateInstalledAppFilePath(),
				        $"{CarrierService.CarrierConfiguration.AppFileName}.exe"));

		        if (_fileProvider.Exists(carrierPath))
		        {
			        // Starts the process without waiting for it; a missing file is only logged as
			        // an error, not thrown.
			        Process.Start(carrierPath, "-ias");
			        _logWriter.Info($"RunWithWindows : {carrierPath} has succesfully launched.");
		        }
		        else
		        {
			        _logWriter.Error($"RunWithWindows : {carrierPath} didn't launch properly. (File not found)");
		        }
			}

		#endregion

		#endregion
	}
}
