/*
 * Drives the filter dialog and the main form in code and calls the licence checks. Find looks a
 * control up by name through nested containers. The filter test saves settings through OK, reopens
 * a new dialog on the same MultiFilter to see them shown, and checks Cancel; the other tests reach
 * Verification's private members and MainForm's private CheckProject by reflection.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using WebIndex;
using WebIndex.Common.WebFilter;
using Xunit;

namespace WebIndex.Tests
{
    public class FormTests
    {
        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        [Fact]
        public void FilterDialogSavesOnOkAndShowsTheSettingsWhenItReopens()
        {
            MultiFilter filter = new MultiFilter();
            using (FilterForm form = new FilterForm())
            {
                form.Filter = filter;
                form.Show();
                Assert.False(Find<CheckBox>(form, "cbUrlFilter").Checked);
                Find<CheckBox>(form, "cbUrlFilter").Checked = true;
                Find<ComboBox>(form, "cmbPositiveUrl").SelectedIndex = 1;
                Find<TextBox>(form, "tbxPositiveUrl").Text = "http://h/[d].html\r\n\r\n  http://h/x \r\n";
                Find<Button>(form, "btnOK").PerformClick();
            }
            // Blank lines are dropped and entries trimmed on saving, and the untouched negative
            // list stays null.
            Assert.True(filter.EnableUrlFilter);
            Assert.Equal(new[] { "http://h/[d].html", "http://h/x" }, filter.PositiveUrlFilter);
            Assert.Null(filter.NegativeUrlFilter);
            Assert.False(filter.EnablePathFilter);

            using (FilterForm form = new FilterForm())
            {
                form.Filter = filter;
                form.Show();
                Assert.True(Find<CheckBox>(form, "cbUrlFilter").Checked);
                Assert.Equal(1, Find<ComboBox>(form, "cmbPositiveUrl").SelectedIndex);
                // The list comes back one entry per line, each ending in a line break, and a null
                // list leaves its choice box at index 0.
                Assert.Equal("http://h/[d].html\r\nhttp://h/x\r\n", Find<TextBox>(form, "tbxPositiveUrl").Text);
                Assert.Equal(0, Find<ComboBox>(form, "cmbNegativeUrl").SelectedIndex);
                Assert.False(Find<CheckBox>(form, "cbPathFilter").Checked);

                // Cancel leaves the filter as it was.
                Find<CheckBox>(form, "cbUrlFilter").Checked = false;
                Find<Button>(form, "btnCancel").PerformClick();
            }
            Assert.True(filter.EnableUrlFilter);
        }

        [Fact]
        public void LicenceCheckRefusesARegisterKeyThatDoesNotFitTheMachineKey()
        {
            // The machine key is 32 upper-case hex characters; a register key is stored and read
            // back as given, yet one that does not fit fails Verify.
            Assert.Matches(new Regex("^[0-9A-F]{32}$"), Verification.GetMachineKey());

            Verification.SetRegisterKey(new string('A', 512));
            Assert.Equal(new string('A', 512), Verification.GetRegisterKey());
            Assert.False(Verification.Verify());
        }

        [Fact]
        public void TrialEndsThirtyDaysAfterTheStoredInstallTime()
        {
            BindingFlags hidden = BindingFlags.Static | BindingFlags.NonPublic;
            // EnDes is applied to both the hidden InstallTime key name and the time written under
            // it, giving the stored form that SetInstallTime takes.
            Func<string, string> enDes = value => (string)typeof(Verification).GetMethod("EnDes", hidden).Invoke(null, new object[] { value });
            Action<string> setInstallTime = value => typeof(Verification).GetMethod("SetInstallTime", hidden).Invoke(null, new object[] {
                enDes((string)typeof(Verification).Assembly.GetType("WebIndex.StringResource.StringKey").GetProperty("InstallTime", hidden).GetValue(null)),
                enDes(value) });
            CultureInfo culture = CultureInfo.CurrentCulture;
            // The invariant culture fixes the format the time is written in, whatever the
            // machine's culture; the caller's culture is put back in finally.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                // This date's encrypted bytes are not valid UTF-16 text.
                DateTime installed = new DateTime(2026, 11, 3, 22, 7, 59);
                setInstallTime(installed.ToString());
                // The stored time reads back unchanged and the trial check asks for verification;
                // a time 29 days back is still inside the trial.
                Assert.Equal(installed, Verification.GetInstallTime());
                Assert.True(Verification.IsNeedVerify());

                setInstallTime(DateTime.Now.AddDays(-29).ToString());
                Assert.False(Verification.IsNeedVerify());
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }
    
        [Fact]
        public void StartChecksTheProjectInOrderBeforeItCrawls()
        {
            using (MainForm form = new MainForm())
            {
                // CheckProject returns the first failing check's message, in the order name, seed
                // address present, seed address in http form, save path, and null once all pass.
                MethodInfo check = typeof(MainForm).GetMethod("CheckProject", BindingFlags.Instance | BindingFlags.NonPublic);
                Func<string> error = () => (string)check.Invoke(form, null);
                Assert.Equal("Project name shouldn't be empty", error());
                Find<TextBox>(form, "tbxName").Text = "site";
                Assert.Equal("seed url can't be empty.", error());
                Find<TextBox>(form, "tbxSeedUrl").Text = "www.example.com";
                Assert.Equal("seed url should have format like 'http://www.petrsu.ru/'", error());
                Find<TextBox>(form, "tbxSeedUrl").Text = "http://www.example.com/";
                Assert.Equal("path can't be empty.", error());
                Find<TextBox>(form, "tbxSavePath").Text = "/tmp";
                Assert.Null(error());
            }
        }
    }
}
