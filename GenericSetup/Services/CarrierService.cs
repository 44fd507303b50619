using System.Diagnostics;
using System.IO;
using GenericSetup.EventHandlers;

namespace GenericSetup.Services
{
    /// <summary>
    /// The program that the setup carries and launches when it finishes.
    /// </summary>
    public class CarrierService
    {
        private readonly FileProvider _fileProvider;
        private readonly LogWriter _logWriter;

        public CarrierService(CarrierConfiguration carrierConfiguration, FileProvider fileProvider, LogWriter logWriter)
        {
            CarrierConfiguration = carrierConfiguration;
            _fileProvider = fileProvider;
            _logWriter = logWriter;
        }

        public CarrierConfiguration CarrierConfiguration { get; }

        /// <summary>
        /// Expands the install folder's environment variables, stores it back and returns it; a
        /// folder that does not exist is logged.
        /// </summary>
        public string ValidateAndUpdateInstalledAppFilePath()
        {
            CarrierConfiguration.InstallFolder = EnvironmentHelper.ExpandEnvironmentVariables(CarrierConfiguration.InstallFolder);

            if (!Directory.Exists(CarrierConfiguration.InstallFolder))
            {
                _logWriter.Error($"Carrier : {CarrierConfiguration.InstallFolder} doesn't exist.");
            }

            return CarrierConfiguration.InstallFolder;
        }

        /// <summary>
        /// Starts the carrier's executable with the arguments; a missing file is only logged.
        /// </summary>
        public void LaunchCarrier(string args)
        {
            string carrierPath = Path.Combine(ValidateAndUpdateInstalledAppFilePath(), $"{CarrierConfiguration.AppFileName}.exe");

            if (_fileProvider.Exists(carrierPath))
            {
                Process.Start(carrierPath, args);
                _logWriter.Info($"LaunchCarrier : {carrierPath} has succesfully launched.");
            }
            else
            {
                _logWriter.Error($"LaunchCarrier : {carrierPath} didn't launch properly. (File not found)");
            }
        }
    }
}
