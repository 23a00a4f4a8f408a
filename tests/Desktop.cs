using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DWS_Lite.Tests
{
    /// <summary>
    /// Opens the main window as Program does, in the scratch Windows that test.runsettings names (laid out as
    /// stubs/start lays it out, stubs/bin first on PATH), and answers the dialogs that it raises.
    /// </summary>
    internal static class Desktop
    {
        internal static readonly string Scratch = Environment.GetEnvironmentVariable("DWS_WINDOWS");
        internal static readonly string System32 = Path.Combine(Scratch, "Windows", "System32");
        internal static readonly string Hosts = Path.Combine(System32, "drivers", "etc", "hosts");
        private static readonly string Stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/bin"));

        static Desktop()
        {
            foreach (string registry in new[] { "registry", ".mono/registry" })
                if (Directory.Exists(Path.Combine(Scratch, registry))) Directory.Delete(Path.Combine(Scratch, registry), true);
            Environment.SetEnvironmentVariable("PATH", Stubs + ":" + Environment.GetEnvironmentVariable("PATH"));
        }

        internal static MainDwsForm Open(params string[] args)
        {
            if (Directory.Exists(Path.Combine(Scratch, "Windows"))) Directory.Delete(Path.Combine(Scratch, "Windows"), true);
            Directory.CreateDirectory(Path.GetDirectoryName(Hosts));
            Directory.CreateDirectory(Path.Combine(System32, "GWX"));
            File.WriteAllText(Hosts, "127.0.0.1 localhost\n");
            foreach (string tool in new[] { "OneDriveSetup.exe", "rstrui.exe" }) File.Copy(Path.Combine(Stubs, "windows-tool"), Path.Combine(System32, tool));
            File.WriteAllText(Path.Combine(Scratch, "tools.log"), "");
            Environment.CurrentDirectory = Scratch;
            var form = new MainDwsForm(args);
            form.Show();
            return form;
        }

        internal static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        internal static string[] Tools(int wait = 0)
        {
            for (; wait > 0 && File.ReadAllText(Path.Combine(Scratch, "tools.log")) == ""; wait -= 50) Thread.Sleep(50);
            return File.ReadAllLines(Path.Combine(Scratch, "tools.log"));
        }

        /// <summary>
        /// Does the action and answers each dialog that it raises with the next answer: a button's text, or a file
        /// name for a file dialog. A dialog beyond the answers is closed. Returns "title: text" of each dialog.
        /// </summary>
        internal static List<string> Answer(Action action, params string[] answers)
        {
            var seen = new List<string>();
            var answered = new HashSet<Form>();
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Modal && answered.Add(form));
                    if (dialog == null) return;
                    seen.Add(dialog.Text + ": " + dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(dialog));
                    if (seen.Count > answers.Length)
                    {
                        dialog.Close();
                        return;
                    }
                    string answer = answers[seen.Count - 1];
                    var buttons = All(dialog).OfType<Button>().ToList();
                    if (!buttons.Any(button => button.Text == answer))
                    {
                        All(dialog).OfType<ComboBox>().Single(box => box.DropDownStyle == ComboBoxStyle.DropDown).Text = answer;
                        answer = "Open";
                    }
                    buttons.First(button => button.Text == answer).PerformClick();
                };
                timer.Start();
                action();
                for (var watch = Stopwatch.StartNew(); seen.Count < answers.Length && watch.Elapsed.TotalSeconds < 30; Thread.Sleep(10))
                    Application.DoEvents();
            }
            return seen;
        }

        private static IEnumerable<Control> All(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(control => new[] { control }.Concat(All(control)));
    }
}
