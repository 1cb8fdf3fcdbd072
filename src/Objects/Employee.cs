/*
 * Represents one employee by two identifiers, a first and last name, a barcode and a main
 * point-of-sale ID, and prints that employee's badge label. ToString joins first and last name
 * with a space. PrintBarCode builds a Zebra (ZPL) label: the upper-cased last name, then the first
 * name, then a Code 128 barcode. It finds the small-label printer for the point of sale the given
 * device is mapped to and sends the label there. It returns false if any step throws.
 */
using Common.Resources.Common;
using System;

namespace Common.Resources.Objects
{
    public class Employee
    {
        private string DBID;
        private string EZHID;
        private string prenom;
        private string nom;
        private string barcode;
        private string IDMainPos;
        public Employee(string DBID, string EZHID, string p, string n, string barcode, string IDMainPos)
        {
            this.DBID = DBID;
            this.EZHID = EZHID;
            this.prenom = p;
            this.nom = n;
            this.barcode = barcode;
            this.IDMainPos = IDMainPos;
        }

        /// <summary>
        /// Leaves barcode and IDMainPos null, so getMainPos returns null and a printed label has an
        /// empty barcode field, because concatenating null in C# yields an empty string.
        /// </summary>
        public Employee(string DBID, string EZHID, string p, string n)
        {
            this.DBID = DBID;
            this.EZHID = EZHID;
            this.prenom = p;
            this.nom = n;
        }
        public string GetEZHID()
        {
            return EZHID;
        }

        public string getDBID()
        {
            return DBID;
        }

        public override string ToString()
        {
            return prenom + " " + nom;
        }

        public string getMainPos()
        {
            return IDMainPos;
        }

        /// <summary>
        /// The label opens with ^XA and closes with ^XZ. ^CI28 selects UTF-8 so accented names
        /// print, and ^CF0,40 sets font 0 at 40 dots high. The last name goes at x=150,y=20 and the
        /// first name at y=70, and ToUpper throws if either name is null. ^BY3,2,150 sets a module
        /// width of 3, a ratio of 2 and a height of 150 for the ^BC (Code 128) barcode at y=110.
        /// </summary>
        public bool PrintBarCode(string DeviceID)
        {
            string ZPLString =
            "^XA\r\n" +

            "                                    ^CI28\r\n" +

            "                                    ^FWN\r\n" +

            "                                    ^FX Top section :  name\r\n" +
            "                                    ^CF0,40\r\n" +
            "                                    ^FO150,20^FD" + this.nom.ToUpper() + "^FS\r\n" +
            "                                    ^FO150,70^FD" + this.prenom.ToUpper() + "^FS\r\n" +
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
                // Resolves device to POS ID, then POS and small-label type to a printer host name;
                // an exception from the lookup or the send is caught and reported as false.
                SendZPLToPrinter.SendZPLtoPrinter(ZPLString, DeviceMappingManager.getPrinterHostNamePerPOSAndType(DeviceMappingManager.getPOSIDForDevice(DeviceID), SolConst._SMALL_ETIQ));
            }
            catch (Exception exe)
            {
                return false;
            }

            // Echoes the ZPL to the console only after a successful send.
            Console.WriteLine(ZPLString);
            return true;
        }





    }
}
