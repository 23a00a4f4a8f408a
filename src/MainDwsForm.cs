using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

namespace DWS_Lite
{
    public partial class MainDwsForm : Form
    {
        private const string FirewallRuleName = "Block Office 2016 telemetry";
        private const string SensorsKey = @"SOFTWARE\Policies\Microsoft\Windows\LocationAndSensors";

        private static readonly string[] TelemetryServices = { "DiagTrack", "dmwappushservice" };

        private static readonly string[] TelemetryDomains =
        {
            "vortex.data.microsoft.com", "vortex-win.data.microsoft.com", "telecommand.telemetry.microsoft.com",
            "oca.telemetry.microsoft.com", "sqm.telemetry.microsoft.com", "watson.telemetry.microsoft.com"
        };

        private static readonly string[] SpyTasks =
        {
            @"Microsoft\Windows\Application Experience\Microsoft Compatibility Appraiser",
            @"Microsoft\Windows\Application Experience\ProgramDataUpdater",
            @"Microsoft\Windows\Autochk\Proxy",
            @"Microsoft\Windows\Customer Experience Improvement Program\Consolidator"
        };

        private static readonly string[] Apps =
        {
            "3dbuilder", "bingfinance", "bingnews", "bingweather", "getstarted", "officehub", "skypeapp",
            "solitairecollection", "xboxapp", "zunemusic", "zunevideo"
        };

        private static readonly string[] TelemetryUpdates = { "2952664", "3021917", "3035583", "3068708", "3075249", "3080149" };

        private static readonly string[] ImageTypes = { ".bmp", ".gif", ".jpeg", ".jpg", ".png", ".tif", ".tiff" };

        private readonly ResourceManager english = new ResourceManager("DWS_Lite.lang.en-US", typeof(MainDwsForm).Assembly);
        private readonly ResourceManager language;
        private readonly string logPath = Path.GetFullPath("DWS.log");
        private readonly object logLock = new object();
        private readonly string windowsPath = Environment.GetEnvironmentVariable("SystemRoot");
        private readonly CheckBox[] options;

        public MainDwsForm(string[] args)
        {
            InitializeComponent();
            File.WriteAllText(logPath, "");
            string culture = args.Length > 0 ? args[0] : CultureInfo.CurrentUICulture.Name;
            switch (culture)
            {
                case "fa-IR": language = lang.fa_IR.ResourceManager; break;
                case "ja-JP": language = lang.ja_JP.ResourceManager; break;
                case "lt-LT": language = lang.lt_LT.ResourceManager; break;
                default: language = english; break;
            }
            Translate(Controls);
            btnDisableOffice2016Telemetry.Text = T("Disable") + " Office 2016 telemetry";
            var assembly = typeof(MainDwsForm).Assembly.GetName();
            Text = labelAbout.Text = assembly.Name + " " + assembly.Version;
            checkedListBoxApps.Items.AddRange(Apps);
            foreach (string update in TelemetryUpdates) checkedListBoxUpdates.Items.Add(update, true);
            // In this order the run carries them out; the first seven are checked by default.
            options = new[]
            {
                checkBoxCreateSystemRestorePoint, checkBoxKeyLoggerAndTelemetry, checkBoxAddToHosts,
                checkBoxDisablePrivateSettings, checkBoxDisableWindowsDefender, checkBoxSetDefaultPhoto,
                checkBoxSPYTasks, checkBoxDeleteWindows10Apps, checkBoxDeleteGWX, checkBoxDeleteWindows78Updates
            };
            Log(Text + ", language " + culture + ", Windows folder " + windowsPath);
            btnProfessionalMode_CheckedChanged(this, EventArgs.Empty);
        }

        private string HostsPath => Path.Combine(windowsPath, "System32", "drivers", "etc", "hosts");

        private string T(string key) => language.GetString(key) ?? english.GetString(key);

        private void Translate(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                control.Text = T(control.Name) ?? control.Text;
                Translate(control.Controls);
            }
        }

