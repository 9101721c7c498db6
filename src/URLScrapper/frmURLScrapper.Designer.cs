namespace URLScrapper
{
	partial class frmURLScrapper
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblD2;
		private System.Windows.Forms.StatusStrip stsStatus;
		private System.Windows.Forms.ToolStripStatusLabel lblStatus;
		private System.Windows.Forms.ToolStripProgressBar pbProgress;
		private System.Windows.Forms.ToolStripStatusLabel lblScanDuration;
		private System.Windows.Forms.ToolStripStatusLabel lblCount;
		private System.ComponentModel.BackgroundWorker bgwGoogleScan;
		private System.Windows.Forms.Panel pnlEngines;
		private System.Windows.Forms.CheckBox chkAlexa;
		private System.Windows.Forms.CheckBox chkBing;
		private System.Windows.Forms.CheckBox chkYahoo;
		private System.Windows.Forms.CheckBox chkGoogle;
		private System.Windows.Forms.TextBox txtResult;
		private System.Windows.Forms.Button btnCopy;
		private System.Windows.Forms.Label lblD1;
		private System.Windows.Forms.Label lblN2;
		private System.Windows.Forms.MaskedTextBox txtPageDelay;
		private System.Windows.Forms.Label lblN1;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Label lblLookup;
		private System.Windows.Forms.Label lblUserInput;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Timer tmrProgress;
		private System.Windows.Forms.Label lblAddress;
		private System.Windows.Forms.Label lblKeyword;
		private System.Windows.Forms.Panel pnlInput;
		private System.Windows.Forms.MaskedTextBox txtN;
		private System.Windows.Forms.TextBox txtKeyword;
		private System.Windows.Forms.Button btnScan;
		private System.Windows.Forms.Button btnSelectAll;
		private System.ComponentModel.BackgroundWorker bgwYahooScan;
		private System.ComponentModel.BackgroundWorker bgwBingScan;
		private System.ComponentModel.BackgroundWorker bgwAlexaScan;
		private System.Windows.Forms.CheckBox chkForum;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmURLScrapper));
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblD2 = new System.Windows.Forms.Label();
            this.stsStatus = new System.Windows.Forms.StatusStrip();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.pbProgress = new System.Windows.Forms.ToolStripProgressBar();
            this.lblScanDuration = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblCount = new System.Windows.Forms.ToolStripStatusLabel();
            this.bgwGoogleScan = new System.ComponentModel.BackgroundWorker();
            this.pnlEngines = new System.Windows.Forms.Panel();
            this.chkAlexa = new System.Windows.Forms.CheckBox();
            this.chkBing = new System.Windows.Forms.CheckBox();
            this.chkYahoo = new System.Windows.Forms.CheckBox();
            this.chkGoogle = new System.Windows.Forms.CheckBox();
            this.txtResult = new System.Windows.Forms.TextBox();
            this.btnCopy = new System.Windows.Forms.Button();
            this.lblD1 = new System.Windows.Forms.Label();
            this.lblN2 = new System.Windows.Forms.Label();
            this.txtPageDelay = new System.Windows.Forms.MaskedTextBox();
            this.lblN1 = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblLookup = new System.Windows.Forms.Label();
            this.lblUserInput = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tmrProgress = new System.Windows.Forms.Timer(this.components);
            this.lblAddress = new System.Windows.Forms.Label();
            this.lblKeyword = new System.Windows.Forms.Label();
            this.pnlInput = new System.Windows.Forms.Panel();
            this.txtN = new System.Windows.Forms.MaskedTextBox();
            this.txtKeyword = new System.Windows.Forms.TextBox();
            this.btnScan = new System.Windows.Forms.Button();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.bgwYahooScan = new System.ComponentModel.BackgroundWorker();
            this.bgwBingScan = new System.ComponentModel.BackgroundWorker();
            this.bgwAlexaScan = new System.ComponentModel.BackgroundWorker();
            this.chkForum = new System.Windows.Forms.CheckBox();
            this.stsStatus.SuspendLayout();
            this.pnlEngines.SuspendLayout();
            this.pnlInput.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.lblTitle.Location = new System.Drawing.Point(6, 7);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(110, 17);
            this.lblTitle.TabIndex = 47;
            this.lblTitle.Text = "URL Scrapper";
            // 
            // lblD2
            // 
            this.lblD2.AutoSize = true;
            this.lblD2.Location = new System.Drawing.Point(132, 86);
            this.lblD2.Name = "lblD2";
            this.lblD2.Size = new System.Drawing.Size(93, 13);
            this.lblD2.TabIndex = 22;
            this.lblD2.Text = "seconds per Page";
            // 
            // stsStatus
            // 
            this.stsStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus,
            this.pbProgress,
            this.lblScanDuration,
            this.lblCount});
            this.stsStatus.Location = new System.Drawing.Point(0, 419);
            this.stsStatus.Name = "stsStatus";
            this.stsStatus.Size = new System.Drawing.Size(489, 22);
            this.stsStatus.TabIndex = 50;
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(91, 17);
            this.lblStatus.Text = "Idle Scan Process";
            // 
            // pbProgress
            // 
            this.pbProgress.Name = "pbProgress";
            this.pbProgress.Size = new System.Drawing.Size(100, 16);
            // 
            // lblScanDuration
            // 
            this.lblScanDuration.Name = "lblScanDuration";
            this.lblScanDuration.Size = new System.Drawing.Size(0, 17);
            // 
            // lblCount
            // 
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(76, 17);
            this.lblCount.Text = "Total Count: 0";
            // 
            // bgwGoogleScan
            // 
            this.bgwGoogleScan.WorkerReportsProgress = true;
            this.bgwGoogleScan.WorkerSupportsCancellation = true;
            this.bgwGoogleScan.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwGoogleScan_DoWork);
            this.bgwGoogleScan.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwGoogleScan_RunWorkerCompleted);
            this.bgwGoogleScan.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwGoogleScan_ProgressChanged);
            // 
            // pnlEngines
            // 
            this.pnlEngines.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlEngines.Controls.Add(this.chkAlexa);
            this.pnlEngines.Controls.Add(this.chkBing);
            this.pnlEngines.Controls.Add(this.chkYahoo);
            this.pnlEngines.Controls.Add(this.chkGoogle);
            this.pnlEngines.Location = new System.Drawing.Point(307, 58);
            this.pnlEngines.Name = "pnlEngines";
            this.pnlEngines.Size = new System.Drawing.Size(172, 114);
            this.pnlEngines.TabIndex = 56;
            // 
            // chkAlexa
            // 
            this.chkAlexa.AutoSize = true;
            this.chkAlexa.Checked = true;
            this.chkAlexa.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAlexa.Location = new System.Drawing.Point(12, 86);
            this.chkAlexa.Name = "chkAlexa";
            this.chkAlexa.Size = new System.Drawing.Size(52, 17);
            this.chkAlexa.TabIndex = 3;
            this.chkAlexa.Text = "Alexa";
            this.chkAlexa.UseVisualStyleBackColor = true;
            // 
            // chkBing
            // 
            this.chkBing.AutoSize = true;
            this.chkBing.Checked = true;
            this.chkBing.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBing.Location = new System.Drawing.Point(12, 60);
            this.chkBing.Name = "chkBing";
            this.chkBing.Size = new System.Drawing.Size(47, 17);
            this.chkBing.TabIndex = 2;
            this.chkBing.Text = "Bing";
            this.chkBing.UseVisualStyleBackColor = true;
            // 
            // chkYahoo
            // 
            this.chkYahoo.AutoSize = true;
            this.chkYahoo.Checked = true;
            this.chkYahoo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkYahoo.Location = new System.Drawing.Point(12, 34);
            this.chkYahoo.Name = "chkYahoo";
            this.chkYahoo.Size = new System.Drawing.Size(57, 17);
            this.chkYahoo.TabIndex = 1;
            this.chkYahoo.Text = "Yahoo";
            this.chkYahoo.UseVisualStyleBackColor = true;
            // 
            // chkGoogle
            // 
            this.chkGoogle.AutoSize = true;
            this.chkGoogle.Checked = true;
            this.chkGoogle.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkGoogle.Location = new System.Drawing.Point(12, 8);
            this.chkGoogle.Name = "chkGoogle";
            this.chkGoogle.Size = new System.Drawing.Size(60, 17);
            this.chkGoogle.TabIndex = 0;
            this.chkGoogle.Text = "Google";
            this.chkGoogle.UseVisualStyleBackColor = true;
            // 
            // txtResult
            // 
            this.txtResult.Location = new System.Drawing.Point(9, 218);
            this.txtResult.Multiline = true;
            this.txtResult.Name = "txtResult";
            this.txtResult.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtResult.Size = new System.Drawing.Size(469, 166);
            this.txtResult.TabIndex = 57;
            this.txtResult.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtResult_KeyDown);
            // 
            // btnCopy
            // 
            this.btnCopy.Location = new System.Drawing.Point(101, 390);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(119, 23);
            this.btnCopy.TabIndex = 59;
            this.btnCopy.Text = "Copy to Clipboard";
            this.btnCopy.UseVisualStyleBackColor = true;
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // lblD1
            // 
            this.lblD1.AutoSize = true;
            this.lblD1.Location = new System.Drawing.Point(9, 86);
            this.lblD1.Name = "lblD1";
            this.lblD1.Size = new System.Drawing.Size(62, 13);
            this.lblD1.TabIndex = 21;
            this.lblD1.Text = "Scan Delay";
            // 
            // lblN2
            // 
            this.lblN2.AutoSize = true;
            this.lblN2.Location = new System.Drawing.Point(132, 60);
            this.lblN2.Name = "lblN2";
            this.lblN2.Size = new System.Drawing.Size(90, 13);
            this.lblN2.TabIndex = 22;
            this.lblN2.Text = "for each Location";
            // 
            // txtPageDelay
            // 
            this.txtPageDelay.Location = new System.Drawing.Point(77, 83);
            this.txtPageDelay.Mask = "00000";
            this.txtPageDelay.Name = "txtPageDelay";
            this.txtPageDelay.Size = new System.Drawing.Size(49, 20);
            this.txtPageDelay.TabIndex = 22;
            this.txtPageDelay.Text = "3";
            this.txtPageDelay.ValidatingType = typeof(int);
            // 
            // lblN1
            // 
            this.lblN1.AutoSize = true;
            this.lblN1.Location = new System.Drawing.Point(9, 60);
            this.lblN1.Name = "lblN1";
            this.lblN1.Size = new System.Drawing.Size(65, 13);
            this.lblN1.TabIndex = 2;
            this.lblN1.Text = "Scan Pages";
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(356, 390);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(123, 23);
            this.btnClose.TabIndex = 54;
            this.btnClose.Text = "Close Application";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblLookup
            // 
            this.lblLookup.AutoSize = true;
            this.lblLookup.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLookup.Location = new System.Drawing.Point(304, 38);
            this.lblLookup.Name = "lblLookup";
            this.lblLookup.Size = new System.Drawing.Size(175, 17);
            this.lblLookup.TabIndex = 55;
            this.lblLookup.Text = "Search Engines to Lookup";
            // 
            // lblUserInput
            // 
            this.lblUserInput.AutoSize = true;
            this.lblUserInput.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUserInput.Location = new System.Drawing.Point(6, 38);
            this.lblUserInput.Name = "lblUserInput";
            this.lblUserInput.Size = new System.Drawing.Size(73, 17);
            this.lblUserInput.TabIndex = 51;
            this.lblUserInput.Text = "User Input";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(307, 178);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(87, 23);
            this.btnCancel.TabIndex = 52;
            this.btnCancel.Text = "Cancel Scan";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Visible = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // tmrProgress
            // 
            this.tmrProgress.Tick += new System.EventHandler(this.tmrProgress_Tick);
            // 
            // lblAddress
            // 
            this.lblAddress.AutoSize = true;
            this.lblAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAddress.Location = new System.Drawing.Point(6, 198);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(108, 17);
            this.lblAddress.TabIndex = 53;
            this.lblAddress.Text = "URLs Scrapped";
            // 
            // lblKeyword
            // 
            this.lblKeyword.AutoSize = true;
            this.lblKeyword.Location = new System.Drawing.Point(8, 11);
            this.lblKeyword.Name = "lblKeyword";
            this.lblKeyword.Size = new System.Drawing.Size(48, 13);
            this.lblKeyword.TabIndex = 0;
            this.lblKeyword.Text = "Keyword";
            // 
            // pnlInput
            // 
            this.pnlInput.BackColor = System.Drawing.SystemColors.Control;
            this.pnlInput.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlInput.Controls.Add(this.chkForum);
            this.pnlInput.Controls.Add(this.lblD2);
            this.pnlInput.Controls.Add(this.lblN2);
            this.pnlInput.Controls.Add(this.txtPageDelay);
            this.pnlInput.Controls.Add(this.lblD1);
            this.pnlInput.Controls.Add(this.lblKeyword);
            this.pnlInput.Controls.Add(this.txtN);
            this.pnlInput.Controls.Add(this.txtKeyword);
            this.pnlInput.Controls.Add(this.lblN1);
            this.pnlInput.ForeColor = System.Drawing.SystemColors.ControlText;
            this.pnlInput.Location = new System.Drawing.Point(9, 58);
            this.pnlInput.Name = "pnlInput";
            this.pnlInput.Size = new System.Drawing.Size(289, 114);
            this.pnlInput.TabIndex = 49;
            // 
            // txtN
            // 
            this.txtN.Location = new System.Drawing.Point(78, 57);
            this.txtN.Mask = "00000";
            this.txtN.Name = "txtN";
            this.txtN.Size = new System.Drawing.Size(49, 20);
            this.txtN.TabIndex = 7;
            this.txtN.Text = "10";
            this.txtN.ValidatingType = typeof(int);
            // 
            // txtKeyword
            // 
            this.txtKeyword.Location = new System.Drawing.Point(77, 8);
            this.txtKeyword.Name = "txtKeyword";
            this.txtKeyword.Size = new System.Drawing.Size(200, 20);
            this.txtKeyword.TabIndex = 1;
            // 
            // btnScan
            // 
            this.btnScan.Location = new System.Drawing.Point(400, 178);
            this.btnScan.Name = "btnScan";
            this.btnScan.Size = new System.Drawing.Size(79, 23);
            this.btnScan.TabIndex = 48;
            this.btnScan.Text = "Start Scan";
            this.btnScan.UseVisualStyleBackColor = true;
            this.btnScan.Click += new System.EventHandler(this.btnScan_Click);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Location = new System.Drawing.Point(9, 390);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(86, 23);
            this.btnSelectAll.TabIndex = 58;
            this.btnSelectAll.Text = "Select All";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // bgwYahooScan
            // 
            this.bgwYahooScan.WorkerReportsProgress = true;
            this.bgwYahooScan.WorkerSupportsCancellation = true;
            this.bgwYahooScan.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwYahooScan_DoWork);
            this.bgwYahooScan.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwYahooScan_RunWorkerCompleted);
            this.bgwYahooScan.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwYahooScan_ProgressChanged);
            // 
            // bgwBingScan
            // 
            this.bgwBingScan.WorkerReportsProgress = true;
            this.bgwBingScan.WorkerSupportsCancellation = true;
            this.bgwBingScan.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwBingScan_DoWork);
            this.bgwBingScan.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwBingScan_RunWorkerCompleted);
            this.bgwBingScan.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwBingScan_ProgressChanged);
            // 
            // bgwAlexaScan
            // 
            this.bgwAlexaScan.WorkerReportsProgress = true;
            this.bgwAlexaScan.WorkerSupportsCancellation = true;
            this.bgwAlexaScan.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwAlexaScan_DoWork);
            this.bgwAlexaScan.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwAlexaScan_RunWorkerCompleted);
            this.bgwAlexaScan.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwAlexaScan_ProgressChanged);
            // 
            // chkForum
            // 
            this.chkForum.AutoSize = true;
            this.chkForum.Location = new System.Drawing.Point(78, 34);
            this.chkForum.Name = "chkForum";
            this.chkForum.Size = new System.Drawing.Size(121, 17);
            this.chkForum.TabIndex = 60;
            this.chkForum.Text = "Search Forums Only";
            this.chkForum.UseVisualStyleBackColor = true;
            // 
            // frmURLScrapper
            // 
            this.ClientSize = new System.Drawing.Size(489, 441);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.stsStatus);
            this.Controls.Add(this.pnlEngines);
            this.Controls.Add(this.txtResult);
            this.Controls.Add(this.btnCopy);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblLookup);
            this.Controls.Add(this.lblUserInput);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblAddress);
            this.Controls.Add(this.pnlInput);
            this.Controls.Add(this.btnScan);
            this.Controls.Add(this.btnSelectAll);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmURLScrapper";
            this.Text = "URL Scrapper";
            this.stsStatus.ResumeLayout(false);
            this.stsStatus.PerformLayout();
            this.pnlEngines.ResumeLayout(false);
            this.pnlEngines.PerformLayout();
            this.pnlInput.ResumeLayout(false);
            this.pnlInput.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion
	}
}
