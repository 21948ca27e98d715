// Zamiennik (stand-in) usługi Windows "Mobile Scheduler", osobnego programu, którego tu nie ma.
// Robi to, co konfiguratorowi dają instalacja usługi i działająca usługa:
//   install HASŁO     - zapisuje ustawienia systemowe w rejestrze (klucze szyfrowania, hasło konfiguratora, pusta lista baz)
//                       i rejestruje źródło "Mobile Scheduler" w dzienniku Application
//   log TYP TREŚĆ     - zapisuje wpis (Information, Warning, Error) w dzienniku Application pod źródłem "Mobile Scheduler"
using System;
using System.Diagnostics;
using System.Security.Cryptography;

using ABS.WAPRO.IntegrationLibrary;
using ABS.WAPRO.IntegrationLibrary.Controls;
using ALTETOR_VerDataCon;
using Microsoft.Win32;
using MineLix;

namespace MobileScheduler
{
    public class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length == 2 && args[0] == "install")
            {
                Install(args[1]);
                return 0;
            }
            if (args.Length == 3 && args[0] == "log")
            {
                Log((EventLogEntryType)Enum.Parse(typeof(EventLogEntryType), args[1]), args[2]);
                return 0;
            }
            Console.Error.WriteLine("Użycie: MobileScheduler.exe install HASŁO | log Information|Warning|Error TREŚĆ");
            return 1;
        }

        public static void Install(string password)
        {
            Integration.Init(DatabaseList.initPRGKOD.SYSTEM);

            byte[] key = new byte[32];
            byte[] keySec = new byte[16];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
            {
                random.GetBytes(key);
                random.GetBytes(keySec);
            }

            RegConnection.SaveToRegistry("Data", "KeyDB", key, RegistryValueKind.Binary);
            RegConnection.SaveToRegistry("Data", "KeyDBSec", keySec, RegistryValueKind.Binary);
            RegConnection.SaveToRegistry("Data", "Password", VerDataCon.SetCryptData(password, key, keySec), RegistryValueKind.Binary);
            RegConnection.OpenRegistry("DBList", true, true).Close();
            CreateEventSource();
        }

        public static void Log(EventLogEntryType type, string message)
        {
            CreateEventSource();
            EventLog.WriteEntry(ServiceOptionsControl.ServiceName, message, type);
        }

        private static void CreateEventSource()
        {
            if (!EventLog.SourceExists(ServiceOptionsControl.ServiceName))
            {
                EventLog.CreateEventSource(ServiceOptionsControl.ServiceName, "Application");
            }
        }
    }
}
