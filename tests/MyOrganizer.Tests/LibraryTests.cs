/*
 * Drives the feedback form, error reporting, the update checker, the About window, the generated
 * updater, command execution and size formatting, and checks what each one sends, shows or
 * returns. RequestServer catches web traffic by becoming the default proxy while it lives, so a
 * test creates it before the UI sends anything and disposes it to restore the earlier proxy.
 * Requests come back in arrival order through Request. Update tests write a local feed with
 * UpdateXml and pass its path where a feed address is expected. The expectations take the
 * program's version to be 2014.3.22.1614.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MyLib;
using MyLib.Forms;
using Xunit;

namespace MyOrganizer.Tests
{
    /// <summary>
    /// Feedback, error reports, updates, About and the library calls. Web requests go to a local
    /// listener set as the proxy, as http_proxy does for the program.
    /// </summary>
    public class LibraryTests : AppTest
    {
        /// <summary>Answers up to count HTTP requests with 200 and keeps their texts.</summary>
        class RequestServer : IDisposable
        {
            /// <summary>
            /// Port 0 lets the operating system pick a free port, and the constructor reads the
            /// chosen one from LocalEndpoint.
            /// </summary>
            readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            /// <summary>
            /// Captured when the object is built, before the constructor replaces the default
            /// proxy, so that Dispose can put the earlier proxy back.
            /// </summary>
            readonly IWebProxy proxy = WebRequest.DefaultWebProxy;
            /// <summary>
            /// The accept task fills this and Request drains it. The blocking collection lets the
            /// test thread wait for a request that is handled on another thread.
            /// </summary>
            readonly BlockingCollection<string> requests = new BlockingCollection<string>();

            public RequestServer(int count = 1)
            {
                listener.Start();
                WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
                Task.Run(() =>
                {
                    // Serves one connection at a time and stops after count of them, so any
                    // further request gets no answer.
                    for (int i = 0; i < count; i++)
                        using (TcpClient client = listener.AcceptTcpClient())
                        {
                            NetworkStream stream = client.GetStream();
                            var text = new StringBuilder();
                            var buffer = new byte[4096];
                            // Reads until the blank line that ends the headers has arrived. A body
                            // is not waited for, though any part of it that came in the same reads
                            // is kept.
                            while (!text.ToString().Contains("\r\n\r\n"))
                                text.Append(Encoding.ASCII.GetString(buffer, 0, stream.Read(buffer, 0, buffer.Length)));
                            // An empty 200 reply with Connection: close lets the client finish its
                            // request without waiting for more.
                            byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
                            stream.Write(answer, 0, answer.Length);
                            // Turns + into spaces before unescaping, as form encoding needs. For
                            // example, "Great+notes" becomes "Great notes", while an escaped %2B
                            // still comes out as a plus sign.
                            requests.Add(Uri.UnescapeDataString(text.ToString().Replace('+', ' ')));
                        }
                });
            }

            /// <summary>The next request, or null when none comes within 20 seconds.</summary>
            public string Request
            {
                get { string request; return requests.TryTake(out request, 20000) ? request : null; }
            }

            public bool Received
            {
                // Counts only requests already stored, so one still being read is not seen yet.
                get { return requests.Count > 0; }
            }

            public void Dispose()
            {
                // Restores the proxy before stopping, so later web requests no longer go to this
                // listener.
                WebRequest.DefaultWebProxy = proxy;
                listener.Stop();
            }
        }

        string UpdateXml(string version)
        {
            // Each call overwrites the same Info.xml in the test folder, so only the version
            // written last is read.
            string file = Path.Combine(folder, "Info.xml");
            File.WriteAllText(file, "<MyOrganizer><CurrentVersion>" + version + "</CurrentVersion><Changes>Faster search</Changes></MyOrganizer>");
            return file;
        }

        [Fact]
        public void FeedbackPostsTheReportTypeCommentNameAndEmail()
        {
            using (var server = new RequestServer())
            {
                RunUi(() =>
                {
                    var feedback = new frmFeedback();
                    feedback.Show();
                    Get<PromptTextBox>(feedback, "txtComment").Text = "Great notes";
                    Get<PromptTextBox>(feedback, "txtName").Text = "Ann";
                    Click(feedback, "btnSend");
                    PumpUntil(() => feedback.IsDisposed);
                });
                string request = server.Request;
                // The query carries the product name with its version as arg1 and the comment as
                // arg2, as they read after RequestServer's unescaping.
                Assert.StartsWith("POST http://reports.example/feedback.php?arg1=myorganizer v2014.3.22.1614&arg2=Great notes", request);
                Assert.Contains("ReportType: Report Bug", request);
                // The e-mail field is left empty here, and it is sent as NotProvided.
                Assert.Contains("&arg3=Ann&arg4=NotProvided", request);
            }
            Assert.Equal(new[] { "Success" }, messages);
        }

        [Fact]
        public void FeedbackWithoutACommentAsksForOne()
        {
            using (var server = new RequestServer())
            {
                RunUi(() =>
                {
                    var feedback = new frmFeedback();
                    feedback.Show();
                    Click(feedback, "btnSend");
                    Assert.False(feedback.IsDisposed);
                });
                // Gives any request half a second to reach the server before checking that none
                // came.
                Thread.Sleep(500);
                Assert.False(server.Received);
            }
            Assert.Equal(new[] { "Info" }, messages);
        }

        [Fact]
        public void ErrorReportShowsTheMessageThenPostsTheDetails()
        {
            // Throwing gives the exception a stack trace, which the report includes. That is why
            // this test's own method name appears in the request.
            Exception error;
            try { throw new InvalidOperationException("Disk full"); }
            catch (Exception ex) { error = ex; }

            using (var server = new RequestServer())
            {
                RunUi(() => ErrorReporting.Report(new ThreadExceptionEventArgs(error)));
                string request = server.Request;
                Assert.StartsWith("POST http://reports.example/reporterrors.php?", request);
                Assert.Contains("arg2=Disk full", request);
                Assert.Contains("ErrorReportShowsTheMessageThenPostsTheDetails", request);
            }
            Assert.Equal(new[] { "Error" }, messages);
        }

        [Fact]
        public void EveryFeedbackAndErrorReportOfARunIsPosted()
        {
            // Six answers are needed: three feedback posts followed by three error reports, each
            // read back in the order it was sent.
            using (var server = new RequestServer(6))
            {
                RunUi(() =>
                {
                    for (int i = 1; i <= 3; i++)
                    {
                        var feedback = new frmFeedback();
                        feedback.Show();
                        Get<PromptTextBox>(feedback, "txtComment").Text = "Note " + i;
                        Click(feedback, "btnSend");
                        PumpUntil(() => feedback.IsDisposed);
                    }
                });
                for (int i = 1; i <= 3; i++)
                    Assert.Contains("arg2=Note " + i, server.Request);

                for (int i = 1; i <= 3; i++)
                {
                    try { throw new InvalidOperationException("Error " + i); }
                    catch (Exception ex) { RunUi(() => ErrorReporting.Report(new ThreadExceptionEventArgs(ex))); }
                    // Each report is taken before the next exception is thrown, so every request
                    // is matched to its own message.
                    Assert.Contains("arg2=Error " + i, server.Request);
                }
            }
        }

        /// <summary>
        /// Waits up to 20 seconds for either event. It returns the update text, or "none" when the
        /// checker reports no update. The events may come from another thread, hence the
        /// ManualResetEvent.
        /// </summary>
        static string CheckForUpdates(string xmlFileUrl)
        {
            var checker = new UpdateChecker();
            var done = new ManualResetEvent(false);
            string result = null;
            checker.updateAvilableEvent += (s, text) => { result = text; done.Set(); };
            checker.updateNOTAvilableEvent += (s, e) => { result = "none"; done.Set(); };
            checker.CheckForUpdates(xmlFileUrl);
            Assert.True(done.WaitOne(20000));
            return result;
        }

        [Fact]
        public void UpdateCheckSeesANewerVersionButNotAnEqualOneOrAnUnreachableServer()
        {
            // Versions compare by number, not as text. 2014.12.1.1614 counts as newer than
            // 2014.3.22.1614, even though "12" sorts before "3" as a string.
            Assert.Contains("Faster search", CheckForUpdates(UpdateXml("2014.3.22.1615")));
            Assert.Contains("Faster search", CheckForUpdates(UpdateXml("2014.12.1.1614")));
            // An older feed, an equal one and an unreachable one all end in the not-available
            // event. Port 1 on loopback serves as the unreachable address.
            Assert.Equal("none", CheckForUpdates(UpdateXml("2013.12.31.9999")));
            Assert.Equal("none", CheckForUpdates(UpdateXml("2014.3.22.1614")));
            Assert.Equal("none", CheckForUpdates("http://127.0.0.1:1/MyOrganizerInfo.xml"));
        }

        [Fact]
        public void AboutShowsTheProgramAndThatNoUpdateIsAvailable()
        {
            // The feed has the same version as the program, so the About window ends on its
            // latest-version text.
            string xml = UpdateXml("2014.3.22.1614");
            RunUi(() =>
            {
                var about = new frmAbout(xml);
                about.Show();
                Assert.Equal("MyOrganizer", Get<Label>(about, "lblProduct").Text);
                Assert.Equal("Version 2014.3.22.1614", Get<Label>(about, "lblVersion").Text);
                Assert.Equal("Copyright © EvmeLia 2014", Get<Label>(about, "lblCopyright").Text);
                // The update text is set after the check finishes, so the UI is pumped until it
                // changes.
                PumpUntil(() => Get<Label>(about, "lblUpdate").Text.StartsWith("You have the latest version"));
                Assert.StartsWith("You have the latest version", Get<Label>(about, "lblUpdate").Text);
            });
        }

        [Fact]
        public void AboutNoToANewerVersionEndsTheProgram()
        {
            string xml = UpdateXml("2014.12.1.1614");
            // The next message box is answered with No; here that box is the Update Available
            // question, and the answer ends the program.
            messageAnswer = DialogResult.No;
            // Stays true unless the 20-second timer below fires first.
            bool ended = true;
            RunUi(() =>
            {
                var program = new Startup();
                // BeginInvoke queues the About dialog on the main window, so it opens only once
                // Application.Run starts pumping messages.
                Open<frmMain>().BeginInvoke(new Action(() => new frmAbout(xml).ShowDialog()));
                var timeout = new System.Windows.Forms.Timer { Interval = 20000 };
                // If the program never ends by itself, this ends the loop and marks the test as
                // failed instead of letting it hang.
                timeout.Tick += (s, e) => { ended = false; Application.ExitThread(); };
                timeout.Start();
                // Returns when the program's message loop ends, which here should follow from the
                // answer to the update question.
                Application.Run(program);
                timeout.Stop();
                // Runs what the exit left queued, so that it ends nothing of a later test.
                PumpUntil(() => false, 500);
            });
            Assert.True(ended);
            Assert.Equal(new[] { "Update Available" }, messages);
        }

        /// <summary>Runs the updater on the feed and returns its log once it says "Done.".</summary>
        string RunUpdater(Assembly updaterAssembly, string url, string filesToDelete, string program)
        {
            string feed = Path.Combine(folder, "Feed.xml");
            // A random build number in the year 2099 keeps every feed version newer than
            // 2014.3.22.1614.
            File.WriteAllText(feed, "<MyOrganizer><CurrentVersion>2099.1.1." + new Random().Next(100000) + "</CurrentVersion><URL>" + url +
                "</URL><UpdateType>zip</UpdateType><Parameters>None</Parameters><Changes>None</Changes><FilesToDelete>" + filesToDelete + "</FilesToDelete></MyOrganizer>");
            string log = null;
            RunUi(() =>
            {
                // The updater is reached through reflection because its type lives in the assembly
                // built at run time, not in a referenced one.
                var updater = (Form)Activator.CreateInstance(updaterAssembly.GetType("MyLib.Updater.Updater"));
                updater.GetType().GetProperty("xmlFileURL").SetValue(updater, feed);
                updater.GetType().GetProperty("AppVersion").SetValue(updater, new Version("2014.3.22.1614"));
                updater.GetType().GetProperty("appExecutablePath").SetValue(updater, program);
                updater.Show();
                // The log is pumped until "Done." appears; the tests below expect a failed
                // download to end its log with that too.
                Call(updater, "StartUpdate");
                var rtbLog = Get<RichTextBox>(updater, "rtbLog");
                PumpUntil(() => rtbLog.Text.Contains("Done."));
                log = rtbLog.Text;
            });
            return log;
        }

        [Fact]
        public void CheckForUpdatesBuildsTheUpdaterWhichUnpacksTheUpdateWithItsFolders()
        {
            string updater = Path.Combine(Path.GetTempPath(), "MyOrganizer_Updater.exe");
            // Deleting any earlier file makes the wait below see only the newly built one.
            File.Delete(updater);
            UpdateCreator.CreateUpdater(UpdateXml("2014.3.22.1614"), false, true);

            AssemblyName name = null;
            // Polls every 100 ms for up to 600 tries, about a minute. GetAssemblyName throws until
            // a complete assembly file exists.
            for (int i = 0; i < 600 && name == null; i++)
            {
                Thread.Sleep(100);
                try { name = AssemblyName.GetAssemblyName(updater); }
                catch (Exception) { }
            }
            Assert.NotNull(name);

            string copy = Path.Combine(folder, "Updater.exe");
            // A loaded assembly holds its file, so loading a copy keeps the temp file free.
            File.Copy(updater, copy);
            Assembly updaterAssembly = Assembly.LoadFrom(copy);
            string package = Path.Combine(folder, "package");
            // Two nested language folders check that the update rebuilds the folder structure, not
            // only top-level files.
            Directory.CreateDirectory(Path.Combine(package, "lang", "de"));
            Directory.CreateDirectory(Path.Combine(package, "lang", "fr"));
            File.WriteAllText(Path.Combine(package, "lang", "de", "strings.txt"), "Hallo");
            File.WriteAllText(Path.Combine(package, "lang", "fr", "strings.txt"), "Bonjour");
            ZipFile.CreateFromDirectory(package, Path.Combine(folder, "update.zip"));
            string program = Path.Combine(folder, "program");
            Directory.CreateDirectory(program);
            // Both runs below name old.txt in FilesToDelete.
            File.WriteAllText(Path.Combine(program, "old.txt"), "old");

            // A download that fails leaves the program's files as they were.
            Assert.Contains("Error:", RunUpdater(updaterAssembly, new Uri(Path.Combine(folder, "missing.zip")).AbsoluteUri, "old.txt", Path.Combine(program, "Organizer.exe")));
            Assert.True(File.Exists(Path.Combine(program, "old.txt")));

            // With a file URI to the real zip, the contents are unpacked into the program folder
            // and old.txt is removed.
            Assert.Contains("Files updated successfully.", RunUpdater(updaterAssembly, new Uri(Path.Combine(folder, "update.zip")).AbsoluteUri, "old.txt", Path.Combine(program, "Organizer.exe")));
            Assert.Equal("Hallo", File.ReadAllText(Path.Combine(program, "lang", "de", "strings.txt")));
            Assert.Equal("Bonjour", File.ReadAllText(Path.Combine(program, "lang", "fr", "strings.txt")));
            Assert.False(File.Exists(Path.Combine(program, "old.txt")));
        }

        /// <summary>
        /// Returns the exit code passed to CommandExecuted, or -1 if none came. The wait is capped
        /// at 20 seconds.
        /// </summary>
        static int Execute(Action<CMDExecute> start)
        {
            var cmd = new CMDExecute();
            var done = new ManualResetEvent(false);
            int exitCode = -1;
            cmd.CommandExecuted += (s, code) => { exitCode = code; done.Set(); };
            start(cmd);
            Assert.True(done.WaitOne(20000));
            return exitCode;
        }

        [Fact]
        public void CmdExecuteRunsItsCommandsThroughCmdAndReportsTheExitCode()
        {
            string path = Environment.GetEnvironmentVariable("PATH");
            string stubs = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binaries until it finds a folder holding stubs/cmd.exe,
            // wherever the build output sits.
            while (!File.Exists(Path.Combine(stubs, "stubs", "cmd.exe")))
                stubs = Path.GetDirectoryName(stubs);
            // Putting the stubs first on PATH makes a bare cmd resolve to the stub. The finally
            // block restores the old PATH.
            Environment.SetEnvironmentVariable("PATH", Path.Combine(stubs, "stubs") + Path.PathSeparator + path);
            try
            {
                Assert.Equal(3, Execute(cmd => cmd.Execute("exit 3", 0, true, true)));
                DateTime start = DateTime.Now;
                // Two commands with 1 as the second argument. The run must take at least a second,
                // and the exit code reported is the last command's, 4.
                Assert.Equal(4, Execute(cmd => cmd.Execute(new[] { "true", "exit 4" }, 1, true, true)));
                Assert.True(DateTime.Now - start >= TimeSpan.FromSeconds(1));
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        [Fact]
        public void FileSizeConverterPicksTheLargestUnitUpToGigabytes()
        {
            Assert.Equal("500 B", FileSizeConverter.ConvertSize(500));
            // 1536 bytes is 1.5 KB. The expected text is built with the current culture's decimal
            // separator, as the converter's output uses.
            Assert.Equal(1.5.ToString("0.##") + " KB", FileSizeConverter.ConvertSize(1536));
            Assert.Equal("3 MB", FileSizeConverter.ConvertSize(3 * 1024 * 1024));
            // Units stop at GB, so 2 TB shows as 2048 GB.
            Assert.Equal("2048 GB", FileSizeConverter.ConvertSize(2048.0 * 1024 * 1024 * 1024));
        }
    }
}
