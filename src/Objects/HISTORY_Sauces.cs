/*
 * Records, per sauce article and day, the stock count and quantity to prepare in HISTORY_Sauces.
 * FnSaveToDB looks for a row with the same DateCreation day and article ID, then updates it or
 * inserts a new one, so repeated saves on one day keep a single row. The day type behind the
 * quantity to prepare comes from DeviceMappingManager using IDDevice; on insert, so does the
 * employee. The article's stock value must be set beforehand, since it is written as read.
 */
using Common.Resources.Common;
using System;


namespace Common.Resources.Objects
{
    public class HISTORY_Sauces
    {
        private int ID;

        private Article_Sauce article_Sauce;
        private DateTime DateCreation;
        private DateTime TimeCreation;

        private string IDDevice;
        private string IDEmployee;
        private string IDMainPos;
        private string IDBadgingPos;

        /// <summary>
        /// IDEmployee and IDBadgingPos are not set here; the employee written to the database comes
        /// from the device mapping.
        /// </summary>
        public HISTORY_Sauces(Article_Sauce article_Sauce, string IDMainPos, DateTime DateCreation, DateTime TimeCreation, string IDDevice)
        {
            this.article_Sauce = article_Sauce;
            this.IDMainPos = IDMainPos;
            this.DateCreation = DateCreation;
            this.TimeCreation = TimeCreation;
            this.IDDevice = IDDevice;
        }

        public override string ToString()
        {
            return article_Sauce.ToString() + " : " + article_Sauce.GetAPreparerValue(DeviceMappingManager.getTypeJourneeForDevice(IDDevice)).ToString();
        }

        private static string EscapeSql(object value)
        {
            return Convert.ToString(value).Replace("\\", "\\\\").Replace("'", "''");
        }

        public bool FnSaveToDB()
        {
            // With no article there is nothing to key on, so nothing is written and false is
            // returned.
            if(article_Sauce == null) { return false; }
            // DateCreation is formatted as yyyy-MM-dd, so the match is by calendar day and the
            // time of day is ignored.
            if (SQLQuery.FnExecSelectCount("SELECT COUNT(*) FROM HISTORY_Sauces WHERE DateCreation = '" + DateCreation.ToString("yyyy-MM-dd") + "' AND IDSauceArticle = '" + EscapeSql(article_Sauce.GetDBID()) + "' ; ") > 0)
            {
                
                // Only the two counts change. Employee, TimeCreation, IDMainPos and IDDevice stay
                // as the first insert wrote them.
                return SQLQuery.FnExecUpdateQuery("UPDATE `HISTORY_Sauces` SET `NombreStock` = '" + article_Sauce.GetStockValue().ToString() + "', `NombreAPreparer` = '" + article_Sauce.GetAPreparerValue(DeviceMappingManager.getTypeJourneeForDevice(IDDevice)).ToString() + "' WHERE  `HISTORY_Sauces`.`DateCreation` = '" + DateCreation.ToString("yyyy-MM-dd") + "' AND `HISTORY_Sauces`.`IDSauceArticle` = '" + EscapeSql(article_Sauce.GetDBID()) + "' ; ");
            }
            else
            {
                
                // TimeCreation is stored separately as HH:mm:ss. The employee is resolved from the
                // device at this moment.
                return SQLQuery.FnExecInsertQuery("INSERT INTO `HISTORY_Sauces` (`ID`, `IDSauceArticle`, `IDEmployee`, `DateCreation`, `TimeCreation`, `NombreStock`, `NombreAPreparer`, `IDMainPos`, `IDDevice`) VALUES(NULL, '" + EscapeSql(article_Sauce.GetDBID()) + "', '" + EscapeSql(DeviceMappingManager.getEmployeeIDForDevice(IDDevice)) + "', '" + DateCreation.ToString("yyyy-MM-dd") + "', '" + TimeCreation.ToString("HH:mm:ss") + "', '" + article_Sauce.GetStockValue().ToString() + "',   '" + article_Sauce.GetAPreparerValue(DeviceMappingManager.getTypeJourneeForDevice(IDDevice)).ToString() + "'         ,    '" + EscapeSql(IDMainPos) + "', '" + EscapeSql(IDDevice) + "');");

            }
        }
    }
}
