/*
 * Describes a recipe: a name, a barcode and its RecetteArticle ingredient lines. A cursor field
 * lets callers step through the lines one at a time. getFirstRecetteArticle resets the cursor, and
 * getNextRecetteArticle and getPreviousRecetteArticle move it by one, returning null at either end
 * instead of moving. PrintBarCode builds a ZPL label with the name and the barcode, and sends it
 * to the printer mapped to the device's POS for the print type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO.Ports;
using Common.Resources.Common;

namespace Common.Resources.Objects
{
    public class Recette
    {
        /*DB ID */
        String DBID;
        String name;
        int DLC;
        String barcode;
        /// <summary>
        /// The index of the last element returned; it starts at 0, so call getFirstRecetteArticle
        /// before stepping with next or previous.
        /// </summary>
        private int lastElementArticleReturned;
        private List<RecetteArticle> listRecetteArticles = new List<RecetteArticle>();


        public Recette(String DBID, String name, String barcode, int DLC)
        {
            this.DBID = DBID;
            this.name = name;
            this.DLC = DLC;
            this.barcode = barcode;


        }

        public void addArticle(RecetteArticle a)
        {
            listRecetteArticles.Add(a);
        }

        /// <summary>
        /// Returns null for an empty list and leaves the cursor unchanged.
        /// </summary>
        public RecetteArticle getFirstRecetteArticle()
        {

            if (listRecetteArticles.Count == 0)
            {
                return null;
            }
            this.lastElementArticleReturned = 0;
            return listRecetteArticles.ElementAt(0);
        }

        /// <summary>
        /// For example, with 3 lines and the cursor at 1, this returns index 2; the next call
        /// returns null.
        /// </summary>
        public RecetteArticle getNextRecetteArticle()
        {
            if (listRecetteArticles.Count == 0)
            {
                return null;
            }
            // At the end it returns null and leaves the cursor on the last element.
            if (lastElementArticleReturned + 1 >= listRecetteArticles.Count)
            {
                return null;
            }
            lastElementArticleReturned++;

            return listRecetteArticles.ElementAt(lastElementArticleReturned);
        }

        /// <summary>
        /// At index 0 it returns null and the cursor stays at 0.
        /// </summary>
        public RecetteArticle getPreviousRecetteArticle()
        {
            if (listRecetteArticles.Count == 0)
            {
                return null;
            }
            if (lastElementArticleReturned <= 0)
            {
                return null;
            }
            lastElementArticleReturned--;
            return listRecetteArticles.ElementAt(lastElementArticleReturned);
        }

        /// <summary>
        /// Returns the ingredient list itself, not a copy.
        /// </summary>
        public List<RecetteArticle> GetListArticleCmd()
        {
            return this.listRecetteArticles;
        }

        /// <summary>
        /// The cursor is not reset, so call getFirstRecetteArticle after replacing the list.
        /// </summary>
        public void setListArticles(List<RecetteArticle> l)
        {
            this.listRecetteArticles = l;

        }

        /// <summary>
        /// Returns the quantity of the first line with that article ID, comparing the strings by
        /// value; returns 0 when none matches.
        /// </summary>
        public double getQTEArticleForArticleID(String IDArticle)
        {
            foreach (RecetteArticle r in this.GetListArticleCmd())
            {
                if (r.GetIDArticle() == IDArticle)
                {
                    return r.getQTE();
                }
            }
            return 0;
        }

        public String getDBID()
        {
            return this.DBID;
        }

        public override string ToString()
        {
            return this.name;
        }

        /// <summary>
        /// ToUpper runs before the try, so the name must be non-null; only errors while resolving
        /// or sending to the printer become false.
        /// </summary>
        public Boolean PrintBarCode(String typePrint, string DeviceID)
        {
            // In the ZPL, ^XA and ^XZ open and close the label, and ^CI28 selects UTF-8. The
            // upper-cased name is printed at 150,20 in font 0 at height 40. ^BC draws a Code 128
            // barcode 150 dots high at 150,110.
            String Zpl = @"^XA
                                    ^CI28
                                    ^FWN
                                    ^FX Top section :  name
                                    ^CF0,40
                                    ^FO150,20^FD" + this.name.ToUpper() + @"^FS
                                    ^FO150,70^FD        ^FS
 
                                    ^FX Third section with barcode.
                                    ^BY3,2,150
                                    ^FO150,110^BC^FD" + this.barcode + @"^FS

                            

                                    ^XZ
                                    ";
            try
            {
                // Finds the device's POS, then the printer host for that POS and the type, and
                // sends the label there.
                SendZPLToPrinter.SendZPLtoPrinter(Zpl, DeviceMappingManager.getPrinterHostNamePerPOSAndType(DeviceMappingManager.getPOSIDForDevice(DeviceID), typePrint));
            }
            catch (Exception)
            {
                // Any exception from the lookup or the send is swallowed and reported as false.
                return false;
            }

            return true;
        }
    }
}
