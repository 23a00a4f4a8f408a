using System.Windows.Forms;

namespace DWS_Lite
{
    partial class MainDwsForm
    {
        private void InitializeComponent()
        {
            SuspendLayout();

            tabControlMain.Controls.AddRange(new Control[] {
            tabPageMain, tabPageSettings, tabPageUtilites, tabPageReadMe, tabPageAbout});
            tabControlMain.Dock = DockStyle.Fill;

            tabPageMain.Controls.Add(textBoxLogs);
            tabPageMain.Controls.Add(btnStart);
            tabPageMain.Name = "tabPageMain";

            textBoxLogs.Dock = DockStyle.Fill;
            textBoxLogs.Multiline = true;
            textBoxLogs.Name = "textBoxLogs";
            textBoxLogs.ReadOnly = true;
            textBoxLogs.ScrollBars = ScrollBars.Vertical;

            btnStart.Dock = DockStyle.Top;
            btnStart.Height = 40;
            btnStart.Name = "btnStart";
            btnStart.Text = "Start";
            btnStart.Click += new System.EventHandler(btnStart_Click);

            tabPageSettings.Controls.Add(flowLayoutPanelSettings);
            tabPageSettings.Name = "tabPageSettings";

            flowLayoutPanelSettings.AutoScroll = true;
            flowLayoutPanelSettings.Controls.AddRange(new Control[] {
            checkBoxCreateSystemRestorePoint, checkBoxKeyLoggerAndTelemetry, checkBoxAddToHosts,
            checkBoxDisablePrivateSettings, checkBoxDisableWindowsDefender, checkBoxSetDefaultPhoto,
            checkBoxSPYTasks, checkBoxDeleteWindows10Apps, checkBoxDeleteGWX,
            checkBoxDeleteWindows78Updates, labelUninstallUpdates, checkedListBoxUpdates,
            btnProfessionalMode});
            flowLayoutPanelSettings.Dock = DockStyle.Fill;
            flowLayoutPanelSettings.FlowDirection = FlowDirection.TopDown;
            flowLayoutPanelSettings.WrapContents = false;

            checkBoxCreateSystemRestorePoint.AutoSize = true;
            checkBoxCreateSystemRestorePoint.Name = "checkBoxCreateSystemRestorePoint";
            checkBoxKeyLoggerAndTelemetry.AutoSize = true;
            checkBoxKeyLoggerAndTelemetry.Name = "checkBoxKeyLoggerAndTelemetry";
            checkBoxAddToHosts.AutoSize = true;
            checkBoxAddToHosts.Name = "checkBoxAddToHosts";
            checkBoxDisablePrivateSettings.AutoSize = true;
            checkBoxDisablePrivateSettings.Name = "checkBoxDisablePrivateSettings";
            checkBoxDisableWindowsDefender.AutoSize = true;
            checkBoxDisableWindowsDefender.Name = "checkBoxDisableWindowsDefender";
            checkBoxSetDefaultPhoto.AutoSize = true;
            checkBoxSetDefaultPhoto.Name = "checkBoxSetDefaultPhoto";
            checkBoxSPYTasks.AutoSize = true;
            checkBoxSPYTasks.Name = "checkBoxSPYTasks";
            checkBoxDeleteWindows10Apps.AutoSize = true;
            checkBoxDeleteWindows10Apps.Name = "checkBoxDeleteWindows10Apps";
            checkBoxDeleteGWX.AutoSize = true;
            checkBoxDeleteGWX.Name = "checkBoxDeleteGWX";
            checkBoxDeleteWindows78Updates.AutoSize = true;
            checkBoxDeleteWindows78Updates.Name = "checkBoxDeleteWindows78Updates";

            labelUninstallUpdates.AutoSize = true;
            labelUninstallUpdates.Name = "labelUninstallUpdates";

            checkedListBoxUpdates.CheckOnClick = true;
            checkedListBoxUpdates.Name = "checkedListBoxUpdates";
            checkedListBoxUpdates.Size = new System.Drawing.Size(250, 100);

            btnProfessionalMode.Appearance = Appearance.Button;
            btnProfessionalMode.AutoSize = true;
            btnProfessionalMode.Name = "btnProfessionalMode";
            btnProfessionalMode.CheckedChanged += new System.EventHandler(btnProfessionalMode_CheckedChanged);

            tabPageUtilites.Controls.Add(flowLayoutPanelUtilities);
            tabPageUtilites.Name = "tabPageUtilites";

            flowLayoutPanelUtilities.AutoScroll = true;
            flowLayoutPanelUtilities.Controls.AddRange(new Control[] {
            btnDeleteAllWindows10Apps, btnDeleteOneDrive, btnFixRotateScreen, btnOpenAndEditHosts,
            btnRestoreSystem, btnDisableOffice2016Telemetry, RemoveAllOldFirewallRules, DeleteApps});
            flowLayoutPanelUtilities.Dock = DockStyle.Fill;
            flowLayoutPanelUtilities.FlowDirection = FlowDirection.TopDown;

            btnDeleteAllWindows10Apps.AutoSize = true;
            btnDeleteAllWindows10Apps.Name = "btnDeleteAllWindows10Apps";
            btnDeleteAllWindows10Apps.Click += new System.EventHandler(btnDeleteAllWindows10Apps_Click);
            btnDeleteOneDrive.AutoSize = true;
            btnDeleteOneDrive.Name = "btnDeleteOneDrive";
            btnDeleteOneDrive.Click += new System.EventHandler(btnDeleteOneDrive_Click);
            btnFixRotateScreen.AutoSize = true;
            btnFixRotateScreen.Name = "btnFixRotateScreen";
            btnFixRotateScreen.Click += new System.EventHandler(btnFixRotateScreen_Click);
            btnOpenAndEditHosts.AutoSize = true;
            btnOpenAndEditHosts.Name = "btnOpenAndEditHosts";
            btnOpenAndEditHosts.Click += new System.EventHandler(btnOpenAndEditHosts_Click);
            btnRestoreSystem.AutoSize = true;
            btnRestoreSystem.Name = "btnRestoreSystem";
            btnRestoreSystem.Click += new System.EventHandler(btnRestoreSystem_Click);
            btnDisableOffice2016Telemetry.AutoSize = true;
            btnDisableOffice2016Telemetry.Name = "btnDisableOffice2016Telemetry";
            btnDisableOffice2016Telemetry.Click += new System.EventHandler(btnDisableOffice2016Telemetry_Click);
            RemoveAllOldFirewallRules.AutoSize = true;
            RemoveAllOldFirewallRules.Name = "RemoveAllOldFirewallRules";
            RemoveAllOldFirewallRules.Click += new System.EventHandler(RemoveAllOldFirewallRules_Click);

            DeleteApps.Controls.Add(checkedListBoxApps);
            DeleteApps.Controls.Add(labelInfoDeleteMetroApps);
            DeleteApps.Controls.Add(Delete);
            DeleteApps.Name = "DeleteApps";
            DeleteApps.Size = new System.Drawing.Size(300, 260);

            checkedListBoxApps.CheckOnClick = true;
            checkedListBoxApps.Dock = DockStyle.Fill;
            checkedListBoxApps.IntegralHeight = false;
            checkedListBoxApps.Name = "checkedListBoxApps";

            labelInfoDeleteMetroApps.Dock = DockStyle.Bottom;
            labelInfoDeleteMetroApps.Name = "labelInfoDeleteMetroApps";

            Delete.Dock = DockStyle.Bottom;
            Delete.Name = "Delete";
            Delete.Click += new System.EventHandler(Delete_Click);

            tabPageReadMe.Controls.Add(ReadMeTextBox);
            tabPageReadMe.Name = "tabPageReadMe";

            ReadMeTextBox.Dock = DockStyle.Fill;
            ReadMeTextBox.Multiline = true;
            ReadMeTextBox.Name = "ReadMeTextBox";
            ReadMeTextBox.ReadOnly = true;

            tabPageAbout.Controls.Add(labelAbout);
            tabPageAbout.Name = "tabPageAbout";

            labelAbout.Dock = DockStyle.Fill;
            labelAbout.Name = "labelAbout";
            labelAbout.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            ClientSize = new System.Drawing.Size(640, 480);
            Controls.Add(tabControlMain);
            ResumeLayout(false);

        }

