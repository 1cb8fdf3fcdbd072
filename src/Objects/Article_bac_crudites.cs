/*
 * Represents a prepared item with a name, a barcode and a DLC given in days, and prints two kinds
 * of ZPL label for it on the small-label printer of the device's POS. PrintBarCode prints the
 * name, a barcode and the DLC day count. ToPrint prints the name, the employee, the preparation
 * time, the DLC date computed from today and a quantity. Both split names longer than 10
 * characters over two lines, return false if the printer lookup or the send throws, and echo the
 * ZPL to the console only on success.
 */
using Common.Resources.Common;
using Common.Resources.Objects;
using System;

namespace Common.Resources.Objects
{
    public class Article_bac_crudites
    {
        private String ID;
        private String Nom;
        private String DBIDPos;
        private String CodeBarre;

        private int DLC;
        /// <summary>
        /// DLC is a number of days; ToPrint adds it to the current time to get the expiry date.
        /// </summary>
        public Article_bac_crudites(String ID, String Nom, String CodeBarre, int DLC, String DBIDPos)
        {
            this.ID = ID;
            this.Nom = Nom;
            this.CodeBarre = CodeBarre;
            this.DLC = DLC;
            this.DBIDPos = DBIDPos;
        }

        public override string ToString()
        {
            return this.Nom;
        }

        public int GetDLC()
        {
            return this.DLC;
        }

        public String GetID()
        {
            return ID;
        }

        public bool PrintBarCode( String deviceId)
        {

            // Both offsets are 0, so every coordinate below equals its base value, e.g. the first
            // name line at 150,20 and the barcode at 150,140.
            int yoffsetCmdToDB = 0;
            int whoffSet = 0 ;


            int TitleLineOffsetx = 200 - 4 * Nom.Length + whoffSet;

            if (TitleLineOffsetx <= 0)
            {
                TitleLineOffsetx = 20;
            }

            TitleLineOffsetx = 150;
            String PartOneStr = Nom;
            String PartTwoStr = "";
            // Names over 10 characters are split at spaces. With n spaces there are n+1 words: the
            // first n/2+1 (integer division) go on line one and the rest on line two, each
            // followed by a space. Example: "Carottes rapees fines" has 2 spaces, so words 0 and 1
            // form line one and "fines " forms line two. A long name with no space stays whole on
            // line one.
            if (Nom.Length > 10)
            {
                PartOneStr = "";
                PartTwoStr = "";
                string searchWord = " ";
                // Counts spaces by how many characters disappear when they are removed; dividing
                // by the search word's length turns removed characters into occurrences.
                int strCount = (Nom.Length - Nom.Replace(searchWord, "").Length) / searchWord.Length;
                for (int k = 0; k <= strCount; k++)
                {
                    if (k <= strCount / 2)
                        PartOneStr += Nom.Split(' ')[k] + " ";
                    else
                        PartTwoStr += Nom.Split(' ')[k] + " ";
                }
              
            }
            int barcodeLeftStartOffset = 150 + whoffSet;
            int LineXOffset = 150 + whoffSet;
            int QTEOffsetx = 300 + whoffSet;
            // Layout: two name lines at y 20 and 70, a rule at y 120, a Code 128 barcode at y 140
            // with a 100-dot height (^BY3,2,100), another rule at y 280, and "DLC" with the day
            // count at y 290 in font A.
            string ZPLString = "^XA\r\n" +
                                    "                                    ^CI28\r\n" +
                                    "                                    ^FWN\r\n" +
                                    "\r\n" +
                                    "                                    ^FX Top section : Article name\r\n" +
                                    "                                    ^CF0,40\r\n" +
                                    "                                    ^FO" + TitleLineOffsetx.ToString() + "," + (20 + yoffsetCmdToDB).ToString() + "^FD" + PartOneStr + "^FS\r\n" +

                                    "\r\n" +
                            "                                    ^FX Top section : Article name\r\n" +
                                     "                                    ^CF0,40\r\n" +
                                     "                                    ^FO" + TitleLineOffsetx.ToString() + "," + (70 + yoffsetCmdToDB).ToString() + "^FD" + PartTwoStr + "^FS\r\n" +
                            
                            "\r\n" +
                                    "                                    ^FX Horizontal line\r\n" +
                                    "                                    ^FO" + LineXOffset.ToString() + "," + (120 + yoffsetCmdToDB).ToString() + "^GB500,1,3^FS\r\n" +
                                    "\r\n" +
                                  "                                  \r\n" +
                                    "                                    ^FX Third section with barcode.\r\n" +
                                    "                                    ^BY3,2,100\r\n" +
                                    "                                    ^FO" + barcodeLeftStartOffset.ToString() + "," + (140 + yoffsetCmdToDB).ToString() + "^BC^FD" + CodeBarre + "^FS\r\n" +

                                    "\r\n" +
                                    "\r\n" +
                                     "                                    ^FX Horizontal line\r\n" +
                                     "                                    ^FO" + LineXOffset.ToString() + "," + (280 + yoffsetCmdToDB).ToString() + "^GB500,1,3^FS\r\n" +
                                     "\r\n" +
                                    "                                    ^FX Second section details.\r\n" +
                                    "                                    ^CFA,40\r\n" +
                                    "                                    ^FO" + QTEOffsetx.ToString() + "," + (290 + yoffsetCmdToDB).ToString() + "^FDDLC " + DLC.ToString() + "^FS\r\n"
                                     + "\r\n" +
                                    

                           "                                    ^XZ\r\n" +
                                    "                                    ";
            try
            {
                SendZPLToPrinter.SendZPLtoPrinter(ZPLString, DeviceMappingManager.getPrinterHostNamePerPOSAndType(DeviceMappingManager.getPOSIDForDevice(deviceId), SolConst._SMALL_ETIQ));

            }
            catch (Exception e)
            {
                return false;
            }
            // Reached only when sending did not throw.
            Console.WriteLine(ZPLString);

            return true;
        }

