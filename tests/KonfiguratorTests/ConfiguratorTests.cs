/*
 * Runs the configurator's dialogs and controls against a freshly installed registry state and the
 * local event log. Registry tests begin with LibraryTests.Install, which wipes the settings key,
 * so one test never sees another's integrations. Dialogs are filled and confirmed through Confirm,
 * which looks up child controls by their names, so renaming a control breaks these tests. The log
 * test ages one entry by editing the event-log file directly.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using ABS.WAPRO.IntegrationLibrary.Controls;
using MineLix;
using MobileSchedulerConfigurator;
using Xunit;

namespace KonfiguratorTests
{
    public class ConfiguratorTests
    {
        /// <summary>
        /// Arguments come in name/value pairs, so an odd count throws IndexOutOfRangeException. An
        /// unknown control name makes Controls[name] return null, so it fails with
        /// NullReferenceException. The result is whatever DialogResult the OK click left on the
        /// dialog.
        /// </summary>
        private static DialogResult Confirm(Form dialog, params string[] namesAndValues)
        {
            dialog.Show();
            for (int i = 0; i < namesAndValues.Length; i += 2)
            {
                dialog.Controls[namesAndValues[i]].Text = namesAndValues[i + 1];
            }
            ((Button)dialog.Controls["_btnOK"]).PerformClick();
            return dialog.DialogResult;
        }

        [Fact]
        public void LoginAcceptsInstalledPasswordOnly()
        {
            LibraryTests.Install("tajne");

            Assert.False(DlgLogin.CheckPassword("zle"));
            using (DlgLogin dlgLogin = new DlgLogin())
            {
                Assert.Equal(DialogResult.OK, Confirm(dlgLogin, "_txtPassword", "tajne"));
            }
        }

        [Fact]
        public void PasswordChangeSavesNewPassword()
        {
            LibraryTests.Install("stare");

            using (DlgPswChange dlgPswChange = new DlgPswChange())
            {
                Assert.Equal(DialogResult.OK, Confirm(dlgPswChange,
                    "_txtOldPassword", "stare", "_txtNewPassword", "nowe", "_txtRepeatPassword", "nowe"));
            }

            // These checks run after the dialog is disposed, so the new password must already be
            // stored, and the old one must stop passing.
            Assert.True(DlgLogin.CheckPassword("nowe"));
            Assert.False(DlgLogin.CheckPassword("stare"));
        }

        [Fact]
        public void GridListsDecryptedIntegrations()
        {
            LibraryTests.Install("tajne");
            RegDataBaseManager.CreateIntegration("id1", "SERWER1", "MAG1", "MOBILE1", true, false);
            RegDataBaseManager.CreateIntegration("id2", "SERWER2", "MAG2", "MOBILE2", false, true);

            using (DatabasesGridControl grid = new DatabasesGridControl())
            {
                grid.Init(() => { });

                Assert.True(grid.HasData());
                DataTable list = (DataTable)((DataGridView)grid.Controls["_dgDatabases"]).DataSource;
                // Sorting the centralBaseName values keeps the check independent of the order in
                // which the grid lists the two integrations.
                Assert.Equal(new[] { "MAG1", "MAG2" }, list.Rows.Cast<DataRow>().Select(row => row["centralBaseName"]).OrderBy(name => name));
            }
        }

        [Fact]
        public void RestoreBringsBackIntegrationsWithSettings()
        {
            LibraryTests.Install("tajne");
            RegDataBaseManager.CreateIntegration("id1", "SERWER1", "MAG1", "MOBILE1", true, false);
            RegDataBaseManager.SetDataBaseSetting("id1", "<ustawienia/>");
            RegDataBaseManager.CreateIntegration("id2", "SERWER2", "MAG2", "MOBILE2", false, true);

            using (DatabasesGridControl grid = new DatabasesGridControl())
            using (ServiceOptionsControl serviceOptions = new ServiceOptionsControl())
            {
                grid.Init(() => { });
                // Registry entries are deleted only after the temporary settings file exists.
                // RestoreSettings, given this grid, must then rebuild both integrations, including
                // the setting string of id1.
                Assert.True(grid.TempSettingsFileExists());
                RegDataBaseManager.DeleteIntegration("id1");
                RegDataBaseManager.DeleteIntegration("id2");

                serviceOptions.Init(grid, null);
                serviceOptions.RestoreSettings();
            }

            DataTable list = RegDataBaseManager.GetDataBaseList();
            Assert.Equal(2, list.Rows.Count);
            // ItemArray pins the column order as UniqueId, server, central base, mobile base and
            // then the two flags. The flags of id2 must come back as false, true.
            Assert.Equal(new object[] { "id2", "SERWER2", "MAG2", "MOBILE2", false, true }, list.Select("UniqueId = 'id2'")[0].ItemArray);
            Assert.Equal("<ustawienia/>", RegDataBaseManager.GetDataBaseSetting("id1"));
        }

        [Fact]
        public void ServiceLogsAreFilteredByTimeNewestFirstAndLimited()
        {
            MobileScheduler.Program.Log(EventLogEntryType.Information, "Informacja testowa");
            MobileScheduler.Program.Log(EventLogEntryType.Warning, "Ostrzeżenie testowe");
            MobileScheduler.Program.Log(EventLogEntryType.Error, "Błąd testowy");
            string old = "Stary wpis " + Guid.NewGuid();
            MobileScheduler.Program.Log(EventLogEntryType.Information, old);
            // MONO_EVENTLOG_TYPE has the form "local:PATH", and Mono keeps each entry as a file
            // under PATH/Application. If the variable is unset, Substring throws on null.
            string folder = Path.Combine(Environment.GetEnvironmentVariable("MONO_EVENTLOG_TYPE").Substring("local:".Length), "Application");
            string oldFile = Directory.GetFiles(folder, "*.log").Single(file => File.ReadAllText(file).Contains(old));
            // The GUID makes exactly one file match. Its TimeGenerated is rewritten to two days
            // ago in yyyyMMddHHmmssfff form, which puts the entry outside the 24-hour window but
            // inside the 30-day one.
            File.WriteAllText(oldFile, Regex.Replace(File.ReadAllText(oldFile), @"TimeGenerated: \d+",
                "TimeGenerated: " + DateTime.Now.AddDays(-2).ToString("yyyyMMddHHmmssfff")));

            using (ServiceOptionsControl serviceOptions = new ServiceOptionsControl())
            {
                DataTable lastDay = serviceOptions.GetServiceLogs(DateTime.Now.AddHours(-24), 0);
                // Newest comes first, so the three entries just written appear in reverse order,
                // as Polish type labels.
                Assert.Equal(new[] { "Błąd", "Ostrzeżenie", "Informacja" }, lastDay.Rows.Cast<DataRow>().Take(3).Select(row => row["Type"]));
                Assert.Equal("Błąd testowy", lastDay.Rows[0]["Message"]);
                Assert.DoesNotContain(lastDay.Rows.Cast<DataRow>(), row => row["Message"].Equals(old));

                DataTable lastMonth = serviceOptions.GetServiceLogs(DateTime.Now.AddDays(-30), 0);
                Assert.Equal("Błąd testowy", lastMonth.Rows[0]["Message"]);
                Assert.Equal(old, lastMonth.Rows[lastMonth.Rows.Count - 1]["Message"]);
                // A limit of 0 does not cap the rows, while a limit of 2 returns exactly two.
                Assert.Equal(2, serviceOptions.GetServiceLogs(DateTime.Now.AddDays(-30), 2).Rows.Count);
            }
        }

        [Fact]
        public void ServiceThatCannotBeQueriedIsNotRunning()
        {
            using (ServiceOptionsControl serviceOptions = new ServiceOptionsControl())
            {
                serviceOptions.SetUI();

                // When the service state cannot be read, the control reports that the service is
                // not running and shows the fixed state text.
                Assert.False(serviceOptions.IsServiceRunning());
                Assert.Equal("Stan: nie można odczytać stanu usługi", serviceOptions.Controls["_lblServiceState"].Text);
            }
        }
    }
}
