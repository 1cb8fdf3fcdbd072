/*
 * Holds a supplier's database ID, name, contact details and barcode, and prints a supplier barcode
 * label. ToString returns only the name. PrintBarCode uses the same ZPL layout as the employee
 * badge, with the upper-cased name on the first line and a blank second line. The caller picks the
 * printer type, which is resolved together with the point of sale mapped to the device. Any
 * exception while resolving or sending makes it return false.
 */
using Common.Resources.Common;
using System;

namespace Common.Resources.Objects
{
    public class Fournisseur
    {
        private string DBID;
        private string name;
        private string tel;
        private string fax;
        private string mail;
        private string barcode;
        public Fournisseur(string DBID, string name, string tel, string fax, string mail, string barcode)
        {
            this.DBID = DBID;
            this.name = name;
            this.tel = tel;
            this.fax = fax;
            this.mail = mail;
            this.barcode = barcode;
        }



        public string getDBID()
        {
            return DBID;
        }

        public override string ToString()
        {
            return name;
        }



        /// <summary>
        /// typePrinter is passed straight to the printer lookup, so the caller decides which label
        /// size or printer serves the POS of DeviceID.
        /// </summary>
        public bool PrintBarCode(string typePrinter, string DeviceID)
        {
            // The second text field holds only spaces so the barcode stays at y=110, as on the
            // employee label; name.ToUpper throws if name is null.
            string ZPLString =
            "^XA\r\n" +

            "                                    ^CI28\r\n" +

            "                                    ^FWN\r\n" +

            "                                    ^FX Top section :  name\r\n" +
            "                                    ^CF0,40\r\n" +
            "                                    ^FO150,20^FD" + this.name.ToUpper() + "^FS\r\n" +
            "                                    ^FO150,70^FD        ^FS\r\n" +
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
                // A failing device-to-POS lookup, printer lookup or send throws into the catch
                // below and yields false.
                SendZPLToPrinter.SendZPLtoPrinter(ZPLString, DeviceMappingManager.getPrinterHostNamePerPOSAndType(DeviceMappingManager.getPOSIDForDevice(DeviceID), typePrinter));
            }
            catch (Exception exe)
            {
                return false;
            }
            return true;
        }
    }
}
