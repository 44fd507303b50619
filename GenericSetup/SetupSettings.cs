using System.Collections.Generic;
using System.IO;
using GenericSetup.Services;
using Newtonsoft.Json;

namespace GenericSetup
{
    /// <summary>
    /// The setup's settings file.
    /// </summary>
    public class SetupSettings
    {
        /// <summary>
        /// The carrier; null when the setup has none.
        /// </summary>
        public CarrierConfiguration Carrier { get; set; }

        public string OfferUrl { get; set; }

        /// <summary>
        /// The log file; a relative path is taken from the executable's folder.
        /// </summary>
        public string LogFile { get; set; }

        /// <summary>
        /// The texts that the page's controls name by key.
        /// </summary>
        public Dictionary<string, string> BundleResources { get; set; } = new Dictionary<string, string>();

        public static SetupSettings Load(string path)
        {
            return JsonConvert.DeserializeObject<SetupSettings>(File.ReadAllText(path));
        }
    }
}
