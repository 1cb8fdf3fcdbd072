/*
 * Represents one production lot of a recipe: a lot number, a barcode and a recipe name or Recette
 * object. It also holds the list of supplier-dated article entries scanned into the lot. Entries
 * can be added or replaced by database ID, deleted from both the list and the database, or
 * filtered by article. CheckIfArticleIsComplete compares the recipe's required quantity for an
 * article with the quantities scanned, to 3 decimals. PrintBarCode prints a ZPL label with the
 * recipe name, the lot number, an optional best-before date and a barcode.
 */
using Common.Resources.Common;
using Common.Resources.Managers;
using System;
using System.Collections.Generic;

namespace Common.Resources.Objects
{
    public class TracingRecetteLot
    {
        private string DBID;
        private string IDRecette;
        private string NumeroLot;
        private string barcode;
        private Recette recette;
        private string NomRecette = "";
        private string IDArticle = "";
        /// <summary>
        /// Shelf life in days; it stays 0 unless the six-argument constructor sets it, and 0 leaves
        /// the DLC line off the label.
        /// </summary>
        private int DLCRecette;
        private List<TracingRecetteLotArticleFournDate> listRecetteLotArticleFournDate = new List<TracingRecetteLotArticleFournDate>();
        public TracingRecetteLot(string DBID, string IDRecette, string NumeroLot, string barcode)
        {
            this.DBID = DBID;
            this.IDRecette = IDRecette;
            this.NumeroLot = NumeroLot;
            this.barcode = barcode;
        }

        public TracingRecetteLot(string DBID, string IDRecette, string NumeroLot, string barcode, string NomRecette, int DLCRecette)
        {
            this.DBID = DBID;
            this.IDRecette = IDRecette;
            this.NumeroLot = NumeroLot;
            this.DLCRecette = DLCRecette;
            this.barcode = barcode;
            this.NomRecette = NomRecette;
        }

        /// <summary>
        /// Only this constructor sets recette, which getQTEArticleForArticleID and
        /// CheckIfArticleIsComplete need. recetteArticle must not be null, because ToString is
        /// called on it.
        /// </summary>
        public TracingRecetteLot(string DBID, string IDRecette, string NumeroLot, string barcode, Recette recetteArticle)
        {
            this.DBID = DBID;
            this.IDRecette = IDRecette;
            this.NumeroLot = NumeroLot;
            this.barcode = barcode;
            this.recette = recetteArticle;
            NomRecette = recette.ToString();
        }

        public string getNumeroLot()
        {
            return NumeroLot;
        }

        /// <summary>
        /// Needs at least six characters and throws ArgumentOutOfRangeException otherwise; "123456"
        /// becomes "12 34 56".
        /// </summary>
        public string getNumeroLotWithSpaces()
        {
            return NumeroLot.Substring(0, 2) + " " + NumeroLot.Substring(2, 2) + " " + NumeroLot.Substring(4, 2);
        }

        public string getDBID()
        {
            return DBID;
        }

        public Recette GetRecette()
        {
            return recette;
        }

        /// <summary>
        /// Reads the first six characters in pairs as year, month and day and prefixes the year
        /// with 20, so "123456" gives "56/34/2012".
        /// </summary>
        public string getDateDDMMYYYY()
        {
            return NumeroLot.Substring(4, 2) + "/" + NumeroLot.Substring(2, 2) + "/20" + NumeroLot.Substring(0, 2);
        }

        public string getbarcode()
        {
            return barcode;
        }

        public override string ToString()
        {
            return NomRecette + " - " + NumeroLot;
        }

        /// <summary>
        /// A null list is ignored, so the current list stays in place rather than being replaced.
        /// </summary>
        public void setlistRecetteLotArticleFournDate(List<TracingRecetteLotArticleFournDate> listRecetteLotArticleFournDate)
        {
            if (listRecetteLotArticleFournDate == null)
            {
                return;
            }

            this.listRecetteLotArticleFournDate = listRecetteLotArticleFournDate;
        }

        public double getQTEArticleForArticleID(string IDArticle)
        {
            return recette.getQTEArticleForArticleID(IDArticle);
        }

        /// <summary>
        /// Sums QTE over every entry of the article, so an article scanned from several supplier
        /// lots adds up.
        /// </summary>
        private double GetQTEScannedInLotForArticle(string IDArticle)
        {
            double x = 0;
            foreach (TracingRecetteLotArticleFournDate TL in this.listRecetteLotArticleFournDate)
            {
                if (TL.GetIDArticleCmd() == IDArticle)
                {
                    x += TL.getQTE();
                }
            }

            return x;
        }

