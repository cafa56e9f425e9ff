namespace WebIndex
{
    partial class MainForm
    {
        /// <summary>
        /// 设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.tbxName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbxSeedUrl = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbxSavePath = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbxCookie = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.numDeepth = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.numThread = new System.Windows.Forms.NumericUpDown();
            this.cbSaveHtml = new System.Windows.Forms.CheckBox();
            this.cbIndex = new System.Windows.Forms.CheckBox();
            this.btnFilter = new System.Windows.Forms.Button();
            this.btnStart = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.btnRegister = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.tbxKey = new System.Windows.Forms.TextBox();
            this.cbLocalCache = new System.Windows.Forms.CheckBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.timer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.numDeepth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numThread)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Name:";
            this.label1.TabIndex = 0;
            // 
            // tbxName
            // 
            this.tbxName.Location = new System.Drawing.Point(80, 12);
            this.tbxName.Name = "tbxName";
            this.tbxName.Size = new System.Drawing.Size(150, 21);
            this.tbxName.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(250, 15);
            this.label2.Name = "label2";
            this.label2.Text = "Seed Url:";
            this.label2.TabIndex = 2;
            // 
            // tbxSeedUrl
            // 
            this.tbxSeedUrl.Location = new System.Drawing.Point(320, 12);
            this.tbxSeedUrl.Name = "tbxSeedUrl";
            this.tbxSeedUrl.Size = new System.Drawing.Size(352, 21);
            this.tbxSeedUrl.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 42);
            this.label3.Name = "label3";
            this.label3.Text = "Save Path:";
            this.label3.TabIndex = 4;
            // 
            // tbxSavePath
            // 
            this.tbxSavePath.Location = new System.Drawing.Point(80, 39);
            this.tbxSavePath.Name = "tbxSavePath";
            this.tbxSavePath.Size = new System.Drawing.Size(150, 21);
            this.tbxSavePath.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(250, 42);
            this.label4.Name = "label4";
            this.label4.Text = "Cookie:";
            this.label4.TabIndex = 6;
            // 
            // tbxCookie
            // 
            this.tbxCookie.Location = new System.Drawing.Point(320, 39);
            this.tbxCookie.Name = "tbxCookie";
            this.tbxCookie.Size = new System.Drawing.Size(352, 21);
            this.tbxCookie.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 69);
            this.label5.Name = "label5";
            this.label5.Text = "Depth:";
            this.label5.TabIndex = 8;
            // 
            // numDeepth
            // 
            this.numDeepth.Location = new System.Drawing.Point(80, 66);
            this.numDeepth.Name = "numDeepth";
            this.numDeepth.Size = new System.Drawing.Size(50, 21);
            this.numDeepth.Value = new decimal(new int[] {2, 0, 0, 0});
            this.numDeepth.TabIndex = 9;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(150, 69);
            this.label6.Name = "label6";
            this.label6.Text = "Threads:";
            this.label6.TabIndex = 10;
            // 
            // numThread
            // 
            this.numThread.Location = new System.Drawing.Point(210, 66);
            this.numThread.Name = "numThread";
            this.numThread.Minimum = new decimal(new int[] {1, 0, 0, 0});
            this.numThread.Size = new System.Drawing.Size(50, 21);
            this.numThread.Value = new decimal(new int[] {5, 0, 0, 0});
            this.numThread.TabIndex = 11;
            // 
            // cbSaveHtml
            // 
            this.cbSaveHtml.AutoSize = true;
            this.cbSaveHtml.Checked = true;
            this.cbSaveHtml.Location = new System.Drawing.Point(280, 68);
            this.cbSaveHtml.Name = "cbSaveHtml";
            this.cbSaveHtml.Text = "Save HTML";
            this.cbSaveHtml.UseVisualStyleBackColor = true;
            this.cbSaveHtml.TabIndex = 12;
            // 
            // cbIndex
            // 
            this.cbIndex.AutoSize = true;
            this.cbIndex.Checked = true;
            this.cbIndex.Location = new System.Drawing.Point(380, 68);
            this.cbIndex.Name = "cbIndex";
            this.cbIndex.Text = "Index";
            this.cbIndex.UseVisualStyleBackColor = true;
            this.cbIndex.TabIndex = 13;
            // 
            // btnFilter
            // 
            this.btnFilter.Location = new System.Drawing.Point(12, 93);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(75, 23);
            this.btnFilter.Text = "Filter...";
            this.btnFilter.UseVisualStyleBackColor = true;
            this.btnFilter.TabIndex = 14;
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
            // 
            // btnStart
            // 
            this.btnStart.Location = new System.Drawing.Point(93, 93);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(75, 23);
            this.btnStart.Text = "Start";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.TabIndex = 15;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnStop
            // 
            this.btnStop.Location = new System.Drawing.Point(174, 93);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(75, 23);
            this.btnStop.Text = "Stop";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.TabIndex = 16;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnRegister
            // 
            this.btnRegister.Location = new System.Drawing.Point(255, 93);
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.Size = new System.Drawing.Size(75, 23);
            this.btnRegister.Text = "Register...";
            this.btnRegister.UseVisualStyleBackColor = true;
            this.btnRegister.TabIndex = 17;
            this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(345, 98);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.TabIndex = 18;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 135);
            this.label7.Name = "label7";
            this.label7.Text = "Key:";
            this.label7.TabIndex = 19;
            // 
            // tbxKey
            // 
            this.tbxKey.Location = new System.Drawing.Point(80, 132);
            this.tbxKey.Name = "tbxKey";
            this.tbxKey.Size = new System.Drawing.Size(400, 21);
            this.tbxKey.TabIndex = 20;
            // 
            // cbLocalCache
            // 
            this.cbLocalCache.AutoSize = true;
            this.cbLocalCache.Location = new System.Drawing.Point(490, 134);
            this.cbLocalCache.Name = "cbLocalCache";
            this.cbLocalCache.Text = "Local cache";
            this.cbLocalCache.UseVisualStyleBackColor = true;
            this.cbLocalCache.TabIndex = 21;
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(597, 130);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.Text = "Search";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.TabIndex = 22;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // webBrowser
            // 
            this.webBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.webBrowser.Location = new System.Drawing.Point(12, 162);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.Size = new System.Drawing.Size(660, 388);
            this.webBrowser.TabIndex = 23;
            // 
            // timer
            // 
            this.timer.Enabled = true;
            this.timer.Interval = 1000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // MainForm
            // 
            this.AcceptButton = this.btnSearch;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 562);
            this.Controls.Add(this.webBrowser);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.cbLocalCache);
            this.Controls.Add(this.tbxKey);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnRegister);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.btnFilter);
            this.Controls.Add(this.cbIndex);
            this.Controls.Add(this.cbSaveHtml);
            this.Controls.Add(this.numThread);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.numDeepth);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.tbxCookie);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.tbxSavePath);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tbxSeedUrl);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbxName);
            this.Controls.Add(this.label1);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "WebIndex";
            ((System.ComponentModel.ISupportInitialize)(this.numDeepth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numThread)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbxName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbxSeedUrl;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbxSavePath;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbxCookie;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown numDeepth;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown numThread;
        private System.Windows.Forms.CheckBox cbSaveHtml;
        private System.Windows.Forms.CheckBox cbIndex;
        private System.Windows.Forms.Button btnFilter;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Button btnRegister;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox tbxKey;
        private System.Windows.Forms.CheckBox cbLocalCache;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.WebBrowser webBrowser;
        private System.Windows.Forms.Timer timer;
    }
}