        private void Log(string text)
        {
            string line = text + Environment.NewLine;
            lock (logLock) File.AppendAllText(logPath, line);
            if (InvokeRequired) BeginInvoke(new Action(() => textBoxLogs.AppendText(line)));
            else textBoxLogs.AppendText(line);
        }

        private void RunTool(string fileName, string arguments, bool wait = true)
        {
            Log(fileName + " " + arguments);
            using (var process = Process.Start(new ProcessStartInfo(fileName, arguments) { UseShellExecute = false }))
                if (wait) process.WaitForExit();
        }

        private void SetValue(RegistryKey root, string path, string name, object value)
        {
            using (var key = root.CreateSubKey(path)) key.SetValue(name, value);
            Log(root.Name + "\\" + path + "\\" + name + " = " + value);
        }

        private void Say(string text, string title = "Info") => MessageBox.Show(text, T(title));

        private bool Ask(string key) => MessageBox.Show(T(key), T("Question"), MessageBoxButtons.YesNo) == DialogResult.Yes;

        private void btnProfessionalMode_CheckedChanged(object sender, EventArgs e)
        {
            bool on = btnProfessionalMode.Checked;
            for (int i = 0; i < options.Length; i++)
            {
                options[i].Enabled = on;
                if (!on) options[i].Checked = i < 7;
            }
            Delete.Enabled = btnDeleteAllWindows10Apps.Enabled = btnDeleteOneDrive.Enabled = on;
            Log(btnProfessionalMode.Text + ": " + (on ? T("Enable") : T("Disable")));
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            var apps = checkedListBoxApps.CheckedItems.Cast<string>().ToList();
            var updates = checkedListBoxUpdates.CheckedItems.Cast<string>().ToList();
            var actions = new Action[]
            {
                CreateRestorePoint, DisableTelemetry, AddToHosts, DisablePrivateSettings, DisableWindowsDefender,
                SetDefaultPhotoViewer, DisableSpyTasks, () => DeleteWindowsApps(apps), DeleteGwx, () => UninstallUpdates(updates)
            };
            var steps = options.Select((option, i) => new { option.Text, option.Checked, Action = actions[i] })
                .Where(step => step.Checked).ToList();
            btnStart.Enabled = flowLayoutPanelSettings.Enabled = flowLayoutPanelUtilities.Enabled = false;
            new Thread(() =>
            {
                int errors = 0;
                foreach (var step in steps)
                {
                    Log(step.Text);
                    try { step.Action(); }
                    catch (Exception ex)
                    {
                        errors++;
                        Log(T("Error") + ": " + ex.Message);
                    }
                }
                BeginInvoke(new Action(() => FinishRun(errors)));
            }) { IsBackground = true }.Start();
        }

        private void FinishRun(int errors)
        {
            btnStart.Enabled = flowLayoutPanelSettings.Enabled = flowLayoutPanelUtilities.Enabled = true;
            string result = errors == 0 ? T("CompleteMSG") : T("ErrorMSG") + " " + errors;
            Log(result);
            Say(result, errors == 0 ? "Info" : "Error");
            if (Ask("Restart")) RunTool("shutdown", "/r /t 0");
        }

        private void CreateRestorePoint()
        {
            RunTool("powershell", "-command \"Checkpoint-Computer -Description 'Before telemetry changes'\"");
        }

        private void DisableTelemetry()
        {
            foreach (string service in TelemetryServices)
            {
                RunTool("sc", "stop " + service);
                RunTool("sc", "config " + service + " start= disabled");
            }
            SetValue(Registry.LocalMachine, @"SOFTWARE\Policies\Microsoft\Windows\DataCollection", "AllowTelemetry", 0);
        }

        private void AddToHosts()
        {
            var lines = File.ReadAllLines(HostsPath);
            var added = TelemetryDomains.Select(domain => "0.0.0.0 " + domain).Except(lines).ToList();
            File.WriteAllLines(HostsPath, lines.Concat(added));
            Log(HostsPath + ": +" + added.Count);
        }

