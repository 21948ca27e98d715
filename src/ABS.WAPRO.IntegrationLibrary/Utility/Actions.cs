/*
 * Maps each action type to the text of a SQL exec command, where some texts hold composite-format
 * placeholders such as {0}. The table is filled once when the class is first used, and GetAction
 * only reads from it.
 */
using System.Collections;

namespace LorveNia
{
    public class Actions
    {
        /// <summary>
        /// Keys are boxed ActionType values and values are command strings. The shown code never
        /// changes the table after the static constructor.
        /// </summary>
        static Hashtable _htActions;

        /// <summary>
        /// Hashtable.Add throws on a duplicate key, so listing a type twice fails the type
        /// initializer.
        /// </summary>
        static Actions()
        {
            _htActions = new Hashtable();

            _htActions.Add(ActionType.Archivization,"exec IntB");
            _htActions.Add(ActionType.ExportFromMobile,"exec IntE");
            _htActions.Add(ActionType.GainingInfoToTmpTablesCentral,"exec EXT_IntE");
            _htActions.Add(ActionType.ImportSysTablesCentral,"exec EXT_IntI");
            _htActions.Add(ActionType.ImportToMobile,"exec IntI");
            _htActions.Add(ActionType.ValidationMobile, "exec IntValidate N'{0}'");
            _htActions.Add(ActionType.ValidationCentral, "exec IntValidateCentral N'{0}', {1}");
            _htActions.Add(ActionType.SaveIntegrationSettings, "exec IntSettingsSave {0}, N'{1}', N'{2}'");
            _htActions.Add(ActionType.DeleteIntegrationSettings, "exec IntSettingsDelete {0}, {1}, N'{2}'");
            _htActions.Add(ActionType.ActionSettings, "exec IntSettingsActionSave {0},{1},'{2}',{3},'{4}','{5}'");
            _htActions.Add(ActionType.ReportGenerate, "exec GenMobileReports");
            _htActions.Add(ActionType.ManageCentral, "exec IntManageCentral N'{0}'");
            _htActions.Add(ActionType.CheckReplacement, "exec IntUserCustomerReplacement");
        }

        /// <summary>
        /// Every named ActionType has an entry, so the empty result only comes from casting an
        /// unlisted integer, for example (ActionType)13.
        /// </summary>
        public static string GetAction(ActionType type)
        {
            if (_htActions.ContainsKey(type))
            {
                return _htActions[type].ToString();
            }
            return string.Empty;
        }


        /// <summary>
        /// The values are not sequential: 3 and 7 are out of declaration order, and
        /// CheckReplacement jumps to 50.
        /// </summary>
        public enum ActionType
        {
            ValidationMobile=1,
            ValidationCentral=2,
            Archivization=7,
            ImportToMobile=4,
            ExportFromMobile=5,
            GainingInfoToTmpTablesCentral=3,
            ImportSysTablesCentral=6,
            SaveIntegrationSettings=8,
            DeleteIntegrationSettings=9,
            ActionSettings=10,
            ReportGenerate=11,
            ManageCentral=12,
            CheckReplacement = 50
        }
    }
}
