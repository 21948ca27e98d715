namespace ABS.WAPRO.IntegrationLibrary
{
    public class DatabaseList
    {
        /// <summary>
        /// Kod programu, pod którym usługa Mobile Scheduler zapisuje swoje ustawienia w rejestrze
        /// </summary>
        public enum initPRGKOD
        {
            /// <summary>
            /// Its name is appended to the registry root in Integration.Init.
            /// </summary>
            SYSTEM
        }
    }
}
