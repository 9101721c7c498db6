/*
 * Tests the engine parsers and the frmURLScrapper window against the StandIn server, which the
 * process's default WebRequest proxy sends every engine request to. Parser tests call each
 * engine's Parse directly. They compare the addresses it hands to the callback with
 * StandIn.Matches and use RequestCount differences to check how many pages were fetched. Window
 * tests queue their body onto one long-lived STA thread through OnUiThread. They set private
 * controls and call private handlers by reflection, and let background scans report back through
 * Pump before asserting. Failure cases point the proxy at a port where nothing listens.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The tests share one stand-in and WebRequest's default proxy, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace URLScrapper.Tests
{
    /// <summary>
    /// xUnit builds one StandIn for all tests in this class and disposes it after the last one, so
    /// the server process starts only once.
    /// </summary>
    public class ScrapperTests : IClassFixture<StandIn>
    {
        private readonly StandIn standIn;

        public ScrapperTests(StandIn standIn)
        {
            this.standIn = standIn;
            // xUnit makes a new instance for each test, so this resets the proxy that the failure
            // tests replace with a dead port.
            WebRequest.DefaultWebProxy = standIn.Proxy;
        }

        /// <summary>
        /// Maps each engine's request-URL prefix, in the form RequestCount matches it, to a call of
        /// that engine's parser with the given keyword and page count; the same keys index
        /// pagesNeeded.
        /// </summary>
        private static Dictionary<string, Action<URLParsed>> Parsers(string keyword, int pages)
        {
            return new Dictionary<string, Action<URLParsed>>
            {
                { "www.google.com/search", up => new GoogleParser().Parse(keyword, 1, pages, 0, up) },
                { "search.yahoo.com/search", up => new YahooParser().Parse(keyword, 1, pages, 0, up) },
                { "www.bing.com/search", up => new BingParser().Parse(keyword, 1, pages, 0, up) },
                { "www.alexa.com/search;", up => new AlexaParser().Parse(keyword, 1, pages, 0, up) },
            };
        }

        [Fact]
        public void EachParserHandsOnEveryMatchInOrderAndStopsAtTheLastPage()
        {
            List<string> expected = standIn.Matches("cars");
            // The range guarantees more matches than one 10-result page holds but fewer than one
            // 100-result page, so the expected page counts differ by engine.
            Assert.InRange(expected.Count, 11, 99);
            // Google and Yahoo ask for 100 results a page, Bing and Alexa get 10.
            var pagesNeeded = new Dictionary<string, int>
            {
                { "www.google.com/search", 1 }, { "search.yahoo.com/search", 1 },
                { "www.bing.com/search", 2 }, { "www.alexa.com/search;", 2 },
            };

            foreach (var parser in Parsers("cars", 10))
            {
                // The request log is shared by all parsers and tests, so pages fetched are
                // measured as a difference from this snapshot.
                int before = standIn.RequestCount(parser.Key);
                var found = new List<string>();
                parser.Value(url => found.Add(url));
                // The stand-in logs each request as it answers it; give the last line time to arrive.
                Thread.Sleep(300);

                // List equality checks order too, so hits must arrive in corpus-file order with
                // none lost or repeated.
                Assert.Equal(expected, found);
                // A parser that kept requesting up to the 10 allowed pages would show a larger
                // difference here.
                Assert.Equal(pagesNeeded[parser.Key], standIn.RequestCount(parser.Key) - before);
            }

            // A reserved character in the keyword reaches the engine as part of the search.
            foreach (var parser in Parsers("cars & coffee", 1))
            {
                var found = new List<string>();
                parser.Value(url => found.Add(url));
                // Matches keeps only entries containing all three strings, the ampersand included.
                Assert.Equal(standIn.Matches("cars", "&", "coffee"), found);
            }
        }

        [Fact]
        public void EveryParserSkipsFailedPagesWithoutCallingBack()
        {
            // FreePort releases its port before returning, so nothing listens there and every page
            // request fails to connect.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + StandIn.FreePort());
            foreach (var parser in Parsers("cars", 3))
            {
                int calls = 0;
                parser.Value(url => calls++);
                Assert.Equal(0, calls);
            }
        }

        [Fact]
        public void ScanListsEachAddressOnceAndEnablesTheInputsAgain()
        {
            List<string> expected = standIn.Matches("cars");
            OnUiThread(form =>
            {
                Field<TextBox>(form, "txtKeyword").Text = "cars";
                // A zero delay lets the scan move from page to page without waiting.
                Field<MaskedTextBox>(form, "txtPageDelay").Text = "0";
                // A second scan in the same window must find its connections free again.
                for (int scan = 0; scan < 2; scan++)
                {
                    // The scan runs on background workers; Pump keeps dispatching messages so
                    // their reports and completions reach the window.
                    Click(form, "btnScan_Click");
                    Pump(() => Status(form) == "Scan Complete");

                    // Sorting removes the effect of engines finishing in any order, while equal
                    // lengths still catch an address listed twice by several engines.
                    Assert.Equal(expected.OrderBy(u => u), Results(form).OrderBy(u => u));
                    Assert.Equal("Total Count: " + expected.Count, Field<ToolStripItem>(form, "lblCount").Text);
                    Assert.True(Field<Button>(form, "btnScan").Enabled);
                    Assert.True(Field<Panel>(form, "pnlInput").Enabled);
                    Assert.False(Field<Button>(form, "btnCancel").Visible);
                }
            });
        }

        [Fact]
        public void ForumsOnlyListsForumSites()
        {
            // Matches lowercases the entry text, so "forum" is found in any letter case in the
            // title or text.
            List<string> expected = standIn.Matches("cars", "forum");
            Assert.NotEmpty(expected);
            OnUiThread(form =>
            {
                Field<TextBox>(form, "txtKeyword").Text = "cars";
                Field<MaskedTextBox>(form, "txtPageDelay").Text = "0";
                Field<CheckBox>(form, "chkForum").Checked = true;
                Click(form, "btnScan_Click");
                Pump(() => Status(form) == "Scan Complete");

                Assert.Equal(expected.OrderBy(u => u), Results(form).OrderBy(u => u));
            });
        }

        [Fact]
        public void CancelStopsTheScanAndGivesBackTheInputs()
        {
            OnUiThread(form =>
            {
                Field<TextBox>(form, "txtKeyword").Text = "cars";
                // A nonzero delay holds Bing and Alexa between pages, so the cancel arrives before
                // their second pages.
                Field<MaskedTextBox>(form, "txtPageDelay").Text = "1";
                // With Google and Yahoo off, only the two workers watched below run.
                Field<CheckBox>(form, "chkGoogle").Checked = false;
                Field<CheckBox>(form, "chkYahoo").Checked = false;
                // Start Scan must stay disabled until the last running engine has stopped.
                var workers = new[] { "bgwBingScan", "bgwAlexaScan" }.Select(n => Field<BackgroundWorker>(form, n)).ToList();
                bool scanEnabledWhileBusy = false;
                foreach (var worker in workers)
                    worker.RunWorkerCompleted += (s, e) =>
                        scanEnabledWhileBusy |= Field<Button>(form, "btnScan").Enabled && workers.Any(w => w.IsBusy);
                Click(form, "btnScan_Click");
                Click(form, "btnCancel_Click");
                // The status is checked right after the cancel handler returns, before Pump lets
                // any worker completion through.
                Assert.Equal("Scan Cancelled", Status(form));
                Pump(() => Field<Button>(form, "btnScan").Enabled && !workers.Any(w => w.IsBusy));
                Assert.False(scanEnabledWhileBusy);

                // Bing's and Alexa's second pages, after the delay, would complete the list.
                Assert.True(Results(form).Count < standIn.Matches("cars").Count);
                Assert.True(Field<Panel>(form, "pnlInput").Enabled);
                Assert.False(Field<Button>(form, "btnCancel").Visible);
            });
        }

        [Fact]
        public void EachMissingInputShowsItsMessageAndStartsNothing()
        {
            // Each case leaves one input empty, or unchecks all four engines, and names the
            // control that should then hold focus.
            var cases = new[]
            {
                new { Field = "txtKeyword", Keyword = "", Pages = "10", Delay = "0", Engines = true },
                new { Field = "txtN", Keyword = "cars", Pages = "", Delay = "0", Engines = true },
                new { Field = "txtPageDelay", Keyword = "cars", Pages = "10", Delay = "", Engines = true },
                new { Field = "chkGoogle", Keyword = "cars", Pages = "10", Delay = "0", Engines = false },
            };
            foreach (var c in cases)
            {
                // Each case gets a fresh window, so inputs and focus from earlier cases don't
                // carry over.
                OnUiThread(form =>
                {
                    Field<TextBox>(form, "txtKeyword").Text = c.Keyword;
                    Field<MaskedTextBox>(form, "txtN").Text = c.Pages;
                    Field<MaskedTextBox>(form, "txtPageDelay").Text = c.Delay;
                    foreach (string engine in new[] { "chkGoogle", "chkYahoo", "chkBing", "chkAlexa" })
                        Field<CheckBox>(form, engine).Checked = c.Engines;

                    // The message box is modal, so Click returns only after CloseMessage's timer
                    // closes it.
                    Assert.Equal("Invalid Input", CloseMessage(form, () => Click(form, "btnScan_Click")));
                    Assert.Same(Field<Control>(form, c.Field), form.ActiveControl);
                    Assert.Equal("Idle Scan Process", Status(form));
                    Assert.True(Field<Button>(form, "btnScan").Enabled);
                });
            }
        }

        [Fact]
        public void NoConnectionShowsConnectionFailedAndStartsNothing()
        {
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + StandIn.FreePort());
            OnUiThread(form =>
            {
                Field<TextBox>(form, "txtKeyword").Text = "cars";
                // Only the keyword is set; the other inputs keep the values the window starts
                // with.
                Assert.Equal("Connection Failed", CloseMessage(form, () => Click(form, "btnScan_Click")));
                Assert.Equal("Idle Scan Process", Status(form));
                Assert.True(Field<Button>(form, "btnScan").Enabled);
                Assert.True(Field<Panel>(form, "pnlInput").Enabled);
            });
        }

        [Fact]
        public void SelectAllAndCtrlASelectTheResultsAndCopyPutsThemOnTheClipboard()
        {
            OnUiThread(form =>
            {
                var results = Field<TextBox>(form, "txtResult");
                results.Text = "http://www.carcare.org/\r\nhttp://www.racingline.tv/\r\n";

                Click(form, "btnSelectAll_Click");
                Assert.Equal(results.Text, results.SelectedText);

                // Handled keeps the box's own Ctrl+A, which runs next, from undoing the selection.
                results.Select(0, 0);
                var ctrlA = new KeyEventArgs(Keys.Control | Keys.A);
                // Calls the key handler directly with a Ctrl+A event, as the text box would raise
                // it on that key.
                Click(form, "txtResult_KeyDown", ctrlA);
                Assert.Equal(results.Text, results.SelectedText);
                Assert.True(ctrlA.Handled);

                // Clearing first ensures the text read back was put there by Copy.
                Clipboard.Clear();
                Click(form, "btnCopy_Click");
                Assert.Equal(results.Text, Clipboard.GetText());
            });
        }

        [Fact]
        public void CloseApplicationClosesTheWindow()
        {
            OnUiThread(form =>
            {
                Click(form, "btnClose_Click");
                // Closing a shown, non-modal window disposes it; Pump lets the close messages be
                // processed.
                Pump(() => form.IsDisposed);
            });
        }

        // Mono's Windows Forms posts every BackgroundWorker report to the thread that first made a
        // WindowsFormsSynchronizationContext, so all windows of the run live on this one thread.
        private static readonly BlockingCollection<Action> uiWork = StartUiThread();

        /// <summary>
        /// Starts the single window thread and returns the queue it drains; actions run one at a
        /// time, in the order queued, until the process ends.
        /// </summary>
        private static BlockingCollection<Action> StartUiThread()
        {
            var work = new BlockingCollection<Action>();
            var thread = new Thread(() =>
            {
                // Installed before any window is created, so BackgroundWorker events from forms
                // made on this thread are posted back to it.
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                foreach (Action action in work.GetConsumingEnumerable()) action();
            });
            // A background thread, so its endless loop does not keep the test process alive.
            thread.IsBackground = true;
            // The clipboard and Windows Forms controls need a single-threaded apartment.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return work;
        }

        /// <summary>Runs the body with a new, shown window on the window thread.</summary>
        private static void OnUiThread(Action<frmURLScrapper> body)
        {
            // Written on the window thread and read only after done.Wait returns, which orders the
            // write before the read.
            Exception error = null;
            var done = new ManualResetEventSlim();
            uiWork.Add(() =>
            {
                var form = new frmURLScrapper();
                try
                {
                    form.Show();
                    body(form);
                }
                catch (Exception e)
                {
                    error = e;
                }
                finally
                {
                    // Disposing in finally removes the window from Application.OpenForms even when
                    // an assertion fails, so a later CloseMessage does not mistake it for a
                    // message box.
                    form.Dispose();
                    done.Set();
                }
            });
            Assert.True(done.Wait(TimeSpan.FromSeconds(60)), "the window's thread did not finish");
            // Capture rethrows the window thread's failure on the test thread and keeps its
            // original stack trace.
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>
        /// Runs on the window thread, processing messages every 10 ms until done returns true, and
        /// fails after 30 s, well inside OnUiThread's 60 s wait.
        /// </summary>
        private static void Pump(Func<bool> done)
        {
            var watch = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(30), "timed out waiting for the window");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>Runs action while a timer closes the message box it opens; returns its caption.</summary>
        private static string CloseMessage(Form form, Action action)
        {
            // Stays null if no other window ever appears.
            string caption = null;
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                // A Windows Forms timer ticks on this thread, and the modal box's own message loop
                // keeps dispatching ticks while action blocks.
                timer.Tick += (s, e) =>
                {
                    // The box is taken to be any open form other than the test window; ticks that
                    // come before it appears just return.
                    Form message = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form);
                    if (message == null) return;
                    timer.Stop();
                    caption = message.Text;
                    message.Close();
                };
                timer.Start();
                action();
            }
            return caption;
        }

        /// <summary>
        /// Reads a private instance field of the form by name; with a wrong name GetField returns
        /// null and the call throws NullReferenceException.
        /// </summary>
        private static T Field<T>(Form form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// Invokes a private event handler by name with the form as sender; exceptions raised
        /// inside arrive wrapped in TargetInvocationException.
        /// </summary>
        private static void Click(Form form, string handler, EventArgs args = null)
        {
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { form, args ?? EventArgs.Empty });
        }

        private static string Status(Form form)
        {
            return Field<ToolStripItem>(form, "lblStatus").Text;
        }

        /// <summary>
        /// Splits on CRLF and drops empty entries, so the trailing line break adds no blank item.
        /// </summary>
        private static List<string> Results(Form form)
        {
            return Field<TextBox>(form, "txtResult").Text
                .Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }
    }
}
