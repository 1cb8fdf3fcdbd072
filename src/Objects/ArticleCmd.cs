/*
 * Models one article in a stock count or order. It carries the article's identity and stocking
 * rules (StockMin, Arrondis, DLC) plus a HISTORY_ArticleCmd that holds the counted stock and the
 * quantity to order. CalculateACommanderForStockV3 reads the stock from that history, derives the
 * amount to order, writes it back and caches it for GetACommanderValue. The DLC checks,
 * GetStockValueForDB, SaveHistory, CompleteHistory and the promo-quantity accessors use that
 * history without a null check, so it must be set through SetHISTORY_ArticleCmd first; only
 * ToString falls back to the bare name when it is null. PrintBarCode builds a ZPL label from the
 * name and barcode and sends it to the small-label printer mapped to the device's POS.
 */
using Common.Resources.Common;
using System;
using System.Drawing.Imaging;

namespace Common.Resources.Objects
{
    public class ArticleCmd
    {
        private String ID;
        private String libelle;
        private String DBIDPos;
        string CodeBarre = "";
        private int Ordre;
        private String IDArticle;
        private double StockMin;
        /// <summary>
        /// Threshold on the fractional part of the computed order quantity: a fraction at or below
        /// it is dropped, and a fraction above it rounds up (see CalculateACommanderForStockV3).
        /// </summary>
        internal double Arrondis;

        String reference = "";
        private String POSLongName;
        private int DLC;
        private double stock;


        /// <summary>
        /// Holds the counted stock, the quantity to order and the DLC entries; it is null after
        /// either constructor until SetHISTORY_ArticleCmd is called.
        /// </summary>
        public HISTORY_ArticleCmd HISTORY_ArticleCmd;
        private double QTE;
        /// <summary>
        /// Stays "0" with the second constructor; only the first constructor and
        /// SetDBIDFournisseurStockCmd change it.
        /// </summary>
        String DBIDFournisseurStockCmd = "0";
        /// <summary>
        /// Last result of CalculateACommanderForStockV3, returned by GetACommanderValue; it is 0
        /// until that method runs.
        /// </summary>
        double resultACommanderForToString;
        double QTEACommanderForPromo;
        double prixAchat;

        /// <summary>
        /// Sets only the reference, quantity, name and supplier-stock-command id; ID, Ordre,
        /// StockMin, Arrondis and DLC keep their default values.
        /// </summary>
        public ArticleCmd(string reference, double QTE, string libelle, string DBIDFournisseurStockCmd)
        {
            this.libelle = libelle;
            this.DBIDFournisseurStockCmd = DBIDFournisseurStockCmd;
            this.QTE = QTE;
            this.reference = reference;
        }

        /// <summary>
        /// Loads the stocking rules; reference and CodeBarre stay "" and QTE stays 0 until they are
        /// set.
        /// </summary>
        public ArticleCmd(string ID, string IDArticle, string DBIDPos, string libelle, int Ordre, double StockMin, double Arrondis, string POSLongName, int DLC)
        {
            this.ID = ID;
            this.libelle = libelle;
            this.IDArticle = IDArticle;
            this.DBIDPos = DBIDPos;
            this.IDArticle = IDArticle;
            this.Ordre = Ordre;
            this.StockMin = StockMin;
            this.Arrondis = Arrondis;
            this.POSLongName = POSLongName;
            this.DLC = DLC;
        }

        public void SetDBIDFournisseurStockCmd(string id)
        {
            DBIDFournisseurStockCmd = id;
        }

        public String GetDBIDFournisseurStockCmd()
        {
            return DBIDFournisseurStockCmd;
        }

        public void setPrix(double p)
        {
            prixAchat = p;
        }

        public void setRefererence(string r)
        {
            this.reference = r;
        }

        public String getRefererence()
        {
            return this.reference;
        }

        public double GetPrix()
        {
            return this.prixAchat;
        }

        public String GetLibelle()
        {
            return this.libelle;
        }

