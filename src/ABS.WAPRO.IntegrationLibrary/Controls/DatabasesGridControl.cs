/*
 * Shows the integration list read from the registry in a read-only grid. Each load that finds at
 * least one row also writes a copy of the list, with every integration's settings added, to an XML
 * file in the temp folder. ServiceOptionsControl.RestoreSettings reads that file back into the
 * registry. The restore button only forwards its click to the callback passed to Init, so Init
 * must run before the button does anything.
 */
using System.Data;
using System.IO;
using System.Windows.Forms;

using ABS.WAPRO.IntegrationLibrary.SQL;
using MineLix;

namespace ABS.WAPRO.IntegrationLibrary.Controls
{
    /// <summary>
    /// Lista zdefiniowanych połączeń integracyjnych zapisanych w rejestrze
    /// </summary>
    public class DatabasesGridControl : UserControl
    {
        /// <summary>
        /// Callback run by the restore button; it takes no arguments, so the host decides how the
        /// restore is done.
        /// </summary>
        public delegate void RestoreIntegrationClick();

        /// <summary>
        /// Plik tymczasowy z kopią listy integracji, z którego można ją przywrócić
        /// </summary>
        public static readonly string TempSettingsFile = Path.Combine(Path.GetTempPath(), "MobileSchedulerSettings.xml");

        /// <summary>
        /// Stays null until Init is called, and while it is null the restore button does nothing.
        /// </summary>
        private RestoreIntegrationClick _restoreIntegrationClick;
        private AuthType _authType = AuthType.Internal;
        private DataGridView _dgDatabases;
        private DataGridViewTextBoxColumn ServerName;
        private DataGridViewTextBoxColumn CentralBaseName;
        private DataGridViewTextBoxColumn MobileBaseName;
        private DataGridViewCheckBoxColumn Encrypt;
        private DataGridViewCheckBoxColumn TrustCert;
        private Panel _panelCommands;
        private Button _btnRestore;

        public DatabasesGridControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loading right after storing the callback also refreshes the temp copy on every Init.
        /// </summary>
        public void Init(RestoreIntegrationClick restoreIntegrationClick)
        {
            _restoreIntegrationClick = restoreIntegrationClick;
            LoadData();
        }

        /// <summary>
        /// Wczytuje listę integracji z rejestru i zapisuje jej kopię do pliku tymczasowego
        /// </summary>
        public void LoadData()
        {
            DataTable dataTable = RegDataBaseManager.GetDataBaseList();
            _dgDatabases.DataSource = dataTable;

            // An empty list returns before writing, so a file saved by an earlier load is kept and
            // can still be restored.
            if (dataTable.Rows.Count == 0) return;

            // The copy keeps the extra Settings column out of the grid's bound table. The table
            // name is set because DataTable.WriteXml throws when the name is empty.
            DataTable settings = dataTable.Copy();
            settings.TableName = "Integration";
            settings.Columns.Add("Settings", typeof(string));
            foreach (DataRow row in settings.Rows)
            {
                row["Settings"] = RegDataBaseManager.GetDataBaseSetting(row["UniqueId"].ToString());
            }
            // WriteSchema stores the column types, so ReadXml in RestoreSettings gets bool columns
            // back for its (bool) casts. Each load overwrites the file.
            settings.WriteXml(TempSettingsFile, XmlWriteMode.WriteSchema);
        }

        public bool TempSettingsFileExists()
        {
            return File.Exists(TempSettingsFile);
        }

        public void ChangeSqlAccessType(AuthType authType)
        {
            _authType = authType;
        }

        public bool HasData()
        {
            // DataSource is only set by LoadData, so before the first load this is null and
            // HasData returns false.
            DataTable dataTable = _dgDatabases.DataSource as DataTable;
            return dataTable != null && dataTable.Rows.Count > 0;
        }

        private void _btnRestore_Click(object sender, System.EventArgs e)
        {
            if (_restoreIntegrationClick != null)
            {
                _restoreIntegrationClick();
            }
        }

        private void InitializeComponent()
        {
            this._dgDatabases = new System.Windows.Forms.DataGridView();
            this.ServerName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CentralBaseName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MobileBaseName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Encrypt = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.TrustCert = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this._panelCommands = new System.Windows.Forms.Panel();
            this._btnRestore = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this._dgDatabases)).BeginInit();
            this._panelCommands.SuspendLayout();
            this.SuspendLayout();
            // 
            // _dgDatabases
            // 
            this._dgDatabases.AllowUserToAddRows = false;
            this._dgDatabases.AllowUserToDeleteRows = false;
            this._dgDatabases.AllowUserToResizeRows = false;
            this._dgDatabases.AutoGenerateColumns = false;
            this._dgDatabases.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this._dgDatabases.BackgroundColor = System.Drawing.Color.White;
            this._dgDatabases.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ServerName,
            this.CentralBaseName,
            this.MobileBaseName,
            this.Encrypt,
            this.TrustCert});
            this._dgDatabases.Dock = System.Windows.Forms.DockStyle.Fill;
            this._dgDatabases.MultiSelect = false;
            this._dgDatabases.Name = "_dgDatabases";
            this._dgDatabases.ReadOnly = true;
            this._dgDatabases.RowHeadersVisible = false;
            this._dgDatabases.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._dgDatabases.TabIndex = 0;
            // 
            // ServerName
            // 
            this.ServerName.DataPropertyName = "ServerName";
            this.ServerName.HeaderText = "Serwer";
            this.ServerName.Name = "ServerName";
            // 
            // CentralBaseName
            // 
            this.CentralBaseName.DataPropertyName = "centralBaseName";
            this.CentralBaseName.HeaderText = "Baza Wapro Mag";
            this.CentralBaseName.Name = "CentralBaseName";
            // 
            // MobileBaseName
            // 
            this.MobileBaseName.DataPropertyName = "mobileBaseName";
            this.MobileBaseName.HeaderText = "Baza Wapro Mobile";
            this.MobileBaseName.Name = "MobileBaseName";
            // 
            // Encrypt
            // 
            this.Encrypt.DataPropertyName = "encrypt";
            this.Encrypt.FillWeight = 50F;
            this.Encrypt.HeaderText = "Szyfrowanie";
            this.Encrypt.Name = "Encrypt";
            // 
            // TrustCert
            // 
            this.TrustCert.DataPropertyName = "trustCert";
            this.TrustCert.FillWeight = 50F;
            this.TrustCert.HeaderText = "Ufaj certyfikatowi";
            this.TrustCert.Name = "TrustCert";
            // 
            // _panelCommands
            // 
            this._panelCommands.Controls.Add(this._btnRestore);
            this._panelCommands.Dock = System.Windows.Forms.DockStyle.Top;
            this._panelCommands.Height = 40;
            this._panelCommands.Name = "_panelCommands";
            // 
            // _btnRestore
            // 
            this._btnRestore.Location = new System.Drawing.Point(8, 8);
            this._btnRestore.Name = "_btnRestore";
            this._btnRestore.Size = new System.Drawing.Size(160, 24);
            this._btnRestore.TabIndex = 1;
            this._btnRestore.Text = "Przywróć konfigurację";
            this._btnRestore.UseVisualStyleBackColor = true;
            this._btnRestore.Click += new System.EventHandler(this._btnRestore_Click);
            // 
            // DatabasesGridControl
            // 
            this.Controls.Add(this._dgDatabases);
            this.Controls.Add(this._panelCommands);
            this.Name = "DatabasesGridControl";
            this.Size = new System.Drawing.Size(700, 354);
            ((System.ComponentModel.ISupportInitialize)(this._dgDatabases)).EndInit();
            this._panelCommands.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
