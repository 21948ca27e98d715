/*
 * Reads named binary values from one registry subkey under RegConnection's base path. The subkey
 * is fixed at construction, and each getter reads one value by a fixed name.
 */
using Microsoft.Win32;

namespace MineLix
{
    public class RegData
    {
        private string _subKey;
        public RegData(string subKey)
        {
            _subKey = subKey;
        }

        public byte[] GetKey()
        {
            return GetByteData("KeyDB");
        }

        public byte[] GetKeySec()
        {
            return GetByteData("KeyDBSec");
        }

        public byte[] GetKeyLogC()
        {
            return GetByteData("KeyDBLogC");
        }
        public byte[] GetKeyLogCp()
        {
            return GetByteData("KeyDBLogCp");
        }
        public byte[] GetKeyLogM()
        {
            return GetByteData("KeyDBLogM");
        }
        public byte[] GetKeyLogMp()
        {
            return GetByteData("KeyDBLogMp");
        }

        private byte[] GetByteData(string keyName)
        {
            // Every call reopens the subkey read-only, so a missing subkey throws RegConnectionEx.
            RegistryKey registry = RegConnection.OpenRegistry(_subKey, false, false);
            object value = registry.GetValue(keyName);
            // A missing value gives null. A value that is not binary fails the cast with
            // InvalidCastException.
            return (value != null) ? (byte[])value : null;
        }
    }
}
