/*
 * Keeps database connection entries as subkeys of DBList, each named by its unique id.
 * CreateIntegration encrypts the server, base names and two flags through VerDataCon with the two
 * keys read from the Data subkey. GetDataBaseList decrypts them back into a DataTable. Each entry
 * may also hold a plain-text Settings string, which is read, created and written separately.
 * DeleteIntegration removes an entry's subkey.
 */
using ALTETOR_VerDataCon;
using System;
using System.Data;
using Microsoft.Win32;

namespace MineLix
{
    public class RegDataBaseManager
    {
      
        public static DataTable GetDataBaseList()
        {
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("UniqueId", typeof(string));
            dataTable.Columns.Add("ServerName", typeof(string));
            dataTable.Columns.Add("centralBaseName", typeof(string));
            dataTable.Columns.Add("mobileBaseName", typeof(string));
            dataTable.Columns.Add("encrypt", typeof(bool));
            dataTable.Columns.Add("trustCert", typeof(bool));
            // Marks the schema as accepted, so the empty table returned on the early exit has no
            // pending changes.
            dataTable.AcceptChanges();

            // Write access is false, so DBList is not created here; if it is missing,
            // RegConnectionEx is thrown.
            RegistryKey regDB = RegConnection.OpenRegistry("DBList", true, false);

            if (regDB.SubKeyCount == 0) return dataTable;

            // Each GetKey and GetKeySec call below reopens the Data subkey, so every field reads
            // the keys again.
            RegData mainData = new RegData("Data");

            foreach (string name in regDB.GetSubKeyNames())
            {
                RegistryKey currReg = regDB.OpenSubKey(name);
                // Any failure for one entry skips it without a row, for example unreadable Data
                // keys or a value that fails to decrypt.
                try
                {
                    DataRow dr = dataTable.NewRow();
                     dr["ServerName"] = VerDataCon.GetUnCryptData((byte[])currReg.GetValue("Server"), mainData.GetKey(), mainData.GetKeySec());
                    dr["centralBaseName"] = VerDataCon.GetUnCryptData((byte[])currReg.GetValue("CentralBase"), mainData.GetKey(), mainData.GetKeySec());
                    dr["mobileBaseName"] = VerDataCon.GetUnCryptData((byte[])currReg.GetValue("MobileBase"), mainData.GetKey(), mainData.GetKeySec());
                    // The row's id is the subkey name itself, the same value CreateIntegration was
                    // given.
                    dr["UniqueId"] = name;

                     // Flags are stored as encrypted "true"/"false" text. An absent value reads as
                     // false.
                     if (currReg.GetValue("Encrypt") != null)
                         dr["encrypt"] = VerDataCon.GetUnCryptData((byte[])currReg.GetValue("Encrypt"), mainData.GetKey(), mainData.GetKeySec()).Equals("true");
                    else
                        dr["encrypt"] = false;

                    if (currReg.GetValue("TrustCert") != null)
                        dr["trustCert"] = VerDataCon.GetUnCryptData((byte[])currReg.GetValue("TrustCert"), mainData.GetKey(), mainData.GetKeySec()).Equals("true");
                    else
                        dr["trustCert"] = false;
                    

                    dataTable.Rows.Add(dr);
                }
                catch
                { }
            }

            // Leaves all added rows in the Unchanged state for the caller.
            dataTable.AcceptChanges();

            return dataTable;
        }

        public static string GetDataBaseSetting(string uniqueId)
        {
            RegistryKey regDB = RegConnection.OpenRegistry("DBList", true, false);

            // An empty string covers all three cases: no entries, an unknown id, or an entry
            // without Settings.
            if (regDB.SubKeyCount == 0) return string.Empty;

            RegistryKey dbreg = regDB.OpenSubKey(uniqueId);

            if (dbreg == null) return string.Empty;

            object value = dbreg.GetValue("Settings");

            // Settings is written as a plain string by SetDataBaseSetting, so ToString returns it
            // unchanged.
            if (value != null) return value.ToString();

            return string.Empty;
        }

        public static string CreateDataBaseSetting(string uniqueId)
        {
            RegistryKey regDB = RegConnection.OpenRegistry("DBList", true, true);
            // CreateSubKey opens an existing subkey instead of failing. The method always returns
            // an empty string.
            regDB.CreateSubKey(uniqueId);
            return string.Empty;
        }

        public static void SetDataBaseSetting(string uniqueId, string value) 
        {
            RegistryKey regDB = RegConnection.OpenRegistry("DBList", true, true);
            // The entry is opened writable, or created if it is absent, before Settings is set.
            RegistryKey dbreg = regDB.OpenSubKey(uniqueId, true);
            if(dbreg == null)
                dbreg = regDB.CreateSubKey(uniqueId);
            // Without a value kind, a string is stored as a plain registry string.
            dbreg.SetValue("Settings", value);
        }


        public static void CreateIntegration(string uniqueId, string server, string centralBase, string mobileBase, bool encrypt, bool trustCert)
        {
            RegistryKey regDB = RegConnection.OpenRegistry("DBList", true, true);
            // An existing id is reopened, not rejected, so its values are overwritten.
            RegistryKey dbreg = regDB.CreateSubKey(uniqueId);
            RegData dataReg = new RegData("Data");

            // Booleans become the text that GetDataBaseList compares against "true" after
            // decrypting.
            string strEncrypt = encrypt ? "true" : "false";
            string strTrustCert = trustCert ? "true" : "false";

            dbreg.SetValue("Server", VerDataCon.SetCryptData(server, dataReg.GetKey(), dataReg.GetKeySec()), RegistryValueKind.Binary);
            dbreg.SetValue("CentralBase", VerDataCon.SetCryptData(centralBase, dataReg.GetKey(), dataReg.GetKeySec()), RegistryValueKind.Binary);
            dbreg.SetValue("MobileBase", VerDataCon.SetCryptData(mobileBase, dataReg.GetKey(), dataReg.GetKeySec()), RegistryValueKind.Binary);
            // Status is written as plain, unencrypted text, unlike the other values.
            dbreg.SetValue("Status", "1", RegistryValueKind.String); 
            dbreg.SetValue("Encrypt", VerDataCon.SetCryptData(strEncrypt, dataReg.GetKey(), dataReg.GetKeySec()), RegistryValueKind.Binary);
            dbreg.SetValue("TrustCert", VerDataCon.SetCryptData(strTrustCert, dataReg.GetKey(), dataReg.GetKeySec()), RegistryValueKind.Binary);
        }

        public static void DeleteIntegration(string uniqueId)
        {
            RegistryKey regDB = RegConnection.OpenRegistry("DBList", true, true);
            // With throwOnMissingSubKey false, an unknown id is ignored. DeleteSubKey still throws
            // if the entry has child subkeys.
            regDB.DeleteSubKey(uniqueId, false);
        }
    }
}
