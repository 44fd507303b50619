namespace GenericSetup.Services
{
    public class CarrierConfiguration
    {
        /// <summary>
        /// The carrier's executable, without ".exe".
        /// </summary>
        public string AppFileName { get; set; }

        /// <summary>
        /// The folder the carrier is installed in; it may hold environment variables.
        /// </summary>
        public string InstallFolder { get; set; }
    }
}
