using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Web;
using System.Windows.Forms;
using WebIndex.Common.WebAnalyzer;
using WebIndex.Common.WebFilter;
using WebIndex.Common.WebKernel;
using WebIndex.StringResource;

namespace WebIndex
{
    /// <summary>
    /// 主窗体: sets up a project, crawls its site and searches its index. The page links of the
    /// results call Search through window.external, so the class is visible to the browser.
    /// </summary>
    [ComVisible(true)]
    public partial class MainForm : Form
    {
        //过滤器, kept from one crawl to the next
        private MultiFilter filter = new MultiFilter();
        private Project project;
        private CrawlerPool pool;

        public MainForm()
        {
            InitializeComponent();
            webBrowser.ObjectForScripting = this;
        }

        //项目的文件夹: it holds the index and the saved pages
        private string ProjectPath
        {
            get { return Path.Combine(tbxSavePath.Text, tbxName.Text); }
        }

        /// <summary>
        /// Shows one page of the results for the key in the search box.
        /// </summary>
        public void Search(int page)
        {
            try
            {
                // Search decodes the folder and the key twice, and encodes its answer.
                string html = SearchHelper.Search(HttpUtility.UrlEncode(HttpUtility.UrlEncode(ProjectPath)),
                    HttpUtility.UrlEncode(HttpUtility.UrlEncode(tbxKey.Text)), page, tbxName.Text, cbLocalCache.Checked ? 1 : 0);
                webBrowser.DocumentText = HttpUtility.UrlDecode(html);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, ErrorMessages.Error);
            }
        }

        //检查项目的设置: the first error, or null
        private string CheckProject()
        {
            if (string.IsNullOrEmpty(tbxName.Text))
                return ErrorMessages.ProjectNameEmpty;
            if (string.IsNullOrEmpty(tbxSeedUrl.Text))
                return ErrorMessages.SeedUrlEmpty;
            if (!UrlAnalyzer.IsHttpUrl(tbxSeedUrl.Text))
                return ErrorMessages.SeedUrlUnCorrect;
            if (string.IsNullOrEmpty(tbxSavePath.Text))
                return ErrorMessages.SavePathEmpty;
            return null;
        }

        #region 界面事件

        private void btnFilter_Click(object sender, EventArgs e)
        {
            using (FilterForm form = new FilterForm())
            {
                form.Filter = filter;
                form.ShowDialog(this);
            }
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            string error = CheckProject();
            if (error != null)
            {
                MessageBox.Show(error, ErrorMessages.Error);
                return;
            }

            project = new Project(tbxSeedUrl.Text, ProjectPath);
            project.Cookie = tbxCookie.Text;
            project.SaveHtml = cbSaveHtml.Checked;
            project.Index = cbIndex.Checked;
            project.Filter = filter;
            pool = new CrawlerPool(project);
            pool.MaxDeepth = (int)numDeepth.Value;
            pool.MaxThread = (int)numThread.Value;
            pool.Start();
            btnStart.Enabled = false;
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            if (pool != null)
                pool.Stop();
        }

        private void btnRegister_Click(object sender, EventArgs e)
        {
            using (RegisterForm form = new RegisterForm())
            {
                form.ShowDialog(this);
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            Search(1);
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            if (pool == null)
                return;

            // The crawl has ended once its last crawler has left, which also closes the index.
            bool running = pool.ThreadCount > 0;
            lblStatus.Text = string.Format("Crawled: {0}   Queued: {1}   {2}", project.Crawled, project.UrlQueue.Count, running ? "Running" : "Ended");
            btnStart.Enabled = !running;
        }
        #endregion
    }
}