        private void DisablePrivateSettings()
        {
            SetValue(Registry.CurrentUser, @"SOFTWARE\Microsoft\Windows\CurrentVersion\AdvertisingInfo", "Enabled", 0);
            SetValue(Registry.LocalMachine, SensorsKey, "DisableLocation", 1);
            SetValue(Registry.LocalMachine, SensorsKey, "DisableSensors", 1);
        }

        private void DisableWindowsDefender()
        {
            SetValue(Registry.LocalMachine, @"SOFTWARE\Policies\Microsoft\Windows Defender", "DisableAntiSpyware", 1);
            SetValue(Registry.LocalMachine, @"SOFTWARE\Policies\Microsoft\Windows Defender\Spynet", "SubmitSamplesConsent", 2);
        }

        private void SetDefaultPhotoViewer()
        {
            foreach (string type in ImageTypes) SetValue(Registry.CurrentUser, @"SOFTWARE\Classes\" + type, "", "PhotoViewer.FileAssoc.Tiff");
        }

        private void DisableSpyTasks()
        {
            foreach (string task in SpyTasks) RunTool("schtasks", "/Change /TN \"" + task + "\" /Disable");
        }

        private void DeleteWindowsApps(IEnumerable<string> apps)
        {
            foreach (string app in apps) RunTool("powershell", "-command \"Get-AppxPackage *" + app + "* | Remove-AppxPackage\"");
        }

        private void DeleteGwx()
        {
            RunTool("taskkill", "/f /im gwx.exe");
            string gwx = Path.Combine(windowsPath, "System32", "GWX");
            if (Directory.Exists(gwx)) Directory.Delete(gwx, true);
            else Log(T("Warning") + ": " + gwx + " not found");
        }

        private void UninstallUpdates(IEnumerable<string> updates)
        {
            foreach (string update in updates) RunTool("wusa", "/uninstall /kb:" + update + " /quiet /norestart");
        }

        private void Delete_Click(object sender, EventArgs e)
        {
            DeleteWindowsApps(checkedListBoxApps.CheckedItems.Cast<string>());
            Say(T("Complete"));
        }

        private void btnDeleteAllWindows10Apps_Click(object sender, EventArgs e)
        {
            if (!Ask("Really")) return;
            Say(T("PressOkAndWait15"));
            DeleteWindowsApps(Apps);
            Say(T("Complete"));
        }

        private void btnDeleteOneDrive_Click(object sender, EventArgs e)
        {
            RunTool("taskkill", "/f /im OneDrive.exe");
            string setup = new[] { "System32", "SysWOW64" }
                .Select(folder => Path.Combine(windowsPath, folder, "OneDriveSetup.exe")).FirstOrDefault(File.Exists);
            if (setup == null)
            {
                Log(T("Error") + ": OneDriveSetup.exe not found");
                Say(T("Error"), "Error");
                return;
            }
            RunTool(setup, "/uninstall");
            Say(T("Complete"));
        }

        private void btnFixRotateScreen_Click(object sender, EventArgs e)
        {
            SetValue(Registry.LocalMachine, SensorsKey, "DisableSensors", 0);
            Say(T("Complete"));
        }

        private void btnOpenAndEditHosts_Click(object sender, EventArgs e)
        {
            RunTool("notepad", "\"" + HostsPath + "\"", false);
        }

        private void btnRestoreSystem_Click(object sender, EventArgs e)
        {
            RunTool(Path.Combine(windowsPath, "System32", "rstrui.exe"), "", false);
        }

        private void btnDisableOffice2016Telemetry_Click(object sender, EventArgs e)
        {
            Say(T("FindOffice16FileT"));
            using (var dialog = new OpenFileDialog { Filter = "*.exe|*.exe" })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK) return;
                RunTool("netsh", "advfirewall firewall add rule name=\"" + FirewallRuleName + "\" dir=out action=block program=\"" + dialog.FileName + "\"");
            }
            Say(T("Complete"));
        }

        private void RemoveAllOldFirewallRules_Click(object sender, EventArgs e)
        {
            RunTool("netsh", "advfirewall firewall delete rule name=\"" + FirewallRuleName + "\"");
            Say(T("Complete"));
        }
    }
}
