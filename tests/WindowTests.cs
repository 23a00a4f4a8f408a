using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace DWS_Lite.Tests
{
    public class WindowTests
    {
        private static string MainTab(params string[] args)
        {
            using (var form = Desktop.Open(args)) return Desktop.Find<TabPage>(form, "tabPageMain").Text;
        }

        [Fact]
        public void StartOpensFiveTabsAndLogsToANewFileAndTheLogBox()
        {
            // A line from an earlier start is seeded so the test can show that each start writes a
            // fresh log.
            File.WriteAllText(Path.Combine(Desktop.Scratch, "DWS.log"), "an earlier start\n");
            using (var form = Desktop.Open("en-US"))
            {
                var tabs = form.Controls.OfType<TabControl>().Single().TabPages.Cast<TabPage>().Select(page => page.Text);
                Assert.Equal(new[] { "Main", "Settings", "Utilities", "ReadMe", "About" }, tabs);
                var logBox = Desktop.Find<TextBox>(form, "textBoxLogs");
                string log = File.ReadAllText(Path.Combine(Desktop.Scratch, "DWS.log"));
                // The log begins with the program name, so the seeded line was not kept.
                Assert.StartsWith("DWS_Lite", log);
                Assert.Equal(log, logBox.Text);
                Assert.True(logBox.ReadOnly);
            }
        }

        [Fact]
        public void EachLanguageShowsItsOwnTextsAndEnglishStandsInForTheRest()
        {
            // de-DE has no texts of its own, so it shows the English ones.
            Assert.Equal(new[] { "اصلی", "メイン", "Pagrindinis", "Main" }, new[] { "fa-IR", "ja-JP", "lt-LT", "de-DE" }.Select(name => MainTab(name)));
            using (var form = Desktop.Open("lt-LT"))
            {
                // lt-LT falls back to English one text at a time, and keeps its own texts where
                // they exist.
                Assert.Equal("Fix rotate screen", Desktop.Find<Button>(form, "btnFixRotateScreen").Text);
                Assert.Equal("Telemetry updates to uninstall:", Desktop.Find<Label>(form, "labelUninstallUpdates").Text);
                Assert.Equal("Išjungti Office 2016 telemetry", Desktop.Find<Button>(form, "btnDisableOffice2016Telemetry").Text);
            }
            // With no argument the form follows the thread's UI culture. The culture is restored
            // in finally so that later tests on this thread are not affected.
            var culture = Thread.CurrentThread.CurrentUICulture;
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("ja-JP");
            try
            {
                Assert.Equal("メイン", MainTab());
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = culture;
            }
        }

        [Fact]
        public void ReadMeAndAboutTabsShowTheTextAndTheVersion()
        {
            using (var form = Desktop.Open("lt-LT"))
            {
                var readMe = Desktop.Find<TextBox>(form, "ReadMeTextBox");
                Assert.StartsWith("Ši programa išjungia Windows telemetriją.", readMe.Text);
                Assert.True(readMe.ReadOnly);
                // The shown version comes from the assembly, so the label changes whenever the
                // assembly version changes.
                Assert.Equal("DWS_Lite " + typeof(MainDwsForm).Assembly.GetName().Version, Desktop.Find<Label>(form, "labelAbout").Text);
            }
        }
    }
}