        /// <summary>
        /// QTE and employeeName are printed as given; the preparation stamp uses the current
        /// culture's day name (dddd).
        /// </summary>
        public bool ToPrint(int QTE, String employeeName,String deviceID)
        {
            var DatePrep = DateTime.Now.ToString("dddd dd/MM/yy HH:mm");
            var DateDLC = DateTime.Now;
          
            // The expiry is the current time plus DLC days, printed as dd/MM/yy; for example, DLC
            // 3 printed on a Monday shows Thursday's date.
            DateDLC = DateDLC.AddDays(DLC);
            var DateDLCstr = DateDLC.ToString("dd/MM/yy");

            var NomArticleL1 = Nom;
            var NomArticleL2 = "";
            // Same word split as in PrintBarCode, here feeding the two 80-dot name lines at y 20
            // and y 85.
            if (Nom.Length > 10)
            {
                NomArticleL1 = "";
                NomArticleL2 = "";
                string searchWord = " ";
                int strCount = (Nom.Length - Nom.Replace(searchWord, "").Length) / searchWord.Length;
                for (int k = 0; k <= strCount; k++)
                {
                    if (k <= strCount / 2)
                        NomArticleL1 += Nom.Split(' ')[k]+" ";
                    else
                        NomArticleL2 += Nom.Split(' ')[k] + " ";
                }
            }
            // Text-only label with no barcode: rules at y 150 and y 350 frame the employee, the
            // two dates and the quantity.
            string ZPLString = "^XA\r\n" +
                            "                                    ^CI28\r\n" +
                            "                                    ^FX Top section : Article name\r\n" +
                            "                                    ^CF0,80\r\n" +
                            "                                    ^FO150,20^FD" + NomArticleL1 + "^FS\r\n" +
                            "                                    ^FO150,85^FD" + NomArticleL2 + "^FS\r\n" +
                            "                                    ^FX Horizontal line\r\n" +
                            "                                    ^FO150,150^GB500,1,3^FS\r\n" +
                            "                                    ^FX Second section details.\r\n" +
                            "                                    ^CFA,30\r\n" +
                            "                                    ^FO150,170^FD" + employeeName + "^FS\r\n" +
                            "                                    ^FO150,210^FDPréparé:" +  DatePrep +"^FS\r\n"+
                            "                                    ^FO150,250^FDDLC    :" + DateDLCstr + "^FS\r\n"+
                            "\r\n" +
                            "                                     ^FO150,290^FDQTE:" + QTE.ToString() + "^FS\r\n"+
                            "                                    ^FX Horizontal line\r\n" +
                            "                                    ^FO150,350^GB500,1,3^FS\r\n" +
                            "\r\n" +
                            "\r\n" +
                    "                                    ^XZ\r\n" +
                            "                                    ";
            try
            {
                SendZPLToPrinter.SendZPLtoPrinter(ZPLString, DeviceMappingManager.getPrinterHostNamePerPOSAndType(DeviceMappingManager.getPOSIDForDevice(deviceID), SolConst._SMALL_ETIQ));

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