        public bool CheckIfArticleIsComplete(string IDArticle)
        {

            // Rounding both sides to 3 decimals keeps floating-point sums equal. For example, 0.1
            // + 0.2 gives 0.30000000000000004, which rounds to 0.3 and matches a required 0.3. Any
            // quantity above or below the required one returns false.
            if (Math.Round(getQTEArticleForArticleID(IDArticle), 3) == Math.Round(GetQTEScannedInLotForArticle(IDArticle), 3))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Replaces the entry with the same DBID, or adds it if none exists, so the list holds at
        /// most one entry per DBID. A replaced entry moves to the end of the list.
        /// </summary>
        public void AddTracingRecetteLotArticleFournDateForID(TracingRecetteLotArticleFournDate t)
        {
            int i = 0;
            foreach (TracingRecetteLotArticleFournDate TL in this.listRecetteLotArticleFournDate)
            {
                if (TL.getDBID() == t.getDBID())
                {
                    this.listRecetteLotArticleFournDate.RemoveAt(i);
                    // Breaking right after RemoveAt keeps the foreach from advancing over the
                    // changed list, which would throw.
                    break;
                }

                i++;
            }

            this.listRecetteLotArticleFournDate.Add(t);
        }

        public TracingRecetteLotArticleFournDate getTracingRecetteLotArticleFournDateForID(string DBID)
        {
            foreach (TracingRecetteLotArticleFournDate TL in this.listRecetteLotArticleFournDate)
            {
                if (TL.getDBID() == DBID)
                {
                    return TL;
                }
            }

            return null;
        }
        /// <summary>
        /// Returns false for a blank ID or an ID not in the list; no database delete runs then.
        /// </summary>
        public bool deleteTracingRecetteLotArticleFournDateForID(string DBID)
        {
            if (DBID == "" || DBID == null)
            {
                return false;
            }

            int i = 0;
            foreach (TracingRecetteLotArticleFournDate TL in this.listRecetteLotArticleFournDate)
            {
                if (TL.getDBID() == DBID)
                {
                    // The entry leaves the list before the database delete runs. If the delete
                    // fails, the result is false but the entry stays removed in memory.
                    this.listRecetteLotArticleFournDate.RemoveAt(i);
                    return SQLQuery.FnExecDeleteQuery("DELETE FROM `TracingRecetteLotArticleFournDate` WHERE `TracingRecetteLotArticleFournDate`.`ID` = '" + DBID + "'");
                }

                i++;
            }

            return false;
        }

        /// <summary>
        /// Returns a new list, so adding to or removing from the result does not change the lot's
        /// own list.
        /// </summary>
        public List<TracingRecetteLotArticleFournDate> getlistRecetteLotArticleFournDateForIDArticle(string IDArticle)
        {
            List<TracingRecetteLotArticleFournDate> temp = new List<TracingRecetteLotArticleFournDate>();
            foreach (TracingRecetteLotArticleFournDate TL in this.listRecetteLotArticleFournDate)
            {
                if (TL.GetIDArticleCmd() == IDArticle)
                {
                    temp.Add(TL);
                }
            }

            return temp;
        }

        public bool PrintBarCode(string typePrint, string DeviceID)
        {
            string strDLC = "";

            // Adds DLCRecette days to today's date, so 3 prints the date three days from now after
            // "DLC:"; the date uses the culture's separator.
            if (DLCRecette > 0)
            {
                DateTime dateTime = DateTime.Today;
                dateTime = dateTime.AddDays(DLCRecette);
                strDLC = "DLC:" + dateTime.ToString("dd/MM/yyyy");
            }

            // A third text line at y=110 holds the DLC text, so the barcode sits lower at y=150
            // than on the other labels. NomRecette.ToUpper throws if the name was set to null.
            string ZPLString =
            "^XA\r\n" +

            "                                    ^CI28\r\n" +

            "                                    ^FWN\r\n" +

            "                                    ^FX Top section :  name\r\n" +
            "                                    ^CF0,40\r\n" +
            "                                    ^FO150,20^FD" + NomRecette.ToUpper() + "^FS\r\n" +
            "                                    ^FO150,70^FD" + NumeroLot + "^FS\r\n" +
            "                                    ^FO150,110^FD" + strDLC + "^FS\r\n" +
            " \r\n" +
            "                                    ^FX Third section with barcode.\r\n" +
            "                                    ^BY3,2,150\r\n" +
            "                                    ^FO150,150^BC^FD" + barcode + "^FS\r\n" +
            "\r\n " +
            "                            \r\n" +


            "\r\n" +
            "                                    ^XZ\r\n" +
            "                                    ";

            try
            {
                SendZPLToPrinter.SendZPLtoPrinter(ZPLString, DeviceMappingManager.getPrinterHostNamePerPOSAndType(DeviceMappingManager.getPOSIDForDevice(DeviceID), typePrint));
            }
            catch (Exception exe)
            {
                return false;
            }
            return true;
        }

        public void setRecetteName(string NomRecette)
        {
            this.NomRecette = NomRecette;
        }

        public string getIDRecette()
        {
            return this.IDRecette;
        }
    }
}