        private TabControl tabControlMain = new TabControl();
        private TabPage tabPageMain = new TabPage();
        private TextBox textBoxLogs = new TextBox();
        private Button btnStart = new Button();
        private TabPage tabPageSettings = new TabPage();
        private FlowLayoutPanel flowLayoutPanelSettings = new FlowLayoutPanel();
        private CheckBox checkBoxCreateSystemRestorePoint = new CheckBox();
        private CheckBox checkBoxKeyLoggerAndTelemetry = new CheckBox();
        private CheckBox checkBoxAddToHosts = new CheckBox();
        private CheckBox checkBoxDisablePrivateSettings = new CheckBox();
        private CheckBox checkBoxDisableWindowsDefender = new CheckBox();
        private CheckBox checkBoxSetDefaultPhoto = new CheckBox();
        private CheckBox checkBoxSPYTasks = new CheckBox();
        private CheckBox checkBoxDeleteWindows10Apps = new CheckBox();
        private CheckBox checkBoxDeleteGWX = new CheckBox();
        private CheckBox checkBoxDeleteWindows78Updates = new CheckBox();
        private Label labelUninstallUpdates = new Label();
        private CheckedListBox checkedListBoxUpdates = new CheckedListBox();
        private CheckBox btnProfessionalMode = new CheckBox();
        private TabPage tabPageUtilites = new TabPage();
        private FlowLayoutPanel flowLayoutPanelUtilities = new FlowLayoutPanel();
        private Button btnDeleteAllWindows10Apps = new Button();
        private Button btnDeleteOneDrive = new Button();
        private Button btnFixRotateScreen = new Button();
        private Button btnOpenAndEditHosts = new Button();
        private Button btnRestoreSystem = new Button();
        private Button btnDisableOffice2016Telemetry = new Button();
        private Button RemoveAllOldFirewallRules = new Button();
        private GroupBox DeleteApps = new GroupBox();
        private CheckedListBox checkedListBoxApps = new CheckedListBox();
        private Label labelInfoDeleteMetroApps = new Label();
        private Button Delete = new Button();
        private TabPage tabPageReadMe = new TabPage();
        private TextBox ReadMeTextBox = new TextBox();
        private TabPage tabPageAbout = new TabPage();
        private Label labelAbout = new Label();
    }
}
