/*
 * Collects URLs for one keyword from up to four search-engine parsers at once, each running Parse
 * on its own BackgroundWorker. btnScan_Click checks the input and the connection, builds the
 * keyword, clears the StopScan flag of each checked engine and starts that engine's worker. Each
 * parser hands every URL it finds to a callback that calls ReportProgress, so AddURL runs on the
 * UI thread and merges all engines into one list without duplicates. When a worker finishes, its
 * handler sets that engine's flag and calls ScanComplete, which restores the form only once all
 * four flags are set and no worker is busy.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace URLScrapper
{
    public partial class frmURLScrapper : Form
    {
        /// <summary>
        /// One parser per engine, kept for the life of the form. Their StopScan flags also serve as
        /// the per-engine "finished or not selected" state that ScanComplete checks.
        /// </summary>
        GoogleParser gp = new GoogleParser() ;
        YahooParser yp = new YahooParser();
        BingParser bp = new BingParser();
        AlexaParser ap = new AlexaParser();

        /// <summary>
        /// Search text read by all four DoWork handlers on worker threads. It is set before any
        /// worker starts and cleared when the whole scan ends.
        /// </summary>
        string Keyword = "";
        DateTime startDate = DateTime.Now;
        /// <summary>
        /// Every distinct URL found in the current scan, across all engines. Only AddURL adds to
        /// it, on the UI thread, and btnScan_Click clears it.
        /// </summary>
        List<string> URLs = new List<string>() ;

        #region Constructor

        public frmURLScrapper()
        {
            InitializeComponent();
        }

        #endregion

        #region General Methods

        private void txtResult_KeyDown(object sender, KeyEventArgs e)
        {
            // Gives the multiline results box a Ctrl+A select-all. Handled keeps Mono's own Ctrl+A
            // from running after it and undoing the selection.
            if (e.Control && e.KeyCode.ToString() == "A")
            {
                txtResult.SelectAll();
                e.Handled = true;
            }
        }

        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            // Select, not SelectAll: Mono drops a SelectAll when the box then takes the focus.
            txtResult.Select(0, txtResult.TextLength);
            txtResult.Focus();
        }

        /// <summary>
        /// TextBox.Copy copies only the current selection, so the whole list is copied only after
        /// Select All or Ctrl+A.
        /// </summary>
        private void btnCopy_Click(object sender, EventArgs e)
        {
            txtResult.Copy();
            txtResult.Focus();
        }

        /// <summary>
        /// The results are cleared before validation, so a rejected scan also leaves the box empty.
        /// Each check shows a message and returns before any flag is changed or any worker is
        /// started.
        /// </summary>
        private void btnScan_Click(object sender, EventArgs e)
        {
            // reset
            URLs.Clear();
            txtResult.Text = "";

            #region Data Validations

            // valdations
            if (string.IsNullOrEmpty(txtKeyword.Text))
            {
                MessageBox.Show("Please enter a keyword to search",
                       "Invalid Input",
                       MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtKeyword.Focus(); return;
            }

            if (string.IsNullOrEmpty(txtN.Text))
            {
                MessageBox.Show("Please the number of pages to search for a keyword",
                       "Invalid Input",
                       MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtN.Focus(); return;
            }

            if (string.IsNullOrEmpty(txtPageDelay.Text))
            {
                MessageBox.Show("Please enter the delay in search between two pages",
                       "Invalid Input",
                       MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtPageDelay.Focus(); return;
            }

            if (!chkGoogle.Checked && !chkYahoo.Checked
                && !chkBing.Checked && !chkAlexa.Checked)
            {
                MessageBox.Show("Please select at least one Search Engine to search from",
                       "Invalid Input",
                       MessageBoxButtons.OK, MessageBoxIcon.Error);
                chkGoogle.Focus(); return;
            }

            // Check for connection to the Internet
            string strPageContent = gp.GetPageContent("http://www.google.com");

            if (string.IsNullOrEmpty(strPageContent))
            {
                MessageBox.Show("Can not connect to Google's website.\nPlease check your Internet connection.",
                       "Connection Failed",
                       MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            #endregion

            // start process
            startDate = DateTime.Now;
            lblStatus.Text = "Scan Running...";
            pbProgress.Value = pbProgress.Minimum;
            tmrProgress.Start();
            btnScan.Enabled = false;
            btnCancel.Enabled = true;
            btnCancel.Visible = true;
            pnlInput.Enabled = false;

            // With the forum option on, the keyword cars becomes "cars" and "Forum", quotes
            // included.
            if (chkForum.Checked == true)
            {
                Keyword = "\"" + txtKeyword.Text + "\" and \"Forum\"";
            }
            else
            {
                Keyword = txtKeyword.Text;
            }

            lblCount.Text = "Total Count: 0";

            // set scan options
            gp.StopScan = true;
            yp.StopScan = true;
            bp.StopScan = true;
            ap.StopScan = true;

            // start scanning
            if (chkGoogle.Checked)
            {
                gp.StopScan = false;
                bgwGoogleScan.RunWorkerAsync();
            }

            if (chkYahoo.Checked)
            {
                yp.StopScan = false;
                bgwYahooScan.RunWorkerAsync();
            }

            if (chkBing.Checked)
            {
                bp.StopScan = false;
                bgwBingScan.RunWorkerAsync();
            }

            if (chkAlexa.Checked)
            {
                ap.StopScan = false;
                bgwAlexaScan.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Called on the worker thread from inside Parse. ReportProgress moves the URL to
        /// ProgressChanged on the UI thread, and the handlers ignore the percentage of 1.
        /// </summary>
        private void GoogleProcessAddressParsed(string URL)
        {
            bgwGoogleScan.ReportProgress(1, URL);
        }

        private void YahooProcessAddressParsed(string URL)
        {
            bgwYahooScan.ReportProgress(1, URL);
        }

        private void BingProcessAddressParsed(string URL)
        {
            bgwBingScan.ReportProgress(1, URL);
        }

        private void AlexaProcessAddressParsed(string URL)
        {
            bgwAlexaScan.ReportProgress(1, URL);
        }

        #endregion

        #region Google Scan

        /// <summary>
        /// Reads the masked boxes from the worker thread; pnlInput is disabled while the scan runs,
        /// so their values stay fixed. Validation has already rejected empty text, so
        /// Convert.ToInt32 gets digits, for example "10" gives 10. An exception thrown here ends up
        /// in RunWorkerCompleted's e.Error, which the handler does not read.
        /// </summary>
        private void bgwGoogleScan_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            //parse google
            gp.Parse(Keyword, 1,
               Convert.ToInt32(txtN.Text),
               Convert.ToInt32(txtPageDelay.Text),
                new URLParsed(GoogleProcessAddressParsed));
        }

        /// <summary>
        /// Sets the flag whether the worker ended normally, was cancelled or failed.
        /// </summary>
        private void bgwGoogleScan_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            gp.StopScan = true;
            ScanComplete();
        }

        private void ScanComplete()
        {
            // Runs once per finished worker, but resets the form only when the four engines have
            // set their StopScan flags and no worker is still running, as after a cancel.
            if (gp.StopScan && yp.StopScan
                && bp.StopScan && ap.StopScan
                && !bgwGoogleScan.IsBusy && !bgwYahooScan.IsBusy
                && !bgwBingScan.IsBusy && !bgwAlexaScan.IsBusy)
            {
                // reset progress bar
                lblStatus.Text = "Scan Complete";
                // Example: with Google and Bing checked, Google finishing first does nothing
                // because bp.StopScan is still false. Bing finishing then resets the form. After a
                // cancel, this also replaces "Scan Cancelled" with "Scan Complete".
                tmrProgress.Stop();
                pbProgress.Value = pbProgress.Maximum;
                btnScan.Enabled = true;
                btnCancel.Visible = false;
                pnlInput.Enabled = true;
                Keyword = "";
            }
        }

        /// <summary>
        /// Shows elapsed time as minutes:seconds:milliseconds with hours dropped, so 1h02m05.250s
        /// shows as ...02:05:250. The bar moves one step per tick and wraps at Maximum. It shows
        /// that the scan is active, not how far it has got.
        /// </summary>
        private void tmrProgress_Tick(object sender, EventArgs e)
        {
            TimeSpan ts;
            string elapsedTime;
            ts = DateTime.Now.Subtract(startDate);
            elapsedTime = "  ..." + ts.Minutes.ToString("00") + ":"
                + ts.Seconds.ToString("00") + ":"
                + ts.Milliseconds.ToString("000");
            lblScanDuration.Text = elapsedTime;

            pbProgress.Value += 1;
            if (pbProgress.Value >= pbProgress.Maximum)
            {
                pbProgress.Value = pbProgress.Minimum;
            }
        }

        private void bgwGoogleScan_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            AddURL((string)e.UserState);
        }

        private void AddURL(string URL)
        {
            // dosen't contain, add
            if (!URLs.Contains(URL))
            {
                URLs.Add(URL);
                txtResult.Text += URL + "\r\n";
                lblCount.Text = "Total Count: " + URLs.Count;
            }
        }

        /// <summary>
        /// None of the DoWork handlers reads CancellationPending, so each worker ends only when its
        /// Parse call returns. The form is re-enabled later by ScanComplete; btnScan stays disabled
        /// until then.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // set scan options
            gp.StopScan = true;
            yp.StopScan = true;
            bp.StopScan = true;
            ap.StopScan = true;

            bgwGoogleScan.CancelAsync();
            bgwYahooScan.CancelAsync();
            bgwBingScan.CancelAsync();
            bgwAlexaScan.CancelAsync();

            lblStatus.Text = "Scan Cancelled";
            tmrProgress.Stop();
            btnCancel.Enabled = false;
        }

        #endregion

        #region Yahoo Scan

        /// <summary>
        /// Same pattern as the Google worker, using the Yahoo parser and callback.
        /// </summary>
        private void bgwYahooScan_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            //parse yahoo
            yp.Parse(Keyword, 1,
                Convert.ToInt32(txtN.Text),
                Convert.ToInt32(txtPageDelay.Text),
                new URLParsed(YahooProcessAddressParsed));
        }

        private void bgwYahooScan_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            AddURL((string)e.UserState);
        }

        /// <summary>
        /// Marks Yahoo finished whatever the outcome, then lets ScanComplete decide whether the
        /// whole scan is over.
        /// </summary>
        private void bgwYahooScan_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            yp.StopScan = true;
            ScanComplete();
        }

        #endregion

        #region Bing Scan

        /// <summary>
        /// Same pattern as the Google worker, using the Bing parser and callback.
        /// </summary>
        private void bgwBingScan_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            //parse bing
            bp.Parse(Keyword, 1,
                Convert.ToInt32(txtN.Text),
               Convert.ToInt32(txtPageDelay.Text),
                new URLParsed(BingProcessAddressParsed));
        }

        private void bgwBingScan_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            AddURL((string)e.UserState);
        }

        private void bgwBingScan_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            bp.StopScan = true;
            ScanComplete();
        }

        #endregion

        #region Alexa Scan

        /// <summary>
        /// Same pattern as the Google worker, using the Alexa parser and callback.
        /// </summary>
        private void bgwAlexaScan_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            //parse alexa
            ap.Parse(Keyword, 1,
                Convert.ToInt32(txtN.Text),
                Convert.ToInt32(txtPageDelay.Text),
                new URLParsed(AlexaProcessAddressParsed));
        }

        private void bgwAlexaScan_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            AddURL((string)e.UserState);
        }

        /// <summary>
        /// Marks Alexa finished, the last of the four flags ScanComplete checks.
        /// </summary>
        private void bgwAlexaScan_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            ap.StopScan = true;
            ScanComplete();
        }

        #endregion

        /// <summary>
        /// Closing the form runs Dispose, which disposes components, including tmrProgress.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
