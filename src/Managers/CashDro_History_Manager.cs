/*
 * Writes CashDro_History rows and looks up CashDroType IDs by name. Both build SQL text by
 * concatenation, and each text value goes through EscapeSql first.
 */
using Common.Resources.Common;
using Common.Resources.Objects;
using System;

namespace Common.Resources.Managers
{
    public static class CashDro_History_Manager
    {
        /// <summary>
        /// Doubles backslashes, then single quotes, so "it's" becomes "it''s" inside the quoted
        /// literal.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return Convert.ToString(value).Replace("\\", "\\\\").Replace("'", "''");
        }

        public static bool AddQTEToDB(CashDro_History a)
        {
            // ID is sent as NULL so the database assigns it. QTE is inserted as ToString without
            // escaping. WeekNbr is written into the DATE_CASHDRO column.
            return SQLQuery.FnExecInsertQuery("INSERT INTO `CashDro_History` (`ID`, `IDTypeCashDro`, `QTE`, `IDMainPOS`, `IDEmployee`, `IDDevice`, `COMMENTAIRE`, `DATE_CASHDRO`   ) " +
                "VALUES (NULL, '" + EscapeSql(a.IDTypeCashDro) + "', '" + (a.QTE).ToString() + "',   '" + EscapeSql(a.IDMainPOS) + "', '" + EscapeSql(a.IDEmployee) + "', '" + EscapeSql(a.IDDevice) + "',  '" + EscapeSql(a.COMMENTAIRE) + "',  '"
                + EscapeSql(a.WeekNbr) + "'); ");
        }
        public static string GetIdForName(string cashDroType_Name)
        {
            return SQLQuery.FnExecSelectQueryOneRecordReturn(" SELECT ID FROM CashDroType WHERE CashDroType.Nom='" + EscapeSql(cashDroType_Name) + "'  ;");
        }
    }
}
