using MineLix;

namespace ABS.WAPRO.IntegrationLibrary
{
    public class Integration
    {
        public const string RegistryRoot = "SOFTWARE\\WAPRO Mobile\\Mobile Scheduler\\";

        /// <summary>
        /// Ustawia gałąź rejestru programu i sprawdza, czy można odczytać ustawienia systemowe usługi
        /// </summary>
        public static bool Init(DatabaseList.initPRGKOD prgKod)
        {
            // The enum converts to its name, so SYSTEM gives the path ending in Mobile
            // Scheduler\SYSTEM.
            RegConnection.InitRegistryConnection(RegistryRoot + prgKod);
            try
            {
                RegData data = new RegData("Data");
                // False when KeyDB or KeyDBSec is missing. Both are needed to decrypt stored
                // values.
                return data.GetKey() != null && data.GetKeySec() != null;
            }
            catch (RegConnectionEx)
            {
                return false;
            }
        }
    }
}
