using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace DWS_Lite.Tests
{
    public class UtilitiesTests
    {
        private const string Complete = "Info: Complete!";
        private const string Really = "Question: Do you really want to delete all apps?";
        private const string FindOffice = "Info: Find the Office 2016 telemetry program.";

        /// <summary>
        /// Only the delete tests use this helper; the other tests open the form without
        /// professional mode.
        /// </summary>
        private static MainDwsForm OpenProfessional()
        {
            var form = Desktop.Open("en-US");
            Desktop.Find<CheckBox>(form, "btnProfessionalMode").Checked = true;
            return form;
        }

        private static string[] Click(Form form, string button, params string[] answers)
        {
            // PerformClick does nothing on a button that cannot be selected, and controls on a tab
            // page that is not shown are not visible, so the Utilities tab is selected first.
            form.Controls.OfType<TabControl>().Single().SelectedTab = Desktop.Find<TabPage>(form, "tabPageUtilites");
            // The answers go to the dialogs in the order they appear, and the texts of the dialogs
            // that were shown are returned.
            return Desktop.Answer(Desktop.Find<Button>(form, button).PerformClick, answers).ToArray();
        }

        [Fact]
        public void DeleteRemovesTheCheckedApps()
        {
            using (var form = OpenProfessional())
            {
                // Checking only the item at index 1 must lead to exactly one remove command, for
                // that app alone.
                Desktop.Find<CheckedListBox>(form, "checkedListBoxApps").SetItemChecked(1, true);
                Assert.Equal(new[] { Complete }, Click(form, "Delete", "OK"));
                Assert.Equal(new[] { "powershell -command Get-AppxPackage *bingfinance* | Remove-AppxPackage" }, Desktop.Tools());
            }
        }

        [Fact]
        public void DeleteAllAsksFirstAndThenRemovesEveryApp()
        {
            using (var form = OpenProfessional())
            {
                // Answering No must stop before any tool runs.
                Assert.Equal(new[] { Really }, Click(form, "btnDeleteAllWindows10Apps", "No"));
                Assert.Empty(Desktop.Tools());
                // Yes confirms, and the two OKs close the wait notice and the completion message.
                Assert.Equal(new[] { Really, "Info: Press OK and wait about 15 seconds.", Complete }, Click(form, "btnDeleteAllWindows10Apps", "Yes", "OK", "OK"));
                Assert.Equal(11, Desktop.Tools().Count(line => line.EndsWith("| Remove-AppxPackage")));
            }
        }

        [Fact]
        public void DeleteOneDriveUninstallsItOrSaysThatItIsMissing()
        {
            using (var form = OpenProfessional())
            {
                Assert.Equal(new[] { Complete }, Click(form, "btnDeleteOneDrive", "OK"));
                Assert.Equal(new[] { "taskkill /f /im OneDrive.exe", "OneDriveSetup.exe /uninstall" }, Desktop.Tools());
                // Without the setup program the second click must end in the error dialog.
                File.Delete(Path.Combine(Desktop.System32, "OneDriveSetup.exe"));
                Assert.Equal(new[] { "Error: Error" }, Click(form, "btnDeleteOneDrive", "OK"));
                // The uninstall line still appears only once, so the second click did not run it
                // again.
                Assert.Single(Desktop.Tools(), "OneDriveSetup.exe /uninstall");
            }
        }

        [Fact]
        public void FixRotateScreenTurnsTheSensorsBackOn()
        {
            const string sensors = @"SOFTWARE\Policies\Microsoft\Windows\LocationAndSensors";
            // DisableSensors is set to 1 first, so reading 0 afterwards proves that the click
            // wrote it.
            using (var key = Registry.LocalMachine.CreateSubKey(sensors)) key.SetValue("DisableSensors", 1);
            using (var form = Desktop.Open("en-US"))
                Assert.Equal(new[] { Complete }, Click(form, "btnFixRotateScreen", "OK"));
            Assert.Equal(0, Registry.LocalMachine.OpenSubKey(sensors).GetValue("DisableSensors"));
        }

        [Fact]
        public void OpenAndEditHostsAndRestoreSystemStartTheirPrograms()
        {
            using (var form = Desktop.Open("en-US"))
            {
                Assert.Empty(Click(form, "btnOpenAndEditHosts"));
                Assert.Equal(new[] { "notepad " + Desktop.Hosts }, Desktop.Tools(5000));
                // tools.log is emptied so that the next check sees only the line from the restore
                // click.
                File.WriteAllText(Path.Combine(Desktop.Scratch, "tools.log"), "");
                Assert.Empty(Click(form, "btnRestoreSystem"));
                Assert.Equal(new[] { "rstrui.exe " }, Desktop.Tools(5000));
            }
        }

        [Fact]
        public void DisableOffice2016TelemetryBlocksTheChosenProgram()
        {
            string program = Path.Combine(Desktop.Scratch, "msoia.exe");
            // The file has to exist, because it is the path given to the open dialog.
            File.WriteAllText(program, "");
            using (var form = Desktop.Open("en-US"))
            {
                // Cancelling the open dialog must leave nothing run.
                Assert.Equal(new[] { FindOffice, "Open: " }, Click(form, "btnDisableOffice2016Telemetry", "OK", "Cancel"));
                Assert.Empty(Desktop.Tools());
                Assert.Equal(new[] { FindOffice, "Open: ", Complete }, Click(form, "btnDisableOffice2016Telemetry", "OK", program, "OK"));
                Assert.Equal(new[] { "netsh advfirewall firewall add rule name=Block Office 2016 telemetry dir=out action=block program=" + program }, Desktop.Tools());
            }
        }

        [Fact]
        public void RemoveAllOldFirewallRulesDeletesTheRulesThatTheProgramAdds()
        {
            using (var form = Desktop.Open("en-US"))
                Assert.Equal(new[] { Complete }, Click(form, "RemoveAllOldFirewallRules", "OK"));
            // The rule name is the one added in the Office telemetry test above.
            Assert.Equal(new[] { "netsh advfirewall firewall delete rule name=Block Office 2016 telemetry" }, Desktop.Tools());
        }
    }
}
