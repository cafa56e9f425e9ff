namespace WebIndex
{
    partial class FilterForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterForm));
            this.label1 = new System.Windows.Forms.Label();
            this.cbPathFilter = new System.Windows.Forms.CheckBox();
            this.cmbNegativePath = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbxNegativePath = new System.Windows.Forms.TextBox();
            this.tbxPositivePath = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbPositivePath = new System.Windows.Forms.ComboBox();
            this.tbxPositiveUrl = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbPositiveUrl = new System.Windows.Forms.ComboBox();
            this.tbxNegativeUrl = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbNegativeUrl = new System.Windows.Forms.ComboBox();
            this.cbUrlFilter = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "Path Filter:";
            // 
            // cbPathFilter
            // 
            this.cbPathFilter.AutoSize = true;
            this.cbPathFilter.Location = new System.Drawing.Point(97, 13);
            this.cbPathFilter.Name = "cbPathFilter";
            this.cbPathFilter.Size = new System.Drawing.Size(15, 14);
            this.cbPathFilter.TabIndex = 1;
            this.cbPathFilter.UseVisualStyleBackColor = true;
            this.cbPathFilter.CheckedChanged += new System.EventHandler(this.cbPathFilter_CheckedChanged);
            // 
            // cmbNegativePath
            // 
            this.cmbNegativePath.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNegativePath.FormattingEnabled = true;
            this.cmbNegativePath.Items.AddRange(new object[] {
            "None",
            "Custom"});
            this.cmbNegativePath.Location = new System.Drawing.Point(97, 33);
            this.cmbNegativePath.Name = "cmbNegativePath";
            this.cmbNegativePath.Size = new System.Drawing.Size(63, 20);
            this.cmbNegativePath.TabIndex = 2;
            this.cmbNegativePath.SelectedIndexChanged += new System.EventHandler(this.cmbNegativePath_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(166, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(155, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "path won\'t be downloaded.";
            // 
            // tbxNegativePath
            // 
            this.tbxNegativePath.Location = new System.Drawing.Point(97, 59);
            this.tbxNegativePath.Multiline = true;
            this.tbxNegativePath.Name = "tbxNegativePath";
            this.tbxNegativePath.Size = new System.Drawing.Size(273, 83);
            this.tbxNegativePath.TabIndex = 4;
            // 
            // tbxPositivePath
            // 
            this.tbxPositivePath.Location = new System.Drawing.Point(97, 176);
            this.tbxPositivePath.Multiline = true;
            this.tbxPositivePath.Name = "tbxPositivePath";
            this.tbxPositivePath.Size = new System.Drawing.Size(273, 83);
            this.tbxPositivePath.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(166, 153);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(179, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "path will be downloaded only.";
            // 
            // cmbPositivePath
            // 
            this.cmbPositivePath.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPositivePath.FormattingEnabled = true;
            this.cmbPositivePath.Items.AddRange(new object[] {
            "All",
            "Custom"});
            this.cmbPositivePath.Location = new System.Drawing.Point(97, 150);
            this.cmbPositivePath.Name = "cmbPositivePath";
            this.cmbPositivePath.Size = new System.Drawing.Size(63, 20);
            this.cmbPositivePath.TabIndex = 5;
            this.cmbPositivePath.SelectedIndexChanged += new System.EventHandler(this.cmbPositivePath_SelectedIndexChanged);
            // 
            // tbxPositiveUrl
            // 
            this.tbxPositiveUrl.Location = new System.Drawing.Point(462, 176);
            this.tbxPositiveUrl.Multiline = true;
            this.tbxPositiveUrl.Name = "tbxPositiveUrl";
            this.tbxPositiveUrl.Size = new System.Drawing.Size(273, 83);
            this.tbxPositiveUrl.TabIndex = 15;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(531, 153);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(173, 12);
            this.label4.TabIndex = 14;
            this.label4.Text = "url will be downloaded only.";
            // 
            // cmbPositiveUrl
            // 
            this.cmbPositiveUrl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPositiveUrl.FormattingEnabled = true;
            this.cmbPositiveUrl.Items.AddRange(new object[] {
            "All",
            "Custom"});
            this.cmbPositiveUrl.Location = new System.Drawing.Point(462, 150);
            this.cmbPositiveUrl.Name = "cmbPositiveUrl";
            this.cmbPositiveUrl.Size = new System.Drawing.Size(63, 20);
            this.cmbPositiveUrl.TabIndex = 13;
            this.cmbPositiveUrl.SelectedIndexChanged += new System.EventHandler(this.cmbPositiveUrl_SelectedIndexChanged);
            // 
            // tbxNegativeUrl
            // 
            this.tbxNegativeUrl.Location = new System.Drawing.Point(462, 59);
            this.tbxNegativeUrl.Multiline = true;
            this.tbxNegativeUrl.Name = "tbxNegativeUrl";
            this.tbxNegativeUrl.Size = new System.Drawing.Size(273, 83);
            this.tbxNegativeUrl.TabIndex = 12;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(531, 36);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(149, 12);
            this.label5.TabIndex = 11;
            this.label5.Text = "url won\'t be downloaded.";
            // 
            // cmbNegativeUrl
            // 
            this.cmbNegativeUrl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNegativeUrl.FormattingEnabled = true;
            this.cmbNegativeUrl.Items.AddRange(new object[] {
            "None",
            "Custom"});
            this.cmbNegativeUrl.Location = new System.Drawing.Point(462, 33);
            this.cmbNegativeUrl.Name = "cmbNegativeUrl";
            this.cmbNegativeUrl.Size = new System.Drawing.Size(63, 20);
            this.cmbNegativeUrl.TabIndex = 10;
            this.cmbNegativeUrl.SelectedIndexChanged += new System.EventHandler(this.cmbNegativeUrl_SelectedIndexChanged);
            // 
            // cbUrlFilter
            // 
            this.cbUrlFilter.AutoSize = true;
            this.cbUrlFilter.Location = new System.Drawing.Point(462, 13);
            this.cbUrlFilter.Name = "cbUrlFilter";
            this.cbUrlFilter.Size = new System.Drawing.Size(15, 14);
            this.cbUrlFilter.TabIndex = 9;
            this.cbUrlFilter.UseVisualStyleBackColor = true;
            this.cbUrlFilter.CheckedChanged += new System.EventHandler(this.cbUrlFilter_CheckedChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(377, 14);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(71, 12);
            this.label6.TabIndex = 8;
            this.label6.Text = "Url Filter:";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(533, 285);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 16;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(660, 285);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 17;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(95, 270);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(430, 62);
            this.label7.TabIndex = 18;
            this.label7.Text = resources.GetString("label7.Text");
            // 
            // FilterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(754, 341);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tbxPositiveUrl);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cmbPositiveUrl);
            this.Controls.Add(this.tbxNegativeUrl);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cmbNegativeUrl);
            this.Controls.Add(this.cbUrlFilter);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.tbxPositivePath);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cmbPositivePath);
            this.Controls.Add(this.tbxNegativePath);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmbNegativePath);
            this.Controls.Add(this.cbPathFilter);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FilterForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Set Filter";
            this.Load += new System.EventHandler(this.FilterForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox cbPathFilter;
        private System.Windows.Forms.ComboBox cmbNegativePath;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbxNegativePath;
        private System.Windows.Forms.TextBox tbxPositivePath;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbPositivePath;
        private System.Windows.Forms.TextBox tbxPositiveUrl;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmbPositiveUrl;
        private System.Windows.Forms.TextBox tbxNegativeUrl;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbNegativeUrl;
        private System.Windows.Forms.CheckBox cbUrlFilter;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label7;
    }
}
