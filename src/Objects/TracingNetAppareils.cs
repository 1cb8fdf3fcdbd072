/*
 * Represents a device to be cleaned, with a name, a barcode and a FreqNett count, and prints ZPL
 * labels for it. PrintBarCode prints the name, a barcode and "NET/SEM:" with FreqNett on the
 * caller-chosen label printer of the device's POS, and echoes the ZPL only in debug mode. ToPrint
 * prints the name, the employee and the current time after "Nettoyé:" on the small-label printer.
 * Either method returns false when the printer lookup or the send throws.
 */
using Common.Resources.Common;
using Common.Resources.Objects;
using System;

namespace Common.Resources.Objects
{
    public class TracingNetAppareils
    {
        private String ID;
        private String NomAppareil;
        private String DBIDPos;
        private String CodeBarre;
        /// <summary>
        /// Printed after "NET/SEM:" by PrintBarCode, and added as days to the current time in
        /// ToPrint.
        /// </summary>
        private int FreqNett;

        public TracingNetAppareils(String ID, String NomAppareil, String CodeBarre, int FreqNett, String DBIDPos)
        {
            this.ID = ID;
            this.NomAppareil = NomAppareil;
            this.CodeBarre = CodeBarre;
            this.FreqNett = FreqNett;
            this.DBIDPos = DBIDPos;
        }

        public override string ToString()
        {
            return this.NomAppareil;
        }

        public int GetFreqNett()
        {
            return this.FreqNett;
        }

        public String GetID()
        {
            return ID;
        }

        /// <summary>
        /// etiqType picks which of the POS's printers receives the label, whereas ToPrint always
        /// uses SolConst._SMALL_ETIQ. Layout: the name at 200,20 in font 0 size 80, a rule at y 80,
        /// a Code 128 barcode of CodeBarre at 150,100 with a 150-dot height, a rule at y 320, then
        /// the frequency in font A at 200,330.
        /// </summary>
        public bool PrintBarCode (String etiqType, String DeviceID)
        {
            string ZPLString = "^XA\r\n" +
                                   "                                    ^CI28\r\n" +
                                   "                                    ^FX Top section : Appareil name\r\n" +
                                   "                                    ^CF0,80\r\n" +
                                   "                                    ^FO200,20^FD" + this.NomAppareil + "^FS\r\n" +
                                   "\r\n" +
                                   "                                    ^FX Horizontal line\r\n" +
                                   "                                    ^FO150,80^GB500,1,3^FS\r\n" +
                                   "\r\n" +
                                  "                                  \r\n" +
                                   "                                    ^FX Third section with barcode.\r\n" +
                                   "                                    ^BY3,2,150\r\n" +
                                   "                                    ^FO150,100^BC^FD" + CodeBarre + "^FS\r\n" +

                                   "\r\n" +
                                   "\r\n" +
                                    "                                    ^FX Horizontal line\r\n" +
                                    "                                    ^FO150,320^GB500,1,3^FS\r\n" +
                                    "\r\n" +
                                   "                                    ^FX Second section details.\r\n" +
                                   "                                    ^CFA,40\r\n" +
                                   "                                    ^FO200,330^FDNET/SEM: " + FreqNett.ToString() + "^FS\r\n" +
                                   "\r\n" +
                           "                                    ^XZ\r\n" +
                                   "                                    ";
            try
            {
                SendZPLToPrinter.SendZPLtoPrinter(ZPLString, DeviceMappingManager.getPrinterHostNamePerPOSAndType(DeviceMappingManager.getPOSIDForDevice(DeviceID), etiqType));

            }
            catch (Exception e)
            {
                return false;
            }
            // The console echo happens only after a successful send, and only in debug mode.
            if ( settingMgr.getDebugMode()) {
                        Console.WriteLine(ZPLString);
                    }
            return true;
        }

        /// <summary>
        /// The "Nettoyé:" stamp is the moment of printing, formatted with the current culture's day
        /// name.
        /// </summary>
        public bool ToPrint(int QTE, String employeeName, string DeviceID)
        { var DatePrep = DateTime.Now.ToString("dddd dd/MM/yy HH:mm");
        var DateNettoyage = DateTime.Now;

            DateNettoyage = DateNettoyage.AddDays(FreqNett );  

            var DateNettoyageStr = DateNettoyage.ToString("dd/MM/yy HH:mm");

            // Text-only label: the name, a rule at y 80, the employee at y 120, the cleaning stamp
            // at y 160 and a closing rule at y 300.
            string ZPLString = "^XA\r\n" +
                            "                                    ^CI28\r\n" +
                            "                                    ^FX Top section : Article name\r\n" +
                            "                                    ^CF0,80\r\n" +
                            "                                    ^FO200,20^FD" + this.NomAppareil +"^FS\r\n" +
                            "                                    ^FX Horizontal line\r\n" +
                            "                                    ^FO150,80^GB500,1,3^FS\r\n" +
                             "                                    ^FX Second section details.\r\n" +
                            "                                    ^CFA,30\r\n" +
                            "                                    ^FO150,120^FD" + employeeName + "^FS\r\n" +
                            "                                    ^FO150,160^FDNettoyé:" + DatePrep+ "^FS\r\n" +
                                             " \r\n" +
                            "                                     ^FX Horizontal line\r\n" +
                            "                                    ^FO150,300^GB500,1,3^FS\r\n" +
                            "\r\n" +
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
            Console.WriteLine(ZPLString);
            return true;
        }
    }
}
