/*
 * Records a finished-product label print: article, employee, label count, best-before date, POS,
 * device and time. It also records up to three recipe lot tracing IDs. AddIDTracingLot fills the
 * first empty slot of the three. FnSaveToDB inserts one new row and passes each blank slot as null
 * instead of an empty string.
 */
using Common.Resources.Common;
using System;

namespace Common.Resources.Objects
{
    public class HISTORY_Etiquettes_article_produit_fini
    {
        private int ID;
        private int NombreEtiquettes;
        private DateTime DateLimitDLC;
        private DateTime DateCreation;
        private DateTime TimeCreation;
        private string IDDevice;
        private string IDArticleProduitFini;
        private string IDEmployee;
        private string IDMainPos;

        /// <summary>
        /// The three slots start as "", but the constructor can overwrite them with null; both
        /// count as empty here and in FnSaveToDB.
        /// </summary>
        private string IDTracingRetteLot = "";
        private string IDTracingRetteLot2 = "";
        private string IDTracingRetteLot3 = "";


        public HISTORY_Etiquettes_article_produit_fini(string IDArticleProduitFini, string IDEmployee, int NombreEtiquettes, string IDMainPos, DateTime DateLimitDLC, DateTime DateCreation, DateTime TimeCreation, string IDDevice, string IDTracingRetteLot, string IDTracingRetteLot2, string IDTracingRetteLot3)
        {
            this.IDArticleProduitFini = IDArticleProduitFini;
            this.IDEmployee = IDEmployee;
            this.NombreEtiquettes = NombreEtiquettes;
            this.IDMainPos = IDMainPos;
            this.DateLimitDLC = DateLimitDLC;
            this.DateCreation = DateCreation;
            this.TimeCreation = TimeCreation;
            this.IDDevice = IDDevice;
            this.IDTracingRetteLot = IDTracingRetteLot;
            this.IDTracingRetteLot2 = IDTracingRetteLot2;
            this.IDTracingRetteLot3 = IDTracingRetteLot3;
        }

        /// <summary>
        /// Fills slots in order 1, 2, 3. For example, with slot 1 already set, the call fills slot
        /// 2. Once all three are set, further IDs are ignored and no error is raised.
        /// </summary>
        public void AddIDTracingLot(string idTracingLot)
        {
            if(string.IsNullOrEmpty(IDTracingRetteLot))
            {
                IDTracingRetteLot = idTracingLot;
                return;
            }

            if (string.IsNullOrEmpty(IDTracingRetteLot2))
            {
                IDTracingRetteLot2 = idTracingLot;
                return;
            }

            if (string.IsNullOrEmpty(IDTracingRetteLot3))
            {
                IDTracingRetteLot3 = idTracingLot;
                return;
            }
        }
        public bool FnSaveToDB()
        {
            // Copies are converted so the fields keep their values and AddIDTracingLot still sees
            // the same slots after a save.
            string IDTracingRetteLotTemp = IDTracingRetteLot;
            string IDTracingRetteLot2Temp = IDTracingRetteLot2;
            string IDTracingRetteLot3Temp = IDTracingRetteLot3;

            if (IDTracingRetteLotTemp == null || IDTracingRetteLotTemp == "")
            {
                IDTracingRetteLotTemp = null;
            }

            if (IDTracingRetteLot2Temp == null || IDTracingRetteLot2Temp == "")
            {
                IDTracingRetteLot2Temp = null;
            }

            if (IDTracingRetteLot3Temp == null || IDTracingRetteLot3Temp == "")
            {
                IDTracingRetteLot3Temp = null;
            }


            // Twelve columns map to eleven ? placeholders plus NULL for the auto ID; the parameter
            // order must match the column list.
            return SQLQuery.FnExecInsertQuery("INSERT INTO `HISTORY_Etiquettes_article_produit_fini` (`ID`, `IDArticleProduitFini`, `IDEmployee`, `DateCreation`, `TimeCreation`, `NombreEtiquettes`, `DateLimitDLC`, `IDMainPos`, `IDDevice`, `IDTracingRetteLot`, `IDTracingRetteLot2`, `IDTracingRetteLot3` ) VALUES (NULL, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?);", IDArticleProduitFini, IDEmployee, DateCreation.ToString("yyyy-MM-dd"), TimeCreation.ToString("HH:mm:ss"), NombreEtiquettes, DateLimitDLC.ToString("yyyy-MM-dd"), IDMainPos, IDDevice, IDTracingRetteLotTemp, IDTracingRetteLot2Temp, IDTracingRetteLot3Temp);

        }
    }
}
