using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace DWS_Lite.Tests
{
    public class RunTests
    {
        private static object Value(RegistryKey root, string path, string name) => root.OpenSubKey(path).GetValue(name);

        [Fact]
        public void DefaultRunBlocksTelemetryOnceAndAsksToRestart()
        {
            using (var form = Desktop.Open("ja-JP"))
            {
                var start = Desktop.Find<Button>(form, "btnStart");
                var dialogs = Desktop.Answer(() => { start.PerformClick(); Assert.False(start.Enabled); }, "OK", "No");
                Assert.StartsWith("情報: すべて完了しました。", dialogs[0]);
                Assert.Equal("質問: 今すぐコンピューターを再起動しますか?", dialogs[1]);
                Assert.True(start.Enabled);
                Assert.DoesNotContain("shutdown /r /t 0", Desktop.Tools());
                Desktop.Answer(start.PerformClick, "OK", "Yes");

                var hosts = File.ReadAllLines(Desktop.Hosts);
                Assert.Equal("127.0.0.1 localhost", hosts[0]);
                Assert.Equal(6, hosts.Skip(1).Distinct().Count(line => line.StartsWith("0.0.0.0 ")));
                Assert.Equal(7, hosts.Length);
                Assert.Equal(0, Value(Registry.LocalMachine, @"SOFTWARE\Policies\Microsoft\Windows\DataCollection", "AllowTelemetry"));
                Assert.Equal(1, Value(Registry.LocalMachine, @"SOFTWARE\Policies\Microsoft\Windows\LocationAndSensors", "DisableSensors"));
                Assert.Equal(1, Value(Registry.LocalMachine, @"SOFTWARE\Policies\Microsoft\Windows Defender", "DisableAntiSpyware"));
                Assert.Equal("PhotoViewer.FileAssoc.Tiff", Value(Registry.CurrentUser, @"SOFTWARE\Classes\.jpg", ""));
                var tools = Desktop.Tools();
                Assert.StartsWith("powershell -command Checkpoint-Computer", tools[0]);
                Assert.Contains("sc config DiagTrack start= disabled", tools);
                Assert.Contains(@"schtasks /Change /TN Microsoft\Windows\Autochk\Proxy /Disable", tools);
                Assert.DoesNotContain(tools, line => line.StartsWith("wusa") || line.StartsWith("taskkill") || line.Contains("Appx"));
                Assert.Equal("shutdown /r /t 0", tools.Last());
            }
        }

        [Fact]
        public void ProfessionalModeUnlocksTheOptionsAndLocksThemAtTheirDefaults()
        {
            using (var form = Desktop.Open("en-US"))
            {
                var gwx = Desktop.Find<CheckBox>(form, "checkBoxDeleteGWX");
                var hosts = Desktop.Find<CheckBox>(form, "checkBoxAddToHosts");
                var controls = new[] { "Delete", "btnDeleteAllWindows10Apps", "btnDeleteOneDrive" }.Select(name => Desktop.Find<Button>(form, name))
                    .Concat(new Control[] { gwx, hosts });
                Assert.True(hosts.Checked && !gwx.Checked && controls.All(control => !control.Enabled));
                Desktop.Find<CheckBox>(form, "btnProfessionalMode").Checked = true;
                Assert.True(controls.All(control => control.Enabled));
                hosts.Checked = false;
                gwx.Checked = true;
                Desktop.Find<CheckBox>(form, "btnProfessionalMode").Checked = false;
                Assert.True(hosts.Checked && !gwx.Checked && controls.All(control => !control.Enabled));
            }
        }

        [Fact]
        public void ProfessionalRunRemovesCheckedAppsGwxAndUpdates()
        {
            using (var form = Desktop.Open("en-US"))
            {
                Desktop.Find<CheckBox>(form, "btnProfessionalMode").Checked = true;
                foreach (string option in new[] { "checkBoxDeleteWindows10Apps", "checkBoxDeleteGWX", "checkBoxDeleteWindows78Updates" })
                    Desktop.Find<CheckBox>(form, option).Checked = true;
                Desktop.Find<CheckedListBox>(form, "checkedListBoxApps").SetItemChecked(0, true);
                Desktop.Find<CheckedListBox>(form, "checkedListBoxUpdates").SetItemChecked(0, false);
                var start = Desktop.Find<Button>(form, "btnStart");
                Assert.Equal("Info: All done. Restart the computer to apply the changes.", Desktop.Answer(start.PerformClick, "OK", "No")[0]);
                var tools = Desktop.Tools();
                Assert.Equal("powershell -command Get-AppxPackage *3dbuilder* | Remove-AppxPackage", tools.Single(line => line.Contains("Appx")));
                Assert.Contains("taskkill /f /im gwx.exe", tools);
                string gwx = Path.Combine(Desktop.System32, "GWX");
                Assert.False(Directory.Exists(gwx));
                Assert.Equal(5, tools.Count(line => line.StartsWith("wusa /uninstall /kb:") && line.EndsWith(" /quiet /norestart")));
                Assert.DoesNotContain("wusa /uninstall /kb:2952664 /quiet /norestart", tools);

                Desktop.Answer(start.PerformClick, "OK", "No");
                Assert.Contains("Warning: " + gwx + " not found", File.ReadAllLines(Path.Combine(Desktop.Scratch, "DWS.log")));
            }
        }

        [Fact]
        public void FailedStepIsCountedAndTheRunGoesOn()
        {
            using (var form = Desktop.Open("en-US"))
            {
                Directory.Delete(Path.GetDirectoryName(Desktop.Hosts), true);
                var dialogs = Desktop.Answer(Desktop.Find<Button>(form, "btnStart").PerformClick, "OK", "No");
                Assert.Equal("Error: Done with errors. Number of errors: 1", dialogs[0]);
                Assert.Contains(Desktop.Tools(), line => line.StartsWith("schtasks"));
            }
        }
    }
}
