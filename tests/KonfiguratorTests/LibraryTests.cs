/*
 * Tests the integration library directly: system initialisation after install, the data cipher
 * round trip, action command lookup, registry writes and the integration list. Install gives each
 * registry test a clean start with fresh random keys, a password and an empty database list. Tests
 * share that registry key and the event log, so the assembly attribute turns off parallel runs.
 */
using System.Linq;
using System.Text;

using ABS.WAPRO.IntegrationLibrary;
using ALTETOR_VerDataCon;
using LorveNia;
using Microsoft.Win32;
using MineLix;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace KonfiguratorTests
{
    public class LibraryTests
    {
        /// <summary>
        /// Nowa instalacja usługi: usuwa ustawienia poprzednich testów
        /// </summary>
        internal static void Install(string password)
        {
            // Passing false means a missing key does not throw, so Install also works on a machine
            // where nothing has been installed yet.
            Registry.LocalMachine.DeleteSubKeyTree(Integration.RegistryRoot + "SYSTEM", false);
            MobileScheduler.Program.Install(password);
        }

        [Fact]
        public void InitReadsSystemSettingsOnlyAfterInstall()
        {
            Registry.LocalMachine.DeleteSubKeyTree(Integration.RegistryRoot + "SYSTEM", false);
            // With no system key present, Init must return false. After the install step, it must
            // return true.
            Assert.False(Integration.Init(DatabaseList.initPRGKOD.SYSTEM));

            MobileScheduler.Program.Install("tajne");
            Assert.True(Integration.Init(DatabaseList.initPRGKOD.SYSTEM));
        }

        [Fact]
        public void VerDataConRoundTrip()
        {
            // The key lengths match those Install generates: 32 bytes for the key and 16 for the
            // secondary key.
            byte[] key = Enumerable.Range(0, 32).Select(i => (byte)i).ToArray();
            byte[] keySec = Enumerable.Range(0, 16).Select(i => (byte)(i * 3)).ToArray();

            byte[] crypted = VerDataCon.SetCryptData("Serwer\\SQL ąę", key, keySec);

            // The ciphertext must not contain the plain server name as readable text.
            Assert.DoesNotContain("Serwer", Encoding.UTF8.GetString(crypted));
            Assert.Equal("Serwer\\SQL ąę", VerDataCon.GetUnCryptData(crypted, key, keySec));
        }

        [Fact]
        public void GetActionGivesCommandOfKnownTypeOnly()
        {
            Assert.Equal("exec IntValidateCentral N'{0}', {1}", Actions.GetAction(Actions.ActionType.ValidationCentral));
            Assert.Equal("exec IntUserCustomerReplacement", Actions.GetAction(Actions.ActionType.CheckReplacement));
            // An enum value with no defined command yields an empty string instead of throwing.
            Assert.Equal(string.Empty, Actions.GetAction((Actions.ActionType)99));
        }

        [Fact]
        public void SaveToRegistryWritesValue()
        {
            Install("tajne");

            RegConnection.SaveToRegistry("Data", "Test", "wartość", RegistryValueKind.String);

            Assert.Equal("wartość", RegConnection.OpenRegistry("Data", false, false).GetValue("Test"));
        }

        [Fact]
        public void RegDataBaseManagerCreatesListsSetsAndDeletesIntegration()
        {
            Install("tajne");

            RegDataBaseManager.CreateIntegration("id1", "SERWER\\SQL", "MAG", "MOBILE", true, false);
            RegDataBaseManager.SetDataBaseSetting("id1", "<ustawienia/>");

            // Single requires exactly one row, which holds only because Install left an empty
            // list.
            var row = RegDataBaseManager.GetDataBaseList().Rows.Cast<System.Data.DataRow>().Single();
            Assert.Equal(new object[] { "id1", "SERWER\\SQL", "MAG", "MOBILE", true, false }, row.ItemArray);
            Assert.Equal("<ustawienia/>", RegDataBaseManager.GetDataBaseSetting("id1"));

            RegDataBaseManager.DeleteIntegration("id1");
            Assert.Empty(RegDataBaseManager.GetDataBaseList().Rows);
            // After the delete, the list is empty, and reading the setting of the missing id
            // returns an empty string rather than failing.
            Assert.Equal(string.Empty, RegDataBaseManager.GetDataBaseSetting("id1"));
        }
    }
}
