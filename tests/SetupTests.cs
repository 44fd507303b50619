/*
 * Runs the whole setup in process. Each test writes setup.json beside the test binaries and feeds
 * page calls as standard-input lines. It then checks the answers on standard output, the errors on
 * standard error, the log file, and a record file that small shell scripts append to when the
 * setup starts them as the carrier or the offer.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Starts FENVAVEL through its entry point, with the page's calls typed to the window stand-in.
    /// </summary>
    public class SetupTests : IDisposable
    {
        /// <summary>
        /// {0} fills Visible and {1} fills Value, and Checked is true in every control built from
        /// it. The doubled braces come out single from string.Format, and "$type" names the
        /// control's class.
        /// </summary>
        private const string CheckBox = "{{\"$type\":\"GenericSetup.DOM.DOMCheckBox, GenericSetup\",\"Visible\":{0},\"Checked\":true,\"Value\":\"{1}\"}}";

        private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        private string Record => Path.Combine(_folder, "record.txt");

        private string Log => Path.Combine(_folder, "setup.log");

        public SetupTests()
        {
            Directory.CreateDirectory(Path.Combine(_folder, "Carrier"));
            Environment.SetEnvironmentVariable("SETUP_TEST_FOLDER", _folder);
            // setup.json goes where Program reads it. The install folder only resolves to the
            // Carrier directory made above once CarrierService expands SETUP_TEST_FOLDER. OfferUrl
            // is a recording script, and the absolute LogFile comes through LogWriter's
            // Path.Combine unchanged.
            File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "setup.json"),
                "{\"Carrier\":{\"AppFileName\":\"Carrier\",\"InstallFolder\":\"%SETUP_TEST_FOLDER%/Carrier\"}," +
                $"\"OfferUrl\":\"{WriteRecordingScript("offer.sh", "offer")}\",\"LogFile\":\"{Log}\"," +
                "\"BundleResources\":{\"FINISH_CHECKBOX1\":\"Launch Carrier now\",\"FINISH_CHECKBOX2\":\"Start Carrier with Windows\"}}");
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        private static string ViewState(string checkBox1, string checkBox2)
        {
            return $"{{\"Controls\":{{\"CheckBox1\":{checkBox1},\"CheckBox2\":{checkBox2}}}}}";
        }

        private string WriteRecordingScript(string name, string text)
        {
            string path = Path.Combine(_folder, name);
            // Each run appends the text and then all its arguments as one line: text "carrier "
            // records "carrier -ias" when given -ias, and "carrier " with its trailing space when
            // given none.
            File.WriteAllText(path, $"#!/bin/sh\necho \"{text}$*\" >> {Record}\n");
            Process.Start("chmod", $"+x {path}").WaitForExit();
            return path;
        }

        /// <summary>
        /// Runs the setup on the page calls; returns what it wrote to standard output and error.
        /// </summary>
        private static string[] RunSetup(params string[] pageCalls)
        {
            TextReader input = Console.In;
            TextWriter output = Console.Out, error = Console.Error;
            StringWriter answers = new StringWriter(), errors = new StringWriter();
            try
            {
                // One page call per line; once the lines run out, ReadLine returns null and the
                // host's loop ends.
                Console.SetIn(new StringReader(string.Join("\n", pageCalls)));
                Console.SetOut(answers);
                Console.SetError(errors);
                Assembly.Load("FENVAVEL").EntryPoint.Invoke(null, new object[] { new string[0] });
            }
            finally
            {
                Console.SetIn(input);
                Console.SetOut(output);
                Console.SetError(error);
            }

            return new[] { answers.ToString(), errors.ToString() };
        }

        private string WaitForRecord(int lines)
        {
            // Polls every 100 ms, at most 100 times, until the record has the wanted number of
            // lines, because the scripts run as separate processes; if the file never appears,
            // ReadAllText throws.
            for (int i = 0; i < 100 && (!File.Exists(Record) || File.ReadAllLines(Record).Length < lines); i++)
            {
                Thread.Sleep(100);
            }

            return File.ReadAllText(Record);
        }

        [Fact]
        public void LoadAnswersWithResourceTextsAndKeepsTheFirstState()
        {
            // Both answers must equal the first LOAD's result. The key FINISH_CHECKBOX1 becomes
            // its resource text, "Own text" matches no key and stays, and the answer carries no
            // "$type".
            string[] result = RunSetup(
                "VDFinishEventHandler LOAD " + ViewState(string.Format(CheckBox, "true", "FINISH_CHECKBOX1"), string.Format(CheckBox, "false", "Own text")),
                "VDFinishEventHandler LOAD " + ViewState(string.Format(CheckBox, "true", "FINISH_CHECKBOX2"), string.Format(CheckBox, "true", "Other")));

            string first = "{\"Succeed\":true,\"ViewState\":{\"Controls\":{" +
                "\"CheckBox1\":{\"Checked\":true,\"Visible\":true,\"Value\":\"Launch Carrier now\"}," +
                "\"CheckBox2\":{\"Checked\":true,\"Visible\":false,\"Value\":\"Own text\"}}}}";
            Assert.Equal(first + Environment.NewLine + first + Environment.NewLine, result[0]);
            Assert.Equal("", result[1]);
        }

        [Fact]
        public void ExitLaunchesTheCarrierShowsTheOfferAndEndsTheSetup()
        {
            WriteRecordingScript("Carrier/Carrier.exe", "carrier ");
            string viewState = ViewState(string.Format(CheckBox, "true", "A"), string.Format(CheckBox, "true", "B"));

            // EXIT closes the window, so the host stops reading and the CLOSE_CANCELED line after
            // it is never answered; hence the single output line.
            string[] result = RunSetup("VDFinishEventHandler EXIT " + viewState, "VDFinishEventHandler CLOSE_CANCELED");

            Assert.StartsWith("{\"Succeed\":true,", result[0]);
            Assert.Single(result[0].Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
            // Three lines are expected: the carrier without arguments, the carrier with -ias, and
            // the offer.
            string record = WaitForRecord(3);
            Assert.Contains("carrier \n", record);
            Assert.Contains("carrier -ias\n", record);
            Assert.Contains("offer\n", record);
            Assert.Contains("INFO Setup : finished.", File.ReadAllText(Log));
        }

        [Fact]
        public void ExitSkipsAHiddenBoxAndLogsAMissingCarrier()
        {
            // No Carrier.exe is written here, so the launch is only logged as a missing file, and
            // the hidden second box must add no RunWithWindows entry.
            string viewState = ViewState(string.Format(CheckBox, "true", "A"), string.Format(CheckBox, "false", "B"));

            string[] result = RunSetup("VDFinishEventHandler EXIT " + viewState);

            string log = File.ReadAllText(Log);
            Assert.Contains($"ERROR LaunchCarrier : {_folder}/Carrier/Carrier.exe didn't launch properly. (File not found)", log);
            Assert.DoesNotContain("RunWithWindows", log);
            Assert.Contains("INFO Setup : finished.", log);
            Assert.StartsWith("{\"Succeed\":true,", result[0]);
        }

        [Fact]
        public void CloseRequestIsRefusedOnTheFinishPageAndCloseEndsTheSetup()
        {
            // CLOSE_REQUEST is refused on this page. CLOSE answers and then closes the window, so
            // the last line is never read. No view state is sent, so each answer carries null.
            string[] result = RunSetup(
                "VDFinishEventHandler CLOSE_REQUEST",
                "VDFinishEventHandler CLOSE_CANCELED",
                "VDFinishEventHandler CLOSE",
                "VDFinishEventHandler CLOSE_CANCELED");

            string[] expected =
            {
                "{\"Succeed\":false,\"ViewState\":null}",
                "{\"Succeed\":true,\"ViewState\":null}",
                "{\"Succeed\":true,\"ViewState\":null}",
                ""
            };
            Assert.Equal(string.Join(Environment.NewLine, expected), result[0]);
        }

        [Fact]
        public void ViewStateNamingAnotherTypeIsRefusedAndTheWindowStaysOpen()
        {
            WriteRecordingScript("Carrier/Carrier.exe", "carrier ");
            // The second control names System.Uri. The call's error goes to standard error, the
            // window stays open to answer CLOSE_CANCELED, and the log file is never created.
            string viewState = ViewState(string.Format(CheckBox, "true", "A"), "{\"$type\":\"System.Uri, System\"}");

            string[] result = RunSetup("VDFinishEventHandler EXIT " + viewState, "VDFinishEventHandler CLOSE_CANCELED");

            Assert.Equal("Type 'System.Uri, System' is not expected in the view state." + Environment.NewLine, result[1]);
            Assert.Equal("{\"Succeed\":true,\"ViewState\":null}" + Environment.NewLine, result[0]);
            Assert.False(File.Exists(Log));
        }
    }
}
