/*
 * Checks the measurement trackers against a local HTTP listener that is set as the default web
 * proxy, so each hit a tracker uploads arrives there with its full target address and form body.
 * Each listener test opens a Collector and posts payloads through the application-wide tracker or
 * its own ApplicationTracker. It then takes the hits one by one in arrival order and checks their
 * fields; the last two tests need no listener.
 */
using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.IO;
using GAMeasurement;
using GAMeasurement.Payloads;
using VD.Core;
using Xunit;

// The trackers read WebRequest.DefaultWebProxy and the setup reads the console: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests {

    public class TrackerTests {

        /// <summary>
        /// A listener on 127.0.0.1, set as the default proxy, that answers every POST (the first
        /// one with 500 when asked to) and keeps its address and body.
        /// </summary>
        private sealed class Collector : IDisposable {
            private readonly HttpListener listener = new HttpListener();
            /// <summary>
            /// Filled on the listener's callback thread and drained by NextHit on the test thread,
            /// which can block on it while waiting for a hit.
            /// </summary>
            private readonly BlockingCollection<string> hits = new BlockingCollection<string>();
            private bool failFirst;

            public Collector(bool failFirst = false) {
                this.failFirst = failFirst;
                // Binding to port 0 lets the system pick a free port; the probe is stopped at once
                // so the HTTP listener can take that port.
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();

                listener.Prefixes.Add(string.Format("http://*:{0}/", port));
                listener.Start();
                // Starts the accept loop, which OnRequest re-arms for each following request.
                listener.BeginGetContext(OnRequest, null);
                // From here on, every WebRequest that uses the default proxy is sent to this
                // listener instead of the real endpoint.
                WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", port);
            }

            private void OnRequest(IAsyncResult result) {
                HttpListenerContext context;
                try {
                    context = listener.EndGetContext(result);
                    // Re-armed before this request is handled, so the next upload can be accepted
                    // while this one is read.
                    listener.BeginGetContext(OnRequest, null);
                }
                catch (ObjectDisposedException) {
                    return;
                }
                catch (HttpListenerException) {
                    return;
                }

                using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8)) {
                    // Through a proxy, the request line carries the absolute address, so RawUrl
                    // holds the full collection address. The hit is recorded before its status is
                    // chosen, so even the failed one is kept.
                    hits.Add(context.Request.RawUrl + " " + reader.ReadToEnd());
                }
                if (failFirst) {
                    failFirst = false;
                    context.Response.StatusCode = 500;
                }
                context.Response.Close();
            }

            /// <summary>
            /// The next hit as "address body", or null when none arrives within 10 seconds.
            /// </summary>
            public string NextHit() {
                string hit;
                return hits.TryTake(out hit, TimeSpan.FromSeconds(10)) ? hit : null;
            }

            public void Dispose() {
                listener.Close();
                // Resets the shared default proxy so no later request is sent to the closed
                // listener.
                WebRequest.DefaultWebProxy = null;
            }
        }

        [Fact]
        public void HitIsPostedWithItsFieldsUrlEncodedAndWithoutUnsetOnes() {
            using (Collector collector = new Collector()) {
                ApplicationTrackManager.InitManager();
                // Category holds spaces and an ampersand, which the expected text shows
                // form-encoded as + and %26; Label and queue time are never set, so no el or qt
                // field may appear.
                ApplicationTrackManager.Tracker.PostData(new EventTrackingPayload { Category = "Setup & Run", Action = "Finish" });

                string hit = collector.NextHit();

                // The expected prefix ends in & because more fields follow the event fields; the
                // client and user IDs come from Utils.
                Assert.StartsWith(string.Format("http://www.google-analytics.com/collect v=1&tid=UA-XXXXXXXX-X&cid={0}&uid={1}&t=event&ec=Setup+%26+Run&ea=Finish&",
                    Utils.GetClientID(), Utils.GetUserID()), hit);
                Assert.Contains("&an=VDownloader", hit);
                Assert.DoesNotContain("&el=", hit);
                Assert.DoesNotContain("&qt=", hit);
            }
        }

        [Fact]
        public void HitsOfEveryKindPostedBackToBackAllArriveInOrder() {
            // Each payload is paired with fields its hit must contain. The SessionControlPayload
            // row expects cd=MainForm although that payload sets no screen, and "/" is expected
            // encoded as %2f.
            var sent = new[] {
                Tuple.Create<BasicPayload, string>(new SessionControlPayload { Operation = SessionControlPayload.SessionOperation.end }, "&t=appview&sc=end&cd=MainForm"),
                Tuple.Create<BasicPayload, string>(new AppScreenTrackingPayload { AppName = "App", ScreenName = "Main" }, "&t=appview&an=App&cd=Main"),
                Tuple.Create<BasicPayload, string>(new AppEventTrackingPayload { AppName = "App", AppVersion = "1.0", EventCategory = "C", EventAction = "A" }, "&t=event&an=App&av=1.0&ec=C&ea=A"),
                Tuple.Create<BasicPayload, string>(new EventTrackingPayload { Category = "C", Action = "A", Label = "L" }, "&t=event&ec=C&ea=A&el=L"),
                Tuple.Create<BasicPayload, string>(new PageTrackingPayload { Page = "/finish" }, "&t=pageview&dp=%2ffinish"),
                Tuple.Create<BasicPayload, string>(new ExceptionTrackingPayload { Description = "Crash", IsFatal = true }, "&t=exception&exd=Crash&exf=1"),
                Tuple.Create<BasicPayload, string>(new SocialInteractionsPayload { SocialAction = "like", SocialNetwork = "net", SocialTarget = "/" }, "&t=social&sa=like&sn=net&st=%2f"),
                Tuple.Create<BasicPayload, string>(new UserTimingTrackingPayload { TimingCategory = "load", TimingTime = 42 }, "&t=timing&utc=load&utt=42"),
                Tuple.Create<BasicPayload, string>(new EcommerceTrackingTransactionPayload { TransactionId = "T1", TransactionRevenue = "9.5" }, "&t=transaction&ti=T1&tr=9.5"),
                Tuple.Create<BasicPayload, string>(new EcommerceTrackingItemPayload { TransactionId = "T1", ItemName = "Box" }, "&t=item&ti=T1&in=Box"),
            };

            using (Collector collector = new Collector()) {
                ApplicationTrackManager.InitManager();
                foreach (var hit in sent) {
                    ApplicationTrackManager.Tracker.PostData(hit.Item1);
                }

                foreach (var hit in sent) {
                    // Hits are taken in posting order, so one arriving out of order fails here.
                    // The added & makes each expected value end at a field boundary, so utt=42
                    // could not match utt=420.
                    Assert.Contains(hit.Item2 + "&", collector.NextHit());
                }
            }
        }

        [Fact]
        public void ApplicationNameIsTheTrackersUnlessThePayloadSetsItsOwnAndIsSentOnce() {
            using (Collector collector = new Collector())
            using (ApplicationTracker tracker = new ApplicationTracker("UA-1", "client", "Example")) {
                tracker.PostData(new PageTrackingPayload { Page = "/" });
                tracker.PostData(new AppEventTrackingPayload { AppName = "App", AppVersion = "1.0", EventCategory = "C", EventAction = "A" });

                string page = collector.NextHit();
                // A payload without its own application name gets the tracker's, appended as the
                // last field and sent once.
                Assert.EndsWith("&an=Example", page);
                Assert.Single(page.Split('&'), pair => pair.StartsWith("an="));

                string appEvent = collector.NextHit();
                // AppEventTrackingPayload's AppName replaces the tracker's instead of adding a
                // second an field.
                Assert.Contains("&an=App&", appEvent);
                Assert.Single(appEvent.Split('&'), pair => pair.StartsWith("an="));
            }
        }

        [Fact]
        public void FailedUploadIsDroppedAndTheNextHitIsStillSent() {
            using (Collector collector = new Collector(failFirst: true)) {
                ApplicationTrackManager.InitManager();
                ApplicationTrackManager.Tracker.PostData(new PageTrackingPayload { Page = "/failed" });
                ApplicationTrackManager.Tracker.PostData(new PageTrackingPayload { Page = "/next" });

                // The first upload is answered with 500, yet both hits arrive in order, so a
                // failed upload does not stop the next one.
                Assert.Contains("&dp=%2ffailed&", collector.NextHit());
                Assert.Contains("&dp=%2fnext&", collector.NextHit());
            }
        }

        [Fact]
        public void HitMissingARequiredFieldThrowsAndIsNotSent() {
            using (Collector collector = new Collector()) {
                ApplicationTrackManager.InitManager();

                // Validation throws from PostData itself, so the next hit taken below is the
                // pageview and not the invalid event.
                Exception error = Assert.Throws<Exception>(() => ApplicationTrackManager.Tracker.PostData(new EventTrackingPayload { Action = "A" }));
                Assert.Equal("Property 'Category' is required but not specified", error.Message);

                ApplicationTrackManager.Tracker.PostData(new PageTrackingPayload { Page = "/next" });
                Assert.Contains("&t=pageview&dp=%2fnext&", collector.NextHit());
            }
        }

        [Fact]
        public void EmptyTrackingIdClientIdOrApplicationNameIsRefused() {
            // An empty string counts as missing for each required constructor argument, and
            // ParamName names the one that failed.
            Assert.Equal("trackingID", Assert.Throws<ArgumentNullException>(() => new Tracker("", "client")).ParamName);
            Assert.Equal("clientID", Assert.Throws<ArgumentNullException>(() => new ApplicationTracker("UA-1", "", "App")).ParamName);
            Assert.Equal("applicationName", Assert.Throws<ArgumentNullException>(() => new ApplicationTracker("UA-1", "client", "")).ParamName);
        }

        [Fact]
        public void GetHashIsTheMD5OfTheUtf16TextInUpperCaseHex() {
            // Compared with a fixed 32-digit uppercase hex digest.
            Assert.Equal("CE1473CF80C6B3FDA8E3DFC006ADC315", "abc".GetHash());
        }
    }
}
