/*
 * Dialog that edits a MultiFilter's path and URL rules: on Load the filter's state is copied into
 * two checkboxes, four None/All-or-Custom combo boxes and four multi-line text boxes, and OK
 * writes the controls back. Checkbox and combo events keep the controls consistent, so LoadFilter
 * depends on setting Checked and SelectedIndex in an order that makes those events fire. Filter
 * must be assigned before the form is shown, because Load reads it at once. SaveFilter changes
 * that same object in place, so a caller who passed its own filter sees the edits after OK.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using WebIndex.Common.WebFilter;

namespace WebIndex
{
    public partial class FilterForm : Form
    {
        //过滤器
        private MultiFilter filter = new MultiFilter();

        //获取或设置过滤器
        public MultiFilter Filter
        {
            // Returns the object SaveFilter writes into, not a copy.
            get { return filter; }
            // Replaces the edited object; set this before ShowDialog so FilterForm_Load reads the
            // caller's settings.
            set { filter = value; }
        }

        //构造函数
        public FilterForm()
        {
            InitializeComponent();
        }

        //从过滤器中读取设置
        public void LoadFilter()
        {
            // Both checkboxes start unchecked, and CheckedChanged fires only on a real change.
            // Forcing true here runs EnablePath and EnableUrl, which reset the combos to index 0.
            // Without it a disabled filter would set false on an already-false box, no event would
            // run, and the combos would keep no selection and stay enabled.
            cbPathFilter.Checked = true;
            cbUrlFilter.Checked = true;

            //路径过滤器
            if (filter.EnablePathFilter)
            {
                cbPathFilter.Checked = true;

                //除外路径
                if (filter.NegativePathFilter != null)
                {
                    // Selecting Custom fires cmbNegativePath_SelectedIndexChanged, which enables
                    // the text box. EnablePath has already run, so the text loaded next is not
                    // cleared.
                    cmbNegativePath.SelectedIndex = 1;
                    LoadTextBox(filter.NegativePathFilter, tbxNegativePath);
                }

                //包含路径
                if (filter.PositivePathFilter != null)
                {
                    cmbPositivePath.SelectedIndex = 1;
                    LoadTextBox(filter.PositivePathFilter, tbxPositivePath);
                }
            }
            else
            {
                // Changes true to false, so DisablePath runs and greys out the path combos and
                // text boxes.
                cbPathFilter.Checked = false;
            }

            //Url过滤器
            if (filter.EnableUrlFilter)
            {
                cbUrlFilter.Checked = true;

                //除外URL
                if (filter.NegativeUrlFilter != null)
                {
                    cmbNegativeUrl.SelectedIndex = 1;
                    LoadTextBox(filter.NegativeUrlFilter, tbxNegativeUrl);
                }

                //包含URL
                if (filter.PositiveUrlFilter != null)
                {
                    cmbPositiveUrl.SelectedIndex = 1;
                    LoadTextBox(filter.PositiveUrlFilter, tbxPositiveUrl);
                }
            }
            else
            {
                cbUrlFilter.Checked = false;
            }
        }

        //从界面上的状态设置过滤器
        public void SaveFilter()
        {
            //路径过滤
            if (cbPathFilter.Checked)
            {
                filter.EnablePathFilter = true;

                //除外路径
                if (cmbNegativePath.SelectedIndex == 0)   //没有除外路径
                {
                    filter.NegativePathFilter = null;
                }
                else     //手动设定的除外路径
                {
                    // A Custom choice with blank text still saves null, because LoadStrings
                    // returns null when no line is left, the same as "None".
                    filter.NegativePathFilter = LoadStrings(tbxNegativePath);
                }

                //包含路径
                if (cmbPositivePath.SelectedIndex == 0)   //没有包含路径
                {
                    filter.PositivePathFilter = null;
                }
                else     //包含路径
                {
                    filter.PositivePathFilter = LoadStrings(tbxPositivePath);
                }
            }
            else
            {
                // Both lists are cleared, so a disabled section carries no stale entries.
                filter.EnablePathFilter = false;
                filter.NegativePathFilter = null;
                filter.PositivePathFilter = null;
            }

            //Url过滤
            if (cbUrlFilter.Checked)
            {
                filter.EnableUrlFilter = true;

                //除外Url
                if (cmbNegativeUrl.SelectedIndex == 0)  //没有除外url
                {
                    filter.NegativeUrlFilter = null;
                }
                else       //手动设定的除外url
                {
                    filter.NegativeUrlFilter = LoadStrings(tbxNegativeUrl);
                }

                //包含Url
                if (cmbPositiveUrl.SelectedIndex == 0)   //全部包含
                {
                    filter.PositiveUrlFilter = null;
                }
                else      //不是全部包含
                {
                    filter.PositiveUrlFilter = LoadStrings(tbxPositiveUrl);
                }
            }
            else
            {
                filter.EnableUrlFilter = false;
                filter.NegativeUrlFilter = null;
                filter.PositiveUrlFilter = null;
            }
        }
       
        //路径过滤设置改变
        private void cbPathFilter_CheckedChanged(object sender, EventArgs e)
        {
            if (cbPathFilter.Checked)
                EnablePath();
            else
                DisablePath();
        }

        //Url过滤设置改变
        private void cbUrlFilter_CheckedChanged(object sender, EventArgs e)
        {
            if (cbUrlFilter.Checked)
                EnableUrl();
            else
                DisableUrl();
        }

        //启用路径过滤
        private void EnablePath()
        {
            // Resetting to 0 fires the combo handlers, which disable the text boxes. The explicit
            // Enabled = false below also covers the case where the index was already 0 and no
            // event fired.
            cmbNegativePath.SelectedIndex = 0;
            cmbPositivePath.SelectedIndex = 0;
            cmbNegativePath.Enabled = true;
            cmbPositivePath.Enabled = true;
            tbxNegativePath.Enabled = false;
            tbxPositivePath.Enabled = false;

            // Any text loaded earlier is dropped; LoadFilter refills it only after this runs.
            tbxPositivePath.Text = string.Empty;
            tbxNegativePath.Text = string.Empty;
        }

        //禁用路径过滤
        private void DisablePath()
        {
            // Same reset as EnablePath, except the combos are disabled, so SaveFilter sees index 0
            // even if it were reached with a stale selection.
            cmbNegativePath.SelectedIndex = 0;
            cmbPositivePath.SelectedIndex = 0;
            cmbNegativePath.Enabled = false;
            cmbPositivePath.Enabled = false;
            tbxNegativePath.Enabled = false;
            tbxPositivePath.Enabled = false;

            tbxPositivePath.Text = string.Empty;
            tbxNegativePath.Text = string.Empty;
        }

        //启用Url过滤
        private void EnableUrl()
        {
            cmbNegativeUrl.SelectedIndex = 0;
            cmbPositiveUrl.SelectedIndex = 0;
            cmbNegativeUrl.Enabled = true;
            cmbPositiveUrl.Enabled = true;
            tbxNegativeUrl.Enabled = false;
            tbxPositiveUrl.Enabled = false;
            
            tbxPositiveUrl.Text = string.Empty;
            tbxNegativeUrl.Text = string.Empty;
        }

        //禁用Url过滤
        private void DisableUrl()
        {
            cmbNegativeUrl.SelectedIndex = 0;
            cmbPositiveUrl.SelectedIndex = 0;
            cmbNegativeUrl.Enabled = false;
            cmbPositiveUrl.Enabled = false;
            tbxNegativeUrl.Enabled = false;
            tbxPositiveUrl.Enabled = false;

            tbxPositiveUrl.Text = string.Empty;
            tbxNegativeUrl.Text = string.Empty;
        }

        //从过滤器中读取文本框的设置
        private void LoadTextBox(string[] strings, TextBox tbx)
        {
            // Null or empty arrays show an empty box, which LoadStrings reads back as null.
            if (strings == null || strings.Length == 0)
            {
                tbx.Text = string.Empty;
                return;
            }
            
            StringBuilder builder = new StringBuilder();
            
            for (int i = 0; i < strings.Length; i++)
            {
                builder.Append(strings[i]);
                // Each entry ends with CRLF, so ["a","b"] becomes "a\r\nb\r\n". The trailing break
                // gives an empty last line that LoadStrings discards on save.
                builder.Append("\r\n");
            }

            tbx.Text = builder.ToString();
        }

        //从界面上的文本设置读取数据
        private string[] LoadStrings(TextBox tbx)
        {
            string text = tbx.Text;

            // Splitting on '\n' alone leaves the '\r' of each CRLF on the piece, and Trim below
            // strips it along with spaces.
            string[] strings = text.Split('\n');
            if (strings == null || strings.Length==0) return null;

            List<string> list = new List<string>(strings.Length);
            for (int i = 0; i < strings.Length; i++)
            {
                // For example, "a\r\n\r\n b \r\n" splits into "a\r", "\r", " b \r" and "", and
                // trimming and skipping blanks leaves ["a","b"].
                string str = strings[i].Trim();
                if (!string.IsNullOrEmpty(str))
                {
                    list.Add(str);
                }
            }

            // Returns null instead of an empty array, so "Custom with nothing typed" is stored the
            // same way as "None" or "All".
            if (list.Count == 0) return null;
            else return list.ToArray();
        }

        #region 界面事件

        private void FilterForm_Load(object sender, EventArgs e)
        {
            LoadFilter();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Writes the controls into the filter before DialogResult is set. Setting DialogResult
            // on a modal form closes it, so the caller reads the saved values after ShowDialog
            // returns OK. Cancel closes through its own DialogResult and never calls SaveFilter.
            SaveFilter();
            this.DialogResult = DialogResult.OK;
        }

        private void cmbNegativePath_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 disables the box but keeps its text; SaveFilter ignores that text because it
            // checks the index first.
            if (cmbNegativePath.SelectedIndex == 0)
                tbxNegativePath.Enabled = false;
            else
                tbxNegativePath.Enabled = true;
        }

        private void cmbPositivePath_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same rule for the include-path box: "All" at index 0 makes its text unused.
            if (cmbPositivePath.SelectedIndex == 0)
                tbxPositivePath.Enabled = false;
            else
                tbxPositivePath.Enabled = true;
        }

        private void cmbNegativeUrl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same rule for the excluded-URL box, keyed on "None" at index 0.
            if (cmbNegativeUrl.SelectedIndex == 0)
                tbxNegativeUrl.Enabled = false;
            else
                tbxNegativeUrl.Enabled = true;
        }

        private void cmbPositiveUrl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same rule for the included-URL box, keyed on "All" at index 0.
            if (cmbPositiveUrl.SelectedIndex == 0)
                tbxPositiveUrl.Enabled = false;
            else
                tbxPositiveUrl.Enabled = true;
        }
        #endregion
    }
}
