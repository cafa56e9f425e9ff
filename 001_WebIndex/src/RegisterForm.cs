/*
 * Dialog in which the user registers the program. On load it shows the machine key from
 * Verification and an empty key box. Register stores the typed key through Verification and
 * accepts it only if Verification.Verify then succeeds. The register button is enabled only while
 * the key box holds text, and a successful check closes the dialog with DialogResult.OK.
 */
using System;
using System.Windows.Forms;
using System.ServiceModel;
using WebIndex.StringResource;

namespace WebIndex
{
    /// <summary>
    /// 验证表单
    /// </summary>
    public partial class RegisterForm : Form
    {
        /// <summary>
        /// 注册码
        /// </summary>
        public string RegisterKey
        {
            get { return tbxRegisterKey.Text; }
            set { tbxRegisterKey.Text = value; }
        }

        /// <summary>
        /// 机器码
        /// </summary>
        public string MachineKey
        {
            get { return tbxMachineKey.Text; }
            set { tbxMachineKey.Text = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public RegisterForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 注册的按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRegister_Click(object sender, EventArgs e)
        {
            string registKey = tbxRegisterKey.Text;
            if (string.IsNullOrEmpty(registKey))
            {
                MessageBox.Show(ErrorMessages.RegisterKeyEmpty);
                return;
            }

            // The key is saved to the registry before checking, because Verify reads the stored
            // key rather than this text box. A rejected key therefore stays stored.
            Verification.SetRegisterKey(registKey);
            if (Verification.Verify())
            {
                MessageBox.Show(UserMessages.RegisterSuccessfully);
                // Setting DialogResult closes a form shown with ShowDialog and reports OK to the
                // caller.
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show(ErrorMessages.RegisterFailed);
            }
        }

        /// <summary>
        /// 表单加栽的时候触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RegisterForm_Load(object sender, EventArgs e)
        {
            // Runs when the form loads, so any value given earlier through RegisterKey or
            // MachineKey is replaced here.
            tbxRegisterKey.Text = string.Empty;
            tbxMachineKey.Text = Verification.GetMachineKey();
        }

        /// <summary>
        /// 购买的快捷方式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void purchaseLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The machine key is appended to the purchase address, and the result is opened with
            // the system's default handler.
            System.Diagnostics.Process.Start(UserMessages.PurchaseUrl + MachineKey);
        }

        /// <summary>
        /// 注册键文本框内容被修改事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbxRegisterKey_TextChanged(object sender, EventArgs e)
        {
            // The click handler repeats the empty check, so an empty key is rejected even if the
            // button was never disabled.
            this.btnRegister.Enabled = !string.IsNullOrEmpty(this.tbxRegisterKey.Text);
        }
    }
}
