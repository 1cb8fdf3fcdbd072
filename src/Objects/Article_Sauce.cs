/*
 * Holds one sauce article: ID, label, display order, target quantities for small and big days,
 * location and main POS. It also holds a stock value that is set after construction.
 * GetAPreparerValue subtracts that stock from the day type's target, with a floor of zero.
 * GetLocation turns a one-character location code into a name through the SauceLocation table.
 * ToString does not use the stored fields for its counts; it asks Article_Sauce_Manager for
 * today's stock and quantity to prepare.
 */
using Common.Resources.Common;
using Common.Resources.Managers;
using System;


namespace Common.Resources.Objects
{
    public class Article_Sauce
    {
        private string ID;
        private string Libelle;
        private int Ordre;
        private int QTEBig;
        private int QTESmall;
        private string Location;
        private int stockValue;
        private string MainPos = "";
        public Article_Sauce(string ID, int Ordre, string Libelle, int QTEBig, int QTESmall, string Location, string MainPos)
        {

            this.ID = ID;
            this.Ordre = Ordre;
            this.Libelle = Libelle;
            this.QTEBig = QTEBig;
            this.QTESmall = QTESmall;
            this.Location = Location;
            this.MainPos = MainPos;
        }

        public string GetLocation()
        {
            // A single-character Location is taken as a SauceLocation ID and looked up. Any longer
            // value is returned as it is.
            if (Location.Length == 1)
            {
                return SQLQuery.FnExecSelectQueryOneRecordReturn("SELECT Location FROM SauceLocation WHERE SauceLocation.ID='" + Location.Replace("\\", "\\\\").Replace("'", "''") + "';");
            }
            return Location;
        }

        public string GetMainPos() { return MainPos; }
        /// <summary>
        /// This short form leaves Ordre, both quantities and stockValue at 0, and MainPos at "".
        /// </summary>
        public Article_Sauce(string ID, string Libelle, string Location)
        {

            this.ID = ID;
            this.Libelle = Libelle;
            this.Location = Location;

        }

        /// <summary>
        /// Until this is called, stockValue is 0, so the quantity to prepare equals the full
        /// target.
        /// </summary>
        public void SetStockValue(int stockValue)
        {
            this.stockValue = stockValue;
        }
        public int GetStockValue()
        {
            return stockValue;
        }



        public string GetDBID()
        {
            return ID;
        }

        /// <summary>
        /// Example: QTEBig 10 with stock 4 on a big day gives 6, and stock 12 gives 0. A typeDay
        /// that matches neither constant also gives 0.
        /// </summary>
        public int GetAPreparerValue(string typeDay)
        {

            if (typeDay == SolConst._SMALL_JOURNEE)
            {
                if ((QTESmall - stockValue) >= 0)
                {
                    return QTESmall - stockValue;
                }
                return 0;
            }
            else if (typeDay == SolConst._BIG_JOURNEE)
            {
                if ((QTEBig - stockValue) >= 0)
                {
                    return QTEBig - stockValue;
                }
                return 0;
            }
            return 0;

        }

        public int GetOrder()
        {
            return Ordre;
        }
        public override string ToString()
        {
            // The label is padded to 25 characters so the counts line up. Both counts are read
            // from the database for today.
            return (Libelle.PadRight(25)) + " (S:" + (Article_Sauce_Manager.GetStockForArticleSauceAndDay(ID, System.DateTime.Today)).ToString() + " | AP:" + (Article_Sauce_Manager.GetQTEAPreparerForArticleSauceAndDay(ID, System.DateTime.Today)).ToString() + ")";
        }
    }
}
