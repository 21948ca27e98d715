/*
 * Shows the name and state of the Mobile Scheduler service, reads that service's entries from the
 * Application event log, and restores integrations from the temp XML written by
 * DatabasesGridControl.LoadData. Init must be called first, because the restore completion handler
 * reloads the grid and uses MainForm as the owner of its message windows. A restore runs on a
 * BackgroundWorker. RunRestoreSettingsWorker sets the wait cursor, DoWork writes the registry off
 * the UI thread, and the completion handler resets the cursor, reloads the grid and reports the
 * outcome. _settingsChanged is set only when the restore succeeds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.ServiceProcess;
using System.Windows.Forms;

using MineLix;

namespace ABS.WAPRO.IntegrationLibrary.Controls
{
    /// <summary>
    /// Status usługi Mobile Scheduler, jej logi i przywracanie konfiguracji baz integracji
    /// </summary>
    public class ServiceOptionsControl : UserControl
    {
        /// <summary>
        /// Used both as the service name for ServiceController and as the event source that
        /// GetServiceLogs filters on.
        /// </summary>
        public const string ServiceName = "Mobile Scheduler";

        private DatabasesGridControl _databasesGridControl;
        /// <summary>
        /// Becomes true only after a successful restore, and nothing here resets it.
        /// </summary>
        private bool _settingsChanged;
        private BackgroundWorker _restoreSettingsWorker;
        private Label _lblServiceName;
        private Label _lblServiceState;

        public ServiceOptionsControl()
        {
            InitializeComponent();
        }

        public Form MainForm { get; set; }

        public void Init(DatabasesGridControl databasesGridControl, Form mainForm)
        {
            _databasesGridControl = databasesGridControl;
            MainForm = mainForm;
        }

        public void SetUI()
        {
            // A null status shows the "cannot read" text. Any status other than Running, including
            // the pending states, is shown as stopped.
            ServiceControllerStatus? status = GetServiceStatus();
            _lblServiceName.Text = "Usługa: " + ServiceName;
            if (status == null)
            {
                _lblServiceState.Text = "Stan: nie można odczytać stanu usługi";
            }
            else
            {
                _lblServiceState.Text = "Stan: " + (status == ServiceControllerStatus.Running ? "uruchomiona" : "zatrzymana");
            }
        }

        public bool IsServiceRunning()
        {
            // A null status compares unequal to Running, so a state that cannot be read counts as
            // not running.
            return GetServiceStatus() == ServiceControllerStatus.Running;
        }

        /// <summary>
        /// Stan usługi albo null, gdy nie można go odczytać (brak usługi lub menedżera usług)
        /// </summary>
        private ServiceControllerStatus? GetServiceStatus()
        {
            try
            {
                // Reading Status queries the service control manager and throws when the service
                // is not installed. The catch-all turns that into null.
                using (ServiceController serviceController = new ServiceController(ServiceName))
                {
                    return serviceController.Status;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        public bool IsSettingsChanged()
        {
            return _settingsChanged;
        }

        public void RunRestoreSettingsWorker()
        {
            // A second request while a restore runs is ignored; calling RunWorkerAsync on a busy
            // worker would throw InvalidOperationException.
            if (_restoreSettingsWorker.IsBusy) return;

            this.Cursor = Cursors.WaitCursor;
            _restoreSettingsWorker.RunWorkerAsync();
        }

        private void _restoreSettingsWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a worker thread. Any exception thrown here reaches the completion handler as
            // e.Error.
            RestoreSettings();
        }

        /// <summary>
        /// Zapisuje w rejestrze integracje z pliku tymczasowego
        /// </summary>
        internal void RestoreSettings()
        {
            DataTable settings = new DataTable();
            // Reads the schema written with WriteSchema, so the columns come back typed. A missing
            // file throws, and the throw ends up in e.Error.
            settings.ReadXml(DatabasesGridControl.TempSettingsFile);
            foreach (DataRow row in settings.Rows)
            {
                string uniqueId = row["UniqueId"].ToString();
                // Each row is recreated under its saved UniqueId, in file order. If a row fails,
                // the rows before it stay written.
                RegDataBaseManager.CreateIntegration(uniqueId, row["ServerName"].ToString(), row["centralBaseName"].ToString(),
                    row["mobileBaseName"].ToString(), (bool)row["encrypt"], (bool)row["trustCert"]);
                // The as cast gives null for DBNull, so a row with no saved settings skips the
                // settings write.
                string setting = row["Settings"] as string;
                if (!string.IsNullOrEmpty(setting))
                {
                    RegDataBaseManager.SetDataBaseSetting(uniqueId, setting);
                }
            }
        }

        private void _restoreSettingsWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread. The grid is reloaded even after an error, so it shows
            // whatever reached the registry.
            this.Cursor = Cursors.Default;
            _databasesGridControl.LoadData();

            if (e.Error != null)
            {
                MessageWindow.Show("Błąd", "Nie udało się przywrócić konfiguracji baz danych.\r\n\r\n" + e.Error.Message,
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MainForm);
                return;
            }

            _settingsChanged = true;
            MessageWindow.Show("Informacja", "Konfiguracja baz danych Wapro Mag i Wapro Mobile została przywrócona.",
                MessageBoxButtons.OK, MessageBoxIcon.Information, MainForm);
        }

        /// <summary>
        /// Wpisy usługi z dziennika Application, od najnowszych; maxRows = 0 oznacza bez limitu
        /// </summary>
        public DataTable GetServiceLogs(DateTime? from, int maxRows)
        {
            DataTable logs = new DataTable("Logs");
            logs.Columns.Add("Type", typeof(string));
            logs.Columns.Add("Message", typeof(string));
            logs.Columns.Add("Date", typeof(string));
            // Time keeps the DateTime value, while Date holds only the short date text for
            // display.
            logs.Columns.Add("Time", typeof(DateTime));

            using (EventLog eventLog = new EventLog("Application"))
            {
                List<EventLogEntry> entries = new List<EventLogEntry>();
                foreach (EventLogEntry entry in eventLog.Entries)
                {
                    // The lower bound is inclusive, and a null from keeps entries of every age
                    // from this source.
                    if (entry.Source == ServiceName && (!from.HasValue || entry.TimeGenerated >= from.Value))
                    {
                        entries.Add(entry);
                    }
                }
                entries.Reverse();

                foreach (EventLogEntry entry in entries.OrderByDescending(entry => entry.TimeGenerated))
                {
                    // A maxRows of 0 or less means no limit. For example, maxRows 50 with 120
                    // matching entries keeps the 50 newest.
                    if (maxRows > 0 && logs.Rows.Count >= maxRows) break;

                    logs.Rows.Add(GetEntryTypeName(entry.EntryType), entry.Message, entry.TimeGenerated.ToShortDateString(), entry.TimeGenerated);
                }
            }

            return logs;
        }

        private static string GetEntryTypeName(EventLogEntryType entryType)
        {
            switch (entryType)
            {
                case EventLogEntryType.Error:
                    return "Błąd";
                case EventLogEntryType.Warning:
                    return "Ostrzeżenie";
                case EventLogEntryType.Information:
                    return "Informacja";
                default:
                    // Any other entry type, such as the audit types, falls back to its enum name.
                    return entryType.ToString();
            }
        }

        private void InitializeComponent()
        {
            this._restoreSettingsWorker = new System.ComponentModel.BackgroundWorker();
            this._lblServiceName = new System.Windows.Forms.Label();
            this._lblServiceState = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _restoreSettingsWorker
            // 
            this._restoreSettingsWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this._restoreSettingsWorker_DoWork);
            this._restoreSettingsWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this._restoreSettingsWorker_RunWorkerCompleted);
            // 
            // _lblServiceName
            // 
            this._lblServiceName.AutoSize = true;
            this._lblServiceName.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            this._lblServiceName.Location = new System.Drawing.Point(16, 16);
            this._lblServiceName.Name = "_lblServiceName";
            this._lblServiceName.Text = "Usługa: " + ServiceName;
            // 
            // _lblServiceState
            // 
            this._lblServiceState.AutoSize = true;
            this._lblServiceState.Location = new System.Drawing.Point(16, 44);
            this._lblServiceState.Name = "_lblServiceState";
            this._lblServiceState.Text = "Stan:";
            // 
            // ServiceOptionsControl
            // 
            this.Controls.Add(this._lblServiceName);
            this.Controls.Add(this._lblServiceState);
            this.Name = "ServiceOptionsControl";
            this.Size = new System.Drawing.Size(700, 348);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
