/*
 * Represents a supplier delivery lot for tracing: a supplier, a date and a barcode, plus an
 * optional supplier name for display. ToString shows the name and the ISO date. PrintBarCode sends
 * a ZPL label with the upper-cased name, the date as dd/MM/yyyy and a Code 128 barcode. The label
 * goes to the big-label printer of the POS the device maps to. It returns false if the lookup or
 * the send throws.
 */
using Common.Resources.Common;
using System;

namespace Common.Resources.Objects
{
    public class TracingFournisseurDate
    {
        private string DBID;
        private string IDFournisseur;
        private DateTime date;
        private string barcode;
        /// <summary>
        /// Defaults to "" so the four-argument constructor still gives ToString and PrintBarCode a
        /// non-null name until setFournisseurName is called.
        /// </summary>
        private string fournisseurName = "";
        public TracingFournisseurDate(string DBID, string IDFournisseur, DateTime date, string barcode)
        {
            this.DBID = DBID;
            this.IDFournisseur = IDFournisseur;
            this.date = date;
            this.barcode = barcode;
        }

        public TracingFournisseurDate(string DBID, string IDFournisseur, DateTime date, string barcode, string fournisseurName)
        {
            this.DBID = DBID;
            this.IDFournisseur = IDFournisseur;
            this.date = date;
            this.barcode = barcode;
            this.fournisseurName = fournisseurName;
        }



        public string getbarcode()
        {
            return barcode;
        }


        public string getDBID()
        {
            return DBID;
        }

        /// <summary>
        /// With no name set, the result starts with " - " followed by the yyyy-MM-dd date.
        /// </summary>
        public override string ToString()
        {
            return fournisseurName + " - " + date.ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// In .NET custom date formats "/" is the current culture's date separator, so the printed
        /// date follows the machine's culture.
        /// </summary>
        public bool PrintBarCode(string DeviceID)
        {
            string ZPLString =
            "^XA\r\n" +

            "                                    ^CI28\r\n" +

            "                                    ^FWN\r\n" +

            "                                    ^FX Top section :  name\r\n" +
            "                                    ^CF0,40\r\n" +
            "                                    ^FO150,20^FD" + this.fournisseurName.ToUpper() + "^FS\r\n" +
            "                                    ^FO150,70^FD" + date.ToString("dd/MM/yyyy") + "^FS\r\n" +
            " \r\n" +
            "                                    ^FX Third section with barcode.\r\n" +
            "                                    ^BY3,2,150\r\n" +
            "                                    ^FO150,110^BC^FD" + barcode + "^FS\r\n" +
            "\r\n " +
            "                            \r\n" +


            "\r\n" +
            "                                    ^XZ\r\n" +
            "                                    ";

            try
            {
                // Always uses the big-label printer type, unlike the employee badge, which uses
                // the small one.
                SendZPLToPrinter.SendZPLtoPrinter(ZPLString, DeviceMappingManager.getPrinterHostNamePerPOSAndType(DeviceMappingManager.getPOSIDForDevice(DeviceID), SolConst._BIG_ETIQ));
            }
            catch (Exception exe)
            {
                return false;
            }
            return true;
        }

        public void setDate(DateTime dt)
        {
            this.date = dt;
        }

        public DateTime GetDate()
        {
            return this.date;
        }

        public void setFournisseurName(string fournisseurName)
        {
            this.fournisseurName = fournisseurName;
        }

        public string getIDFournisseur()
        {
            return this.IDFournisseur;
        }
    }
}
