/*
 * Records how many labels were printed for one raw-vegetable tray article, with the label's
 * best-before date, the employee, the POS, the device and the time of creation. FnSaveToDB inserts
 * one new row per call through a parameterized query. Dates are sent as yyyy-MM-dd text and the
 * time as HH:mm:ss, and the database assigns the row ID.
 */
using Common.Resources.Common;
using System;

namespace Common.Resources.Objects
{
    public class HISTORY_Etiquettes_article_bac_crudites
    {
        private int ID;
        private int NombreEtiquettes;
        private DateTime DateLimitDLC;
        private DateTime DateCreation;
        private DateTime TimeCreation;
        private string IDDevice;
        private string IDArticleBacCrudite;
        private string IDEmployee;
        private string IDMainPos;

        public HISTORY_Etiquettes_article_bac_crudites(string IDArticleBacCrudite, string IDEmployee, int NombreEtiquettes, string IDMainPos, DateTime DateLimitDLC, DateTime DateCreation, DateTime TimeCreation, string IDDevice)
        {
            this.IDArticleBacCrudite = IDArticleBacCrudite;
            this.IDEmployee = IDEmployee;
            this.NombreEtiquettes = NombreEtiquettes;
            this.IDMainPos = IDMainPos;
            this.DateLimitDLC = DateLimitDLC;
            this.DateCreation = DateCreation;
            this.TimeCreation = TimeCreation;
            this.IDDevice = IDDevice;
        }

        public bool FnSaveToDB()
        {
            // Each call adds a row and no existing row is checked, so saving the same object twice
            // records the labels twice.
            return SQLQuery.FnExecInsertQuery("INSERT INTO `HISTORY_Etiquettes_article_bac_crudites` (`ID`, `IDArticleBacCrudite`, `IDEmployee`, `DateCreation`, `TimeCreation`, `NombreEtiquettes`, `DateLimitDLC`, `IDMainPos`, `IDDevice`) VALUES (NULL, ?, ?, ?, ?, ?, ?, ?, ?);", IDArticleBacCrudite, IDEmployee, DateCreation.ToString("yyyy-MM-dd"), TimeCreation.ToString("HH:mm:ss"), NombreEtiquettes, DateLimitDLC.ToString("yyyy-MM-dd"), IDMainPos, IDDevice);
        }
    }
}