        public void setQTE(double q)
        {
            this.QTE = q;
        }

        public double getQTE()
        {
            return QTE;
        }

        public void SetHISTORY_ArticleCmd(HISTORY_ArticleCmd h)
        {
            HISTORY_ArticleCmd = h;
        }

        public void setCodeBarre(String s)
        {
            CodeBarre = s;
        }

        public String getCodeBarre()
        {
            return CodeBarre;
        }

        /// <summary>
        /// The value is stored on the history, not in this object, so this throws
        /// NullReferenceException while HISTORY_ArticleCmd is null.
        /// </summary>
        public void SetQTEACommanderForPromo(double q)
        {
            HISTORY_ArticleCmd.SetQTEACommanderForPromo(q);
        }

        public double GetQTEACommanderForPromo()
        {
            return HISTORY_ArticleCmd.GetQTEACommanderForPromo();
        }

        public void SetDLC(int DLC)
        {
            this.DLC = DLC;


        }

        public int GetDLC()
        {
            return this.DLC;
        }

        /// <summary>
        /// Pads the name to 25 characters so the stock (S) and to-order (AC) figures start at the
        /// same column for names up to that length. A negative value shows as "?", e.g. stock -1
        /// with 3 to order gives the padded name + " (S:? | AC:3)".
        /// </summary>
        public override string ToString()
        {
            if (HISTORY_ArticleCmd != null)
            {
                double stock = HISTORY_ArticleCmd.GetnombreStock();
                String stockStr = stock.ToString();
                if (stock < 0)
                {
                    stockStr = "?";
                }

                double aCommander = HISTORY_ArticleCmd.GetAcommander();
                String aCommanderStr = aCommander.ToString();
                if (aCommander < 0)
                {
                    aCommanderStr = "?";
                }
                return this.libelle.PadRight(25) + " (S:" + stockStr + " | AC:" + aCommanderStr + ")";
            }

            return this.libelle.PadRight(25);


        }

        public double GetStockMin()
        {
            return StockMin;
        }

        /// <summary>
        /// Orders nothing while stock exceeds StockMin + QTEPromo; otherwise it orders the
        /// shortfall, rounded to 3 decimals and then to a whole number using Arrondis. Example:
        /// StockMin 10, QTEPromo 2 and stock 8.4 give 3.6; with Arrondis 0.5 the fraction 0.6 is
        /// above it, so 4 is ordered, and with Arrondis 0.7 the result is 3. A stock exactly at the
        /// threshold gives 0.
        /// </summary>
        public double CalculateACommanderForStockV3(double QTEPromo)
        {

            double aCommander = 0f;

            if (this.HISTORY_ArticleCmd.GetnombreStock() > this.GetStockMin() + QTEPromo)
            {
                aCommander = 0;
            }
            else
            {
                // Rounding to 3 decimals first turns floating-point results such as 12 - 8.4 =
                // 3.5999999999999996 into 3.6 before the fraction is compared with Arrondis.
                aCommander = Math.Round(this.GetStockMin() + QTEPromo - this.HISTORY_ArticleCmd.GetnombreStock(), 3);


                // The shortfall is never negative in this branch, so the (int) cast, which
                // truncates toward zero, acts as a floor.
                if ((aCommander - (int)aCommander) <= (Arrondis))
                {
                    aCommander = (int)aCommander;
                }
                else
                {
                    aCommander = (int)aCommander + 1;
                }
            }

            // The result goes both to the history and to the local cache. Both must stay in step,
            // because ToString reads the history while GetACommanderValue reads the cache.
            this.HISTORY_ArticleCmd.SetAcommander(aCommander);
            resultACommanderForToString = aCommander;

            return aCommander;
        }

