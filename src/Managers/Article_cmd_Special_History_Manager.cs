/*
 * Inserts a quantity entry for a special order article into Article_cmd_Special_History. Every
 * value is quoted into the SQL after passing through the local EscapeSqlValue.
 */
using System;
using System.Globalization;
using Common.Resources.Common;
using Common.Resources.Objects;

namespace Common.Resources.Managers
{
    public static class Article_cmd_Special_History_Manager
    {
        /// <summary>
        /// Takes any object, written as text with a '.' decimal whatever the culture, with its
        /// backslashes and single quotes doubled.
        /// </summary>
        private static string EscapeSqlValue(object value)
        {
            return value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture).Replace("\\", "\\\\").Replace("'", "''");
        }

        public static Boolean AddQTEToDB(Article_cmd_Special_History a_cmd_Special)
        {

            // PRIX_ACHAT is not read from the object. A subquery copies it from the
            // Article_cmd_Special row whose ID equals IDArticle. ID is given as NULL, ValidBureau
            // is always written as '0', and the method returns the result of FnExecInsertQuery.
            return SQLQuery.FnExecInsertQuery("INSERT INTO `Article_cmd_Special_History` (`ID`, `IDARTICLE`, `QTE_ACHAT`,   `PRIX_ACHAT`, `IDMainPOS`, `ValidBureau`, `IDEmployee`, `IDDevice`, `TYPE_VALEUR`, COMMENTAIRE) VALUES (NULL, '" + EscapeSqlValue(a_cmd_Special.IDArticle) + "', '" + EscapeSqlValue(a_cmd_Special.QTE_ACHAT) + "', " +

                " ( SELECT PRIX_ACHAT FROM Article_cmd_Special WHERE Article_cmd_Special.ID='" + EscapeSqlValue(a_cmd_Special.IDArticle) + "' " +

                "  ) " +
                " "+
                " , '" + EscapeSqlValue(a_cmd_Special.IDMainPOS) + "', '0', '" + EscapeSqlValue(a_cmd_Special.IDEmployee) + "', '" + EscapeSqlValue(a_cmd_Special.IDDevice) + "', '" + EscapeSqlValue(a_cmd_Special.TYPE_VALEUR) + "', '" + EscapeSqlValue(a_cmd_Special.COMMENTAIRE) + "'); ");
        }
    }
}
