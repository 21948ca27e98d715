/*
 * Builds the main configurator form with three tabs: service status, integration database list and
 * service logs. OnLoad wires the SQL access menu, gives the service options control the database
 * grid, initialises the integration library (closing on failure), loads database settings and lets
 * the service control build its UI. Only then does base.OnLoad raise Load, whose handler hides the
 * form behind a login dialog. The log tab gets a command panel built in code at construction, and
 * logs load on the first visit to the tab or on button clicks, with _logsLoading stopping
 * overlapping loads. Closing asks for confirmation unless _reczneZamkniecie marks a forced close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using ABS.WAPRO.IntegrationLibrary;
using ABS.WAPRO.IntegrationLibrary.Controls;
using ABS.WAPRO.IntegrationLibrary.SQL;
using System.Threading.Tasks;
using System.Drawing;

namespace MobileSchedulerConfigurator
{
    public class MainWindow : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Stays true until the first log load started by switching to the log tab has finished;
        /// after that, tab switches no longer reload and only the buttons do.
        /// </summary>
        private bool _logsFirstTimeLaunched = true;
        /// <summary>
        /// The default view fetches entries from this many hours back and passes a row limit of 0
        /// to GetServiceLogs.
        /// </summary>
        private const int DefaultLogHours = 24;
        /// <summary>
        /// The extended view goes back this many days and is capped at ExtendedLogMaxRows entries.
        /// </summary>
        private const int ExtendedLogDays = 30;
        private const int ExtendedLogMaxRows = 2000;
        /// <summary>
        /// Set for the whole of LoadServiceLogsAsync, so a click or tab switch during a load
        /// returns at once instead of starting a second fetch.
        /// </summary>
        private bool _logsLoading;
        private Panel _logsCommandPanel;
        private Button _btnLoadAllLogs;
        private Button _btnRefreshLogs;
        private Label _lblLogsScope;
        /// <summary>
        /// Set at the end of InitLogsUi, so LayoutLogsTab does nothing until the panel and grid are
        /// in place.
        /// </summary>
        private bool _logsLayoutInitialized;

        //flaga przenoszona do OnClosing
        private bool _reczneZamkniecie = false;

        /// <summary>
        /// InitializeComponent must run first, because ChangeSqlAccessType and InitLogsUi use
        /// designer-created controls.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();

            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            Version version = assembly.GetName().Version;
            string appVers = string.Format("{0}.{1:00}.{2}", version.Major, version.Minor, version.Build);
            statusLabelVersionValue.Text = appVers;
            System.Reflection.AssemblyCompanyAttribute companyAttribute = (System.Reflection.AssemblyCompanyAttribute)
              System.Attribute.GetCustomAttribute(assembly, typeof(System.Reflection.AssemblyCompanyAttribute));
            string author = !string.IsNullOrEmpty(companyAttribute.Company) ? companyAttribute.Company : string.Empty;
            statusLabelAuthorValue.Text = author;

            // Pushes the designer default to the grid and status bar: ErpLiteUser is checked, so
            // AuthType.Internal.
            ChangeSqlAccessType();
            InitLogsUi();
        }

        /// <summary>
        /// Adds a top command panel with a scope label and two right-aligned buttons above the log
        /// grid. The null check makes a second call do nothing. Buttons are created at x 0 and
        /// placed by PositionLogsButton.
        /// </summary>
        private void InitLogsUi()
        {
            if (_logsCommandPanel != null)
            {
                return;
            }

            _logsCommandPanel = new Panel();
            _logsCommandPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _logsCommandPanel.Location = new Point(0, 0);
            _logsCommandPanel.Width = _tabLogi.ClientSize.Width;
            _logsCommandPanel.Height = 38;
            _logsCommandPanel.Padding = new Padding(8, 6, 8, 6);
            _logsCommandPanel.Resize += LogsCommandPanel_Resize;

            _lblLogsScope = new Label();
            _lblLogsScope.AutoSize = true;
            _lblLogsScope.Location = new Point(8, 12);
            _lblLogsScope.Text = "Logi z ostatnich " + DefaultLogHours + " godzin";

            _btnRefreshLogs = new Button();
            _btnRefreshLogs.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            _btnRefreshLogs.Location = new Point(0, 7);
            _btnRefreshLogs.Size = new Size(90, 24);
            _btnRefreshLogs.Text = "Odśwież";
            _btnRefreshLogs.UseVisualStyleBackColor = true;
            _btnRefreshLogs.Click += _btnRefreshLogs_Click;

            _btnLoadAllLogs = new Button();
            _btnLoadAllLogs.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            _btnLoadAllLogs.Location = new Point(0, 7);
            _btnLoadAllLogs.Size = new Size(120, 24);
            _btnLoadAllLogs.Text = "Pokaż starsze";
            _btnLoadAllLogs.UseVisualStyleBackColor = true;
            _btnLoadAllLogs.Click += _btnLoadAllLogs_Click;

            _dgLogs.DataError += DgLogs_DataError;
            ConfigureLogsGrid();

            _logsCommandPanel.Controls.Add(_lblLogsScope);
            _logsCommandPanel.Controls.Add(_btnRefreshLogs);
            _logsCommandPanel.Controls.Add(_btnLoadAllLogs);

            // The grid is removed and added back so that it follows the panel in the tab's control
            // collection.
            _tabLogi.Controls.Remove(_dgLogs);
            _tabLogi.Controls.Add(_logsCommandPanel);
            _tabLogi.Controls.Add(_dgLogs);
            _tabLogi.Resize += TabLogi_Resize;
            _logsLayoutInitialized = true;
            LayoutLogsTab();
            PositionLogsButton();
        }

        /// <summary>
        /// Places the panel across the top and the grid below it. For a 692x328 client area with
        /// the 38-pixel panel, the grid gets y 38 and height 290. Math.Max keeps the height at 0
        /// when the tab is shorter than the panel.
        /// </summary>
        private void LayoutLogsTab()
        {
            if (!_logsLayoutInitialized || _logsCommandPanel == null)
            {
                return;
            }

            _logsCommandPanel.SetBounds(0, 0, _tabLogi.ClientSize.Width, _logsCommandPanel.Height);
            _dgLogs.SetBounds(0, _logsCommandPanel.Bottom, _tabLogi.ClientSize.Width, Math.Max(0, _tabLogi.ClientSize.Height - _logsCommandPanel.Bottom));
            _dgLogs.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        }

        private void TabLogi_Resize(object sender, EventArgs e)
        {
            LayoutLogsTab();
        }

        /// <summary>
        /// Called at setup and again after every data bind in LoadServiceLogsAsync.
        /// AutoGenerateColumns is off, so only the four designer columns show, bound by
        /// DataPropertyName.
        /// </summary>
        private void ConfigureLogsGrid()
        {
            _dgLogs.AutoGenerateColumns = false;
            _dgLogs.ColumnHeadersVisible = true;
            _dgLogs.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            _dgLogs.ColumnHeadersHeight = 28;
            _dgLogs.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            _dgLogs.ScrollBars = ScrollBars.Vertical;
            _dgLogs.AllowUserToOrderColumns = false;
            _dgLogs.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
            _dgLogs.RowTemplate.Height = 24;
            _dgLogs.DefaultCellStyle.Padding = new Padding(0, 1, 0, 1);
            _dgLogs.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            _dgLogs.DefaultCellStyle.WrapMode = DataGridViewTriState.False;
            _dgLogs.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            Type.DisplayIndex = 0;
            Message.DisplayIndex = 1;
            Date.DisplayIndex = 2;
            Time.DisplayIndex = 3;
            Type.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Message.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Date.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Time.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // The weights add up to 100, so Message takes about half of the width left over after
            // the minimum widths, and the other three share the rest equally.
            Type.FillWeight = 16f;
            Message.FillWeight = 52f;
            Date.FillWeight = 16f;
            Time.FillWeight = 16f;
            Type.MinimumWidth = 100;
            Message.MinimumWidth = 240;
            Date.MinimumWidth = 90;
            Time.MinimumWidth = 70;
        }

        private void LogsCommandPanel_Resize(object sender, EventArgs e)
        {
            PositionLogsButton();
        }

        /// <summary>
        /// Right-aligns the buttons with 8-pixel gaps. On a 692-pixel panel, "Pokaż starsze" goes
        /// to 692-120-8 = 564 and "Odśwież" to 564-90-8 = 466. Both are clamped to at least 8, and
        /// the load-all slot is kept even while that button is hidden.
        /// </summary>
        private void PositionLogsButton()
        {
            if (_logsCommandPanel == null || _btnLoadAllLogs == null || _btnRefreshLogs == null)
            {
                return;
            }
            _btnLoadAllLogs.Left = Math.Max(8, _logsCommandPanel.ClientSize.Width - _btnLoadAllLogs.Width - 8);
            _btnRefreshLogs.Left = Math.Max(8, _btnLoadAllLogs.Left - _btnRefreshLogs.Width - 8);
        }

        /// <summary>
        /// Stops the grid from throwing or showing its default error dialog when a bound cell value
        /// cannot be displayed.
        /// </summary>
        private void DgLogs_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.ThrowException = false;
        }

        private void menuItemClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The order matters. The menu handlers and the service control are set up before
        /// InitModule. Registry loading and SetUI run only if initialisation succeeds. base.OnLoad
        /// raises Load last, so on failure the login dialog in MainWindow_Load never appears.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            InitMenuItems();

            ApplicationStart();

            if (!InitModule())
                return;

            LoadRegistry();

            SetUI();

            base.OnLoad(e);
        }

        /// <summary>
        /// Gives the service options control the database grid and this form. This must come before
        /// SetUI and the restore worker.
        /// </summary>
        private void ApplicationStart()
        {
            serviceOptionsControl.Init(databasesGridControl, this);
        }

        private void SetUI()
        {
            serviceOptionsControl.SetUI();
        }

        /// <summary>
        /// Handed to the database grid as a delegate in LoadRegistry. Before starting the restore
        /// worker, it checks that the temporary settings file still exists.
        /// </summary>
        private void _btnRestore_Click()
        {
            if (!databasesGridControl.TempSettingsFileExists())
            {
                MessageWindow.Show("Błąd", 
                    "Nie można przywrócić konfiguracji baz danych Wapro Mag i Wapro Mobile.\r\n\r\n" +
                    "Plik konfiguracji został usunięty lub przeniesiony w inne miejsce.", MessageBoxIcon.Error);

                return;
            }

            serviceOptionsControl.RunRestoreSettingsWorker();
        }

        /// <summary>
        /// Both SQL access items share one handler, which makes them act as a radio pair.
        /// </summary>
        private void InitMenuItems()
        {
            menuItemErpLiteUser.CheckedChanged += new EventHandler(menuItemSqlAccess_CheckedChanged);
            menuItemDomainUser.CheckedChanged += new EventHandler(menuItemSqlAccess_CheckedChanged);
        }

        /// <summary>
        /// With CheckOnClick, clicking an item toggles it. The handler unchecks every other item in
        /// the same dropdown, then forces the clicked item back to checked, so clicking the already
        /// checked item leaves it checked. The loop casts every entry, so the dropdown may only
        /// contain ToolStripMenuItem items.
        /// </summary>
        private void menuItemSqlAccess_CheckedChanged(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                ToolStripMenuItem item = (ToolStripMenuItem)sender;                
                ToolStrip parent = item.GetCurrentParent();
                if(parent != null)
                {
                    if(parent.Items != null)
                    {
                        foreach(ToolStripMenuItem child in parent.Items)
                        {
                            if (child != item)
                                ChangeChecked(child, false);
                        }
                    }
                }
                ChangeChecked(item, true);
                ChangeSqlAccessType();
            }
        }

        /// <summary>
        /// Detaches the handler while setting Checked so that the change does not re-enter
        /// menuItemSqlAccess_CheckedChanged. Removal works with a new delegate instance because
        /// delegates compare equal by target and method.
        /// </summary>
        private void ChangeChecked(ToolStripMenuItem item, bool value)
        {
            item.CheckedChanged -= new EventHandler(menuItemSqlAccess_CheckedChanged);
            item.Checked = value;
            item.CheckedChanged += new EventHandler(menuItemSqlAccess_CheckedChanged);
        }

        /// <summary>
        /// Domain is chosen only when the domain item is checked; otherwise Internal is used. The
        /// status bar is refreshed to match.
        /// </summary>
        private void ChangeSqlAccessType()
        {
            databasesGridControl.ChangeSqlAccessType(menuItemDomainUser.Checked ? AuthType.Domain : AuthType.Internal);
            RefreshStatusBarInfo();
        }

        private void RefreshStatusBarInfo()
        {
            statusLabelSqlAccessTypeValue.Text = menuItemDomainUser.Checked ? menuItemDomainUser.Text : menuItemErpLiteUser.Text;
        }

        /// <summary>
        /// There are three cases. Changed settings ask whether to close without restarting the
        /// service. Unchanged settings with a stopped service and configured databases warn that
        /// integration will not run automatically. Any other case asks a plain question and notes
        /// that a running service continues in the background. Answering No cancels the close.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            if (_reczneZamkniecie) return;

            if (serviceOptionsControl.IsSettingsChanged())
            {
                if (MessageWindow.Show("Zamykanie aplikacji",
                    "Uwaga!\r\n\r\nZmienione zostały ustawienia mające wpływ na proces integracyjny.\r\nAby zastosować zmiany, zrestartuj usługę.\r\n\r\n" +
                    "Czy chcesz kontynuować zamykanie aplikacji?",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
            }
            else
            {
                if (!serviceOptionsControl.IsServiceRunning() && databasesGridControl.HasData())
                {
                    MessageWindow messageWindow = new MessageWindow();
                    messageWindow.SetIcon(MessageBoxIcon.Warning);
                    messageWindow.AddMessage("Uwaga!\r\n\r\nUsługa nie jest obecnie włączona.\r\n" +
                        "Integracja nie będzie działała automatycznie.\r\n\r\nCzy chcesz kontynuować?");
                    messageWindow.AddButton("Nie", DialogResult.No);
                    messageWindow.AddButton("Tak", DialogResult.Yes);
                    if (messageWindow.Show("Zamykanie aplikacji", this) == DialogResult.No)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                else
                {
                    MessageWindow messageWindow = new MessageWindow();
                    messageWindow.SetIcon(MessageBoxIcon.Question);
                    messageWindow.AddMessage("Czy chcesz zamknąć aplikację?" + (serviceOptionsControl.IsServiceRunning() ? "\r\n\r\nUruchomiona usługa integracji będzie dalej pracować w tle." : string.Empty));
                    messageWindow.AddButton("Nie", DialogResult.No);
                    messageWindow.AddButton("Tak", DialogResult.Yes);
                    if (messageWindow.Show("Zamykanie aplikacji", this) == DialogResult.No)
                    {
                        e.Cancel = true;
                        return;
                    }
                }

            }


            base.OnClosing(e);
        }

        private void LoadRegistry()
        {
            databasesGridControl.Init(new DatabasesGridControl.RestoreIntegrationClick(_btnRestore_Click));
        }

        /// <summary>
        /// On failure it shows an error, sets the forced-close flag so OnClosing asks nothing, and
        /// closes. Returning false makes OnLoad stop before base.OnLoad.
        /// </summary>
        private bool InitModule()
        {
            if (!Integration.Init(DatabaseList.initPRGKOD.SYSTEM))
            {
                MessageWindow.Show("Błąd odczytu ustawień",
                      "Uwaga!\r\n\r\nAplikacja nie może odczytać ustawień systemowych i zostanie zamknięta.\r\n\r\n" +
                      "Sprawdź, czy została zainstalowana usługa 'Mobile Scheduler', wymagana do poprawnego działania konfiguratora.", MessageBoxButtons.OK, MessageBoxIcon.Error, this);
                _reczneZamkniecie = true;
                this.Close();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Loads logs only the first time the log tab is selected. The flag is cleared after the
        /// await, including when LoadServiceLogsAsync caught an error or returned early.
        /// </summary>
        private async void _mainTab_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_logsFirstTimeLaunched)
                return;

            if (_mainTab.SelectedTab == _tabLogi)
            {
                await LoadServiceLogsAsync(false);
                _logsFirstTimeLaunched = false;
            }
        }

        /// <summary>
        /// Refresh always goes back to the 24-hour view, so the "Pokaż starsze" button is shown
        /// again before loading.
        /// </summary>
        private async void _btnRefreshLogs_Click(object sender, EventArgs e)
        {
            if (_btnLoadAllLogs != null)
            {
                _btnLoadAllLogs.Visible = true;
            }
            await LoadServiceLogsAsync(false);
        }

        private async void _btnLoadAllLogs_Click(object sender, EventArgs e)
        {
            await LoadServiceLogsAsync(true);
        }

        /// <summary>
        /// Fetches logs on a worker thread and binds them to the grid. The buttons are disabled and
        /// the label shows progress during the load. The default range starts 24 hours before now
        /// with a limit of 0; the extended range starts 30 days back with at most 2000 rows.
        /// </summary>
        private async Task LoadServiceLogsAsync(bool allLogs)
        {
            if (_logsLoading)
                return;

            try
            {
                _logsLoading = true;
                Cursor = Cursors.WaitCursor;
                if (_btnLoadAllLogs != null)
                {
                    _btnLoadAllLogs.Enabled = false;
                }
                if (_btnRefreshLogs != null)
                {
                    _btnRefreshLogs.Enabled = false;
                }
                if (_lblLogsScope != null)
                {
                    _lblLogsScope.Text = allLogs
                        ? "Wczytywanie starszych logów..."
                        : "Wczytywanie logów z ostatnich " + DefaultLogHours + " godzin...";
                }

                DateTime? from = allLogs
                    ? (DateTime?)DateTime.Now.AddDays(-ExtendedLogDays)
                    : DateTime.Now.AddHours(-DefaultLogHours);
                int maxRows = allLogs ? ExtendedLogMaxRows : 0;

                // Clearing DataSource first drops the old binding before the new list is assigned.
                _dgLogs.DataSource = null;
                // Only the fetch runs on the thread pool; the await resumes on the UI thread, so
                // the grid and label are updated safely from the form's own thread.
                _dgLogs.DataSource = await Task.Run(() => serviceOptionsControl.GetServiceLogs(from, maxRows));
                ConfigureLogsGrid();
                if (_lblLogsScope != null)
                {
                    _lblLogsScope.Text = allLogs
                        ? "Wyświetlane są logi z ostatnich " + ExtendedLogDays + " dni, maks. " + ExtendedLogMaxRows + " wpisów"
                        : "Wyświetlane są logi z ostatnich " + DefaultLogHours + " godzin";
                }
                if (_btnLoadAllLogs != null)
                {
                    // After an extended load the button is hidden, because there is nothing
                    // further to expand to; a default load shows it.
                    _btnLoadAllLogs.Visible = !allLogs;
                }
            }
            catch (Exception ex)
            {
                if (_lblLogsScope != null)
                {
                    _lblLogsScope.Text = "Nie udało się wczytać logów usługi";
                }
                MessageWindow.Show("Logi",
                    "Nie udało się wczytać logów usługi.\r\n\r\n" + ex.Message,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    this);
            }
            finally
            {
                if (_btnLoadAllLogs != null)
                {
                    // The button is re-enabled only if it is visible. On error its visibility is
                    // unchanged, so it returns to the state it had before the load.
                    _btnLoadAllLogs.Enabled = _btnLoadAllLogs.Visible;
                }
                if (_btnRefreshLogs != null)
                {
                    _btnRefreshLogs.Enabled = true;
                }
                Cursor = Cursors.Default;
                _logsLoading = false;
            }
        }


        /// <summary>
        /// Runs from base.OnLoad, only after initialisation succeeded. The form stays hidden until
        /// the login dialog returns OK; any other result marks a forced close.
        /// </summary>
        private void MainWindow_Load(object sender, EventArgs e)
        {
            Hide();
            if (!_reczneZamkniecie)
            {
                DlgLogin dlgLogin = new DlgLogin();
                if (dlgLogin.ShowDialog(this) == DialogResult.OK)
                {
                    Show();
                    return;
                }
                else
                {
                    _reczneZamkniecie = true;
                    Close();
                }
            }

        }

        /// <summary>
        /// The confirmation is shown only when the dialog returns OK.
        /// </summary>
        private void menuItemChangePassword_Click(object sender, EventArgs e)
        {
            var dlgPswChange = new DlgPswChange();
            if (dlgPswChange.ShowDialog(this) == DialogResult.OK)
            {
                dlgPswChange.Dispose();
                MessageWindow.Show("Informacja", "Hasło zostało zmienione.", MessageBoxButtons.OK, MessageBoxIcon.Information, this);
            }
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl _mainTab;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem _miApplication;
        private System.Windows.Forms.StatusStrip _statusBar;
        private System.Windows.Forms.ToolStripStatusLabel statusLabelVersion;
        private System.Windows.Forms.ToolStripStatusLabel statusLabelVersionValue;
        private System.Windows.Forms.ToolStripMenuItem menuItemClose;
        private System.Windows.Forms.ToolStripStatusLabel statusLabelAuthor;
        private System.Windows.Forms.ToolStripStatusLabel statusLabelAuthorValue;
        private System.Windows.Forms.TabPage _tabLogi;
        private System.Windows.Forms.DataGridView _dgLogs;
        /// <summary>
        /// These four bound columns are ordered Type, Message, Date, Time by ConfigureLogsGrid.
        /// Time uses the short-time "t" format.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn Type;
        private System.Windows.Forms.DataGridViewTextBoxColumn Message;
        private System.Windows.Forms.DataGridViewTextBoxColumn Date;
        private System.Windows.Forms.DataGridViewTextBoxColumn Time;
        private System.Windows.Forms.ToolStripMenuItem menuItemChangePassword;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.TabPage tabPageDatabases;
        private ABS.WAPRO.IntegrationLibrary.Controls.DatabasesGridControl databasesGridControl;
        private System.Windows.Forms.TabPage tabPageService;
        private ABS.WAPRO.IntegrationLibrary.Controls.ServiceOptionsControl serviceOptionsControl;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private System.Windows.Forms.ToolStripMenuItem menuItemSqlAccess;
        private System.Windows.Forms.ToolStripMenuItem menuItemDomainUser;
        private System.Windows.Forms.ToolStripMenuItem menuItemErpLiteUser;
        private System.Windows.Forms.ToolStripStatusLabel statusLabelSqlAccessType;
        private System.Windows.Forms.ToolStripStatusLabel statusLabelSqlAccessTypeValue;
        private System.Windows.Forms.ToolStripStatusLabel statusSeparator1;
        private System.Windows.Forms.ToolStripStatusLabel statusSeparator2;

        /// <summary>
        /// Disposes the designer component container, then the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out all designer controls. The log grid is set to Dock Fill here, but
        /// LayoutLogsTab later positions it below the command panel. Tab selection changes and the
        /// Load event are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle timeCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWindow));
            this._mainTab = new System.Windows.Forms.TabControl();
            this.tabPageService = new System.Windows.Forms.TabPage();
            this.serviceOptionsControl = new ABS.WAPRO.IntegrationLibrary.Controls.ServiceOptionsControl();
            this.tabPageDatabases = new System.Windows.Forms.TabPage();
            this.databasesGridControl = new ABS.WAPRO.IntegrationLibrary.Controls.DatabasesGridControl();
            this._tabLogi = new System.Windows.Forms.TabPage();
            this._dgLogs = new System.Windows.Forms.DataGridView();
            this.Type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Message = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this._miApplication = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemSqlAccess = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemErpLiteUser = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemDomainUser = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemChangePassword = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemClose = new System.Windows.Forms.ToolStripMenuItem();
            this._statusBar = new System.Windows.Forms.StatusStrip();
            this.statusLabelVersion = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusLabelVersionValue = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusLabelAuthor = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusLabelAuthorValue = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusLabelSqlAccessType = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusLabelSqlAccessTypeValue = new System.Windows.Forms.ToolStripStatusLabel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.statusSeparator1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusSeparator2 = new System.Windows.Forms.ToolStripStatusLabel();
            this._mainTab.SuspendLayout();
            this.tabPageService.SuspendLayout();
            this.tabPageDatabases.SuspendLayout();
            this._tabLogi.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._dgLogs)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this._statusBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // _mainTab
            // 
            this._mainTab.Controls.Add(this.tabPageService);
            this._mainTab.Controls.Add(this.tabPageDatabases);
            this._mainTab.Controls.Add(this._tabLogi);
            this._mainTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this._mainTab.HotTrack = true;
            this._mainTab.Location = new System.Drawing.Point(0, 84);
            this._mainTab.Margin = new System.Windows.Forms.Padding(0);
            this._mainTab.Name = "_mainTab";
            this._mainTab.SelectedIndex = 0;
            this._mainTab.ShowToolTips = true;
            this._mainTab.Size = new System.Drawing.Size(700, 380);
            this._mainTab.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this._mainTab.TabIndex = 0;
            this._mainTab.SelectedIndexChanged += new System.EventHandler(this._mainTab_SelectedIndexChanged);
            // 
            // tabPageService
            // 
            this.tabPageService.Controls.Add(this.serviceOptionsControl);
            this.tabPageService.Location = new System.Drawing.Point(4, 22);
            this.tabPageService.Name = "tabPageService";
            this.tabPageService.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageService.Size = new System.Drawing.Size(700, 354);
            this.tabPageService.TabIndex = 4;
            this.tabPageService.Text = "Status";
            this.tabPageService.ToolTipText = "Status usługi";
            this.tabPageService.UseVisualStyleBackColor = true;
            // 
            // serviceOptionsControl
            // 
            this.serviceOptionsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.serviceOptionsControl.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.serviceOptionsControl.Location = new System.Drawing.Point(3, 3);
            this.serviceOptionsControl.MainForm = null;
            this.serviceOptionsControl.Name = "serviceOptionsControl";
            this.serviceOptionsControl.Size = new System.Drawing.Size(700, 348);
            this.serviceOptionsControl.TabIndex = 0;
            // 
            // tabPageDatabases
            // 
            this.tabPageDatabases.Controls.Add(this.databasesGridControl);
            this.tabPageDatabases.Location = new System.Drawing.Point(4, 22);
            this.tabPageDatabases.Name = "tabPageDatabases";
            this.tabPageDatabases.Size = new System.Drawing.Size(700, 354);
            this.tabPageDatabases.TabIndex = 3;
            this.tabPageDatabases.Text = "Bazy integracji";
            this.tabPageDatabases.ToolTipText = "Lista zdefiniowanych połączeń integracyjnych";
            this.tabPageDatabases.UseVisualStyleBackColor = true;
            // 
            // databasesGridControl
            // 
            this.databasesGridControl.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.databasesGridControl.Location = new System.Drawing.Point(0, 0);
            this.databasesGridControl.Name = "databasesGridControl";
            this.databasesGridControl.Size = new System.Drawing.Size(700, 460);
            this.databasesGridControl.TabIndex = 0;
            // 
            // _tabLogi
            // 
            this._tabLogi.Controls.Add(this._dgLogs);
            this._tabLogi.Location = new System.Drawing.Point(4, 22);
            this._tabLogi.Name = "_tabLogi";
            this._tabLogi.Size = new System.Drawing.Size(700, 354);
            this._tabLogi.TabIndex = 2;
            this._tabLogi.Text = "Logi";
            this._tabLogi.ToolTipText = "Logi usługi";
            this._tabLogi.UseVisualStyleBackColor = true;
            // 
            // _dgLogs
            // 
            this._dgLogs.AllowUserToAddRows = false;
            this._dgLogs.AllowUserToDeleteRows = false;
            this._dgLogs.AllowUserToResizeRows = false;
            this._dgLogs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._dgLogs.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Type,
            this.Message,
            this.Date,
            this.Time});
            this._dgLogs.Dock = System.Windows.Forms.DockStyle.Fill;
            this._dgLogs.Location = new System.Drawing.Point(0, 0);
            this._dgLogs.MultiSelect = false;
            this._dgLogs.Name = "_dgLogs";
            this._dgLogs.RowHeadersVisible = false;
            this._dgLogs.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._dgLogs.Size = new System.Drawing.Size(700, 354);
            this._dgLogs.TabIndex = 0;
            // 
            // Type
            // 
            this.Type.DataPropertyName = "Type";
            this.Type.HeaderText = "Typ";
            this.Type.Name = "Type";
            this.Type.ReadOnly = true;
            this.Type.Width = 132;
            // 
            // Message
            // 
            this.Message.DataPropertyName = "Message";
            this.Message.HeaderText = "Treść";
            this.Message.Name = "Message";
            this.Message.ReadOnly = true;
            this.Message.Width = 278;
            // 
            // Date
            // 
            this.Date.DataPropertyName = "Date";
            this.Date.HeaderText = "Data";
            this.Date.Name = "Date";
            this.Date.ReadOnly = true;
            this.Date.Width = 132;
            // 
            // Time
            // 
            this.Time.DataPropertyName = "Time";
            timeCellStyle.Format = "t";
            timeCellStyle.NullValue = null;
            this.Time.DefaultCellStyle = timeCellStyle;
            this.Time.HeaderText = "Czas";
            this.Time.Name = "Time";
            this.Time.ReadOnly = true;
            this.Time.Width = 132;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._miApplication});
            this.menuStrip1.Location = new System.Drawing.Point(0, 60);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(700, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // _miApplication
            // 
            this._miApplication.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemSqlAccess,
            this.toolStripSeparator,
            this.menuItemChangePassword,
            this.menuItemClose});
            this._miApplication.Name = "_miApplication";
            this._miApplication.Size = new System.Drawing.Size(67, 20);
            this._miApplication.Text = "Aplikacja";
            // 
            // menuItemSqlAccess
            // 
            this.menuItemSqlAccess.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemErpLiteUser,
            this.menuItemDomainUser});
            this.menuItemSqlAccess.Name = "menuItemSqlAccess";
            this.menuItemSqlAccess.Size = new System.Drawing.Size(195, 22);
            this.menuItemSqlAccess.Text = "Dostęp do serwera SQL";
            // 
            // menuItemErpLiteUser
            // 
            this.menuItemErpLiteUser.Checked = true;
            this.menuItemErpLiteUser.CheckOnClick = true;
            this.menuItemErpLiteUser.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuItemErpLiteUser.Name = "menuItemErpLiteUser";
            this.menuItemErpLiteUser.Size = new System.Drawing.Size(170, 22);
            this.menuItemErpLiteUser.Text = "Konto ErpLiteUser";
            // 
            // menuItemDomainUser
            // 
            this.menuItemDomainUser.CheckOnClick = true;
            this.menuItemDomainUser.Name = "menuItemDomainUser";
            this.menuItemDomainUser.Size = new System.Drawing.Size(170, 22);
            this.menuItemDomainUser.Text = "Konto Domenowe";
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new System.Drawing.Size(192, 6);
            // 
            // menuItemChangePassword
            // 
            this.menuItemChangePassword.Name = "menuItemChangePassword";
            this.menuItemChangePassword.Size = new System.Drawing.Size(195, 22);
            this.menuItemChangePassword.Text = "Zmień hasło...";
            this.menuItemChangePassword.Click += new System.EventHandler(this.menuItemChangePassword_Click);
            // 
            // menuItemClose
            // 
            this.menuItemClose.Name = "menuItemClose";
            this.menuItemClose.Size = new System.Drawing.Size(195, 22);
            this.menuItemClose.Text = "Zamknij";
            this.menuItemClose.Click += new System.EventHandler(this.menuItemClose_Click);
            // 
            // _statusBar
            // 
            this._statusBar.AllowMerge = false;
            this._statusBar.BackColor = System.Drawing.SystemColors.ControlLight;
            this._statusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabelVersion,
            this.statusLabelVersionValue,
            this.statusSeparator1,
            this.statusLabelAuthor,
            this.statusLabelAuthorValue,
            this.statusSeparator2,
            this.statusLabelSqlAccessType,
            this.statusLabelSqlAccessTypeValue});
            this._statusBar.Location = new System.Drawing.Point(0, 464);
            this._statusBar.Name = "_statusBar";
            this._statusBar.Size = new System.Drawing.Size(700, 22);
            this._statusBar.SizingGrip = false;
            this._statusBar.TabIndex = 2;
            // 
            // statusLabelVersion
            // 
            this.statusLabelVersion.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            this.statusLabelVersion.Name = "statusLabelVersion";
            this.statusLabelVersion.Size = new System.Drawing.Size(52, 17);
            this.statusLabelVersion.Padding = new System.Windows.Forms.Padding(25, 0, 0, 0);
            this.statusLabelVersion.Text = "Wersja";
            // 
            // statusLabelVersionValue
            // 
            this.statusLabelVersionValue.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.statusLabelVersionValue.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.statusLabelVersionValue.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            this.statusLabelVersionValue.Name = "statusLabelVersionValue";
            this.statusLabelVersionValue.Size = new System.Drawing.Size(86, 17);
            this.statusLabelVersionValue.Text = "tradeVersion";
            // 
            // statusLabelAuthor
            // 
            this.statusLabelAuthor.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            this.statusLabelAuthor.Name = "statusLabelAuthor";
            this.statusLabelAuthor.Size = new System.Drawing.Size(46, 17);
            this.statusLabelAuthor.Text = "Autor";
            // 
            // statusLabelAuthorValue
            // 
            this.statusLabelAuthorValue.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.statusLabelAuthorValue.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.statusLabelAuthorValue.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            this.statusLabelAuthorValue.Name = "statusLabelAuthorValue";
            this.statusLabelAuthorValue.Size = new System.Drawing.Size(125, 17);
            this.statusLabelAuthorValue.Padding = new System.Windows.Forms.Padding(25, 0, 0, 0);
            this.statusLabelAuthorValue.Text = "assemblyCompany";
            // 
            // statusLabelSqlAccessType
            // 
            this.statusLabelSqlAccessType.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            this.statusLabelSqlAccessType.Name = "statusLabelSqlAccessType";
            this.statusLabelSqlAccessType.Size = new System.Drawing.Size(146, 17);
            this.statusLabelSqlAccessType.Text = "Dostęp do serwera SQL";
            this.statusLabelSqlAccessType.Padding = new System.Windows.Forms.Padding(25, 0, 0, 0);
            // 
            // statusLabelSqlAccessTypeValue
            // 
            this.statusLabelSqlAccessTypeValue.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.statusLabelSqlAccessTypeValue.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.statusLabelSqlAccessTypeValue.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            this.statusLabelSqlAccessTypeValue.Name = "statusLabelSqlAccessTypeValue";
            this.statusLabelSqlAccessTypeValue.Size = new System.Drawing.Size(93, 17);
            this.statusLabelSqlAccessTypeValue.Text = "SqlAccessType";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Padding = new System.Windows.Forms.Padding(75, 0, 0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(345, 60);
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            // 
            // statusSeparator1
            // 
            this.statusSeparator1.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            this.statusSeparator1.Name = "statusSeparator1";
            this.statusSeparator1.Size = new System.Drawing.Size(10, 17);
            this.statusSeparator1.Text = "|";
            this.statusSeparator1.Padding = new System.Windows.Forms.Padding(25, 0, 0, 0);
            // 
            // statusSeparator2
            // 
            this.statusSeparator2.Name = "statusSeparator2";
            this.statusSeparator2.Size = new System.Drawing.Size(10, 17);
            this.statusSeparator2.Text = "|";
            this.statusSeparator2.Padding = new System.Windows.Forms.Padding(25, 0, 0, 0);
            // 
            // MainWindow
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(700, 600);
            this.Controls.Add(this._mainTab);
            this.Controls.Add(this._statusBar);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.pictureBox1);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("MainWindow.IconOptions.Icon")));
            this.IconOptions.Image = ((System.Drawing.Image)(resources.GetObject("MainWindow.IconOptions.Image")));
            this.MaximizeBox = false;
            this.MinimizeBox = true;
            this.Name = "MainWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "WAPRO Mobile Konfigurator integracji";
            this.Load += new System.EventHandler(this.MainWindow_Load);
            this._mainTab.ResumeLayout(false);
            this.tabPageService.ResumeLayout(false);
            this.tabPageDatabases.ResumeLayout(false);
            this._tabLogi.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._dgLogs)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this._statusBar.ResumeLayout(false);
            this._statusBar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
