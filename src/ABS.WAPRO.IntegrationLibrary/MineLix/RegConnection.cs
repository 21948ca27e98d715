/*
 * Opens and writes registry keys under a base path kept in static state. InitRegistryConnection
 * must run before OpenRegistry, which joins that base path to each subkey with a backslash. A key
 * is looked up first in the 32-bit view of HKEY_LOCAL_MACHINE and then in the default view. Any
 * failure is rethrown as RegConnectionEx. SaveToRegistry builds on OpenRegistry to open or create
 * a key, write one typed value and close it.
 */
using System;
using Microsoft.Win32;

namespace MineLix
{
    public class RegConnection
    {
        private static String _registryString;
        public static string RegistryString
        {
            get { return _registryString; }
        }

        public static void InitRegistryConnection(string registryString)
        {
            _registryString = registryString;
        }

        /// <summary>
        /// Otwiera podaną na wejściu gałąź rejestru
        /// </summary>
        public static RegistryKey OpenRegistry(string subKey, bool createIfNotExists, bool canWriteToRegistry)
        {
            try
            {
                RegistryKey registry = null;
                // If InitRegistryConnection was never called, the null prefix concatenates as
                // empty, so the path becomes "\" followed by subKey.
                string regPath = _registryString + "\\" + subKey;

                // A key is only created when both flags are set; createIfNotExists with read-only
                // access just opens the key.
                if (createIfNotExists && canWriteToRegistry)
                {
                    registry = OpenLocalMachine32().CreateSubKey(regPath);
                }
                else
                {
                    registry = OpenLocalMachine32().OpenSubKey(regPath, canWriteToRegistry);
                    // A key missing from the 32-bit view is retried through Registry.LocalMachine,
                    // the process's default view.
                    if(registry == null)
                        registry = Registry.LocalMachine.OpenSubKey(regPath, canWriteToRegistry);
                }

                // Turns a missing key into an exception, so callers get RegConnectionEx rather
                // than null.
                if(registry == null) throw new Exception();

                return registry;
            }
            catch (Exception ex)
            {
                throw new RegConnectionEx("Błąd podczas odczytu wartości z rejestru", ex);
            }
        }

        private static RegistryKey OpenLocalMachine32()
        {
            try
            {
                // If the 32-bit base key cannot be opened, the default LocalMachine root is used
                // instead.
                return RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
            }
            catch
            {
                return Registry.LocalMachine;
            }
        }

        /// <summary>
        /// Zapisuje do rejestru
        /// </summary>
        public static void SaveToRegistry(string subKey, string name, object value, RegistryValueKind valueKind)
        {
                  try
            {
                RegistryKey registry = OpenRegistry(subKey, true, true);
                registry.SetValue(name, value, valueKind);
                registry.Close();
            }
            catch (Exception ex)
            {
                // A RegConnectionEx thrown by OpenRegistry ends up as the inner exception of this
                // one.
                throw new RegConnectionEx("Błąd podczas zapisu wartości do rejestru", ex);
            }
        }

    }
}
