using System;
using System.Threading;
using GAMeasurement.Payloads;
using VD.Core;

namespace GAMeasurement.Example {

    /// <summary>
    /// Posts a few hits of different kinds through the application-wide tracker.
    /// </summary>
    internal class Program {

        static void Main(string[] args) {
            ApplicationTrackManager.InitManager();

            ApplicationTrackManager.Tracker.PostData(new SessionControlPayload { Operation = SessionControlPayload.SessionOperation.start });
            ApplicationTrackManager.Tracker.PostData(new AppScreenTrackingPayload { AppName = "Example", ScreenName = "MainForm" });
            ApplicationTrackManager.Tracker.PostData(new EventTrackingPayload { Category = "Example", Action = "Run", Label = "from the README" });
            ApplicationTrackManager.Tracker.PostData(new ExceptionTrackingPayload { Description = "NoError", IsFatal = false });
            ApplicationTrackManager.Tracker.PostData(new SessionControlPayload { Operation = SessionControlPayload.SessionOperation.end });

            // The hits are uploaded one after another in the background; give them time to leave.
            Thread.Sleep(3000);
            ApplicationTrackManager.Tracker.Dispose();
            Console.WriteLine("Posted 5 hits.");
        }
    }
}
