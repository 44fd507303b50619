/*
 * Keeps one shared ApplicationTracker for the process; Tracker returns null until InitManager has
 * run.
 */
using GAMeasurement;
namespace VD.Core {
    public class ApplicationTrackManager {
        private static readonly string TRACKING_ID = "UA-XXXXXXXX-X";

        private static ApplicationTracker instance;

        public static ApplicationTracker Tracker {
            get { return instance; }
        }

        public static void InitManager() {
            // Each call builds a new tracker with this run's random client ID and replaces any
            // earlier instance.
            instance = new ApplicationTracker(TRACKING_ID, Utils.GetClientID(),"VDownloader");
        }
    }
}
