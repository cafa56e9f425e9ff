/*
 * Starts the program: when a licence check is needed and fails, the registration dialog must
 * return OK before the main window runs; an access or security error during the check shows a
 * message and ends the program instead.
 */
using System;
using System.Security;
using System.Windows.Forms;
using WebIndex.StringResource;

namespace WebIndex
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。The licence check comes before the main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Both settings must come before the first window is created, the registration form
            // included.
            Application.SetCompatibleTextRenderingDefault(false);
            try
            {
                // Verify runs only when IsNeedVerify says a check is needed.
                if (Verification.IsNeedVerify() && !Verification.Verify())
                {
                    using (RegisterForm form = new RegisterForm())
                    {
                        if (form.ShowDialog() != DialogResult.OK)
                            return;
                    }
                }
            }
            catch (Exception e) when (e is UnauthorizedAccessException || e is SecurityException)
            {
                MessageBox.Show(ErrorMessages.AdministratorPrivilegeError, ErrorMessages.Error);
                // Ends without showing the main window.
                return;
            }
            Application.Run(new MainForm());
        }
    }
}