        //return true if the stock with each date is higher or equals stock
        public bool isDLCStockCompleteOrHigher()
        {

            // Sums the quantity of every DLC entry and rounds the sum to 3 decimals before
            // comparing. With no entries the sum is 0, so the result is true only when stock is 0
            // or below.
            double QTEDlcForTotal = 0f;
            foreach (HISTORY_ArticleCmd_DLC DLCHistoryWithQTE in HISTORY_ArticleCmd.GetDLCDateQTE())
            {
                QTEDlcForTotal += DLCHistoryWithQTE.getQTE();
            }
            if (Math.Round(QTEDlcForTotal, 3) >= HISTORY_ArticleCmd.GetnombreStock())
            {
                return true;
            }
            return false;
        }

        //return true if the stock with each date is exactly equals to stock
        public bool isDLCStockComplete()
        {

            // Uses the same sum but needs exact equality after rounding, e.g. entries of 1.2 and
            // 0.8 match a stock of 2.
            double QTEDlcForTotal = 0f;
            foreach (HISTORY_ArticleCmd_DLC DLCHistoryWithQTE in HISTORY_ArticleCmd.GetDLCDateQTE())
            {
                QTEDlcForTotal += DLCHistoryWithQTE.getQTE();
            }
            if (Math.Round(QTEDlcForTotal, 3) == HISTORY_ArticleCmd.GetnombreStock())
            {
                return true;
            }
            return false;
        }

        public string GetDBID()
        {
            return ID;
        }

        public int GetOrder()
        {
            return Ordre;
        }

        public double GetACommanderValue()
        {
            return resultACommanderForToString;
        }

        public String GetStockValueForDB()
        {
            // Swaps a comma decimal separator for a dot, e.g. "12,5" produced under a
            // comma-decimal culture becomes "12.5", which matches SQL number syntax.
            return HISTORY_ArticleCmd.GetnombreStock().ToString().Replace(',', '.');
        }

        public bool SaveHistory()
        {
            // Passes this article's ID to the history's save; after the first constructor, ID is
            // null.
            return HISTORY_ArticleCmd.FnSaveToDB(ID);

        }

        public void CompleteHistory(ArticleCmd articleCmd, string EmpID, DateTime today, DateTime now, int totalStockMove, bool isJustStockControl, bool ckbValidEmp, string IDMainPos, string deviceID)
        {
            this.HISTORY_ArticleCmd.CompleteHistory(articleCmd, EmpID, today, now, totalStockMove, isJustStockControl, ckbValidEmp, IDMainPos, deviceID);
        }

        /// <summary>
        /// The label shows the upper-cased name at x=150, then a Code 128 barcode (^BC) of
        /// CodeBarre; ^CI28 selects UTF-8 so accented names print. The printer is found by mapping
        /// the device to its POS and taking that POS's small-label printer. Any exception from the
        /// lookup or the send returns false.
        /// </summary>
        public bool PrintBarCode(String DeviceID)
        {

            string ZPLString = "^XA\r\n" +
                                    "                                    ^CI28\r\n" +
                                    "                                    ^FWN\r\n" +
                                    "                                    ^FX Top section :  name\r\n" +
                                    "                                    ^CF0,40\r\n" +
                                    "                                    ^FO150,20^FD" + this.libelle.ToUpper() + "^FS\r\n" +
                                    "                                    ^FO150,70^FD        ^FS\r\n" +
                                    " \r\n" +
                                    "                                    ^FX Third section with barcode.\r\n" +
                                    "                                    ^BY3,2,150\r\n" +
                                    "                                    ^FO150,110^BC^FD" + CodeBarre + "^FS\r\n" +

                                    "\r\n" +
                                    "                            \r\n" +
                                    "\r\n" +
                            "                                    ^XZ\r\n" +
                                    "                                    ";
            try
            {
                SendZPLToPrinter.SendZPLtoPrinter(ZPLString, DeviceMappingManager.getPrinterHostNamePerPOSAndType(DeviceMappingManager.getPOSIDForDevice(DeviceID), SolConst._SMALL_ETIQ));

            }
            catch (Exception e)
            {
                return false;
            }

            return true;
        }
    }
}
