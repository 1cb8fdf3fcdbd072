/*
 * Holds the data of one produced article and turns it into ZPL label scripts for a network label
 * printer. Each print method builds one ZPL string from the fields, today's date and today plus
 * DLC days, and splits long free-text fields into several lines at spaces. It then finds the
 * printer through the device's POS and returns false if the lookup or the send throws.
 * PrintBarCode prints the name and a Code 128 barcode; the other three print a full product label
 * with ingredients, POS details and dates. ToPrintBigEtiq rewrites the ingredients field and
 * ToPrintSmallEtiq the price field, so later calls on the same instance see those values.
 */
using System;

using Common.Resources.Common;

namespace Common.Resources.Objects {
    /// <summary>
    /// Fields are set once by the constructor; only the print methods change the ingredients or
    /// price text afterwards.
    /// </summary>
    public class Article_Prod {

        string ID;
        string Nom;
        string DBIDPos;
        string CodeBarre;
        /// <summary>
        /// Shelf life in days: the print methods add it to the current date for the use-by line,
        /// and PrintBarCode prints the raw number after "DLC ".
        /// </summary>
        int DLC;
        string poids;
        /// <summary>
        /// Space-separated text; the label methods count and split words on single spaces, so
        /// consecutive spaces produce empty words that still take a slot in a line.
        /// </summary>
        string ingredients;
        string valNut;
        string allergenes;
        string notice;
        /// <summary>
        /// Printed exactly as stored, except that ToPrintSmallEtiq appends a euro sign when none is
        /// present.
        /// </summary>
        string prix;


        /// <summary>
        /// Stores the arguments as given with no checks; the print methods dereference Nom,
        /// CodeBarre, ingredients, notice, valNut, allergenes, poids and prix, so null values there
        /// make those methods throw.
        /// </summary>
        public Article_Prod(string ID, string Nom, string CodeBarre, int DLC, string DBIDPos, string poids, string prix, string ingredients, string valNut, string allergenes, string notice)
        {
            this.ID = ID;
            this.Nom = Nom;
            this.CodeBarre = CodeBarre;
            this.DLC = DLC;
            this.DBIDPos = DBIDPos;
            this.poids = poids;
            this.ingredients = ingredients;
            this.valNut = valNut;
            this.allergenes = allergenes;
            this.notice = notice;
            this.prix = prix;
        }

        /// <summary>
        /// Lets list and combo controls show the article by its name.
        /// </summary>
        public override string ToString() { return this.Nom; }

        public int GetDLC() { return this.DLC; }

        public string GetID() { return this.ID; }


        /// <summary>
        /// Prints a barcode label: the name on one or two lines, the barcode between two horizontal
        /// rules, and the DLC day count below. Returns false if the printer lookup or the send
        /// throws, true otherwise.
        /// </summary>
        public Boolean PrintBarCode(String DeviceID) { 


            // Offsets added to the horizontal and vertical origins of the fields; with both at
            // zero the fixed coordinates below are used as written.
            int ecartH = 0;
            int ecartV = 0;

            int x = 200 - 4 * Nom.Length + ecartH;

            if (x <= 0)
                x = 20;

            x = 150;

            // By default the whole name goes on the first line and the second line stays empty.
            string dn = Nom;
            string dn2 = "";
            // Names longer than 10 characters are split into two lines at word boundaries.
            if (Nom.Length > 10)
            {
                dn = "";
                dn2 = "";
                var lenghN = Nom;
                // Counts the spaces in the name, which equals the number of words minus one.
                var count = (lenghN.Length - lenghN.Replace(" ", "").Length) / " ".Length;

                // Words 0..count/2 go to the first line and the rest to the second, each followed
                // by a space. Example: "Tarte aux pommes vertes" has 3 spaces, so count/2 = 1; the
                // first line becomes "Tarte aux " and the second "pommes vertes ".
                for (int i = 0; i <= count; i++)
                {
                    if (i <= count / 2)
                        dn += Nom.Split(' ')[i] + " ";
                    else
                        dn2 += Nom.Split(' ')[i] + " ";
                }

            }

            // Barcode and rules start at x 150; the DLC text sits 150 dots further right, at x
            // 300.
            int X1 = 150 + ecartH;


            int x2 = 150 + ecartH;
            int x3 = 150 + ecartH + 150;

            // ^CI28 selects UTF-8 so accented text prints. ^FO sets each field's origin, ^FD...^FS
            // holds its data, and ^GB500,1,3 draws a 500-dot horizontal rule. ^BY3,2,100 sets the
            // barcode module width and height, and ^BC encodes CodeBarre as Code 128. The DLC
            // field holds the day count, not a date.
            string cpl = @"^XA
                                    ^CI28
                                    ^FWN

                                    ^FX Top section : Article name
                                    ^CF0,40
                                    ^FO" + x + "," + (20 + ecartV) + @"^FD" + dn + @"^FS

                                    ^FX Top section : Article name
                                    ^CF0,40
                                    ^FO" + x + "," + (70 + ecartV) + @"^FD" + dn2 + @"^FS

                                    ^FX Horizontal line
                                    ^FO" + x2 + "," + (120 + ecartV) + @"^GB500,1,3^FS

                                  
                                    ^FX Third section with barcode.
                                    ^BY3,2,100
                                    ^FO" + X1 + "," + (140 + ecartV) + @"^BC^FD" + CodeBarre + @"^FS


                                    ^FX Horizontal line
                                    ^FO" + x2 + "," + (280 + ecartV) + @"^GB500,1,3^FS

                                    ^FX Second section details.
                                    ^CFA,40
                                    ^FO" + x3 + "," + (290 + ecartV) + @"^FDDLC " + DLC + @"^FS

                                    ^XZ
                                    ";


            try

            {

                // Resolves the printer from the device: device ID to POS ID, then the host
                // registered for that POS under the big-label type. An exception from the lookup
                // or the send is caught and reported as false.
                SendZPLToPrinter.SendZPLtoPrinter(cpl, DeviceMappingManager.getPrinterHostNamePerPOSAndType(DeviceMappingManager.getPOSIDForDevice(DeviceID), SolConst._BIG_ETIQ));
            }
            catch (Exception e)

            { return false; }





            // Echoes the ZPL to the console only after a send that did not throw.
            System.Console.WriteLine(cpl);


            return true; }


        /// <summary>
        /// Builds the full product label: price and name at the top, ingredients wrapped over seven
        /// lines, the conservation notice, the POS name, address and VAT at the bottom, an optional
        /// agreement block, and rotated dates on the right. Returns false if lookup or sending
        /// throws.
        /// </summary>
        public Boolean ToPrintBigEtiq(POS pos, String dateProdLot, String DeviceID)
        { 

            string l1 = "PRODUIT:";
            // The production line shows "PRODUIT:" plus today's date unless a non-empty lot is
            // given, in which case it shows "LOT: " plus that lot.
            string d1 = l1 + DateTime.Now.ToString("dd/MM/yy");
            if (dateProdLot != null && dateProdLot!="")
                d1 = "LOT: " + dateProdLot;

            // Use-by date is the current date plus DLC days, printed as dd/MM/yy. A DLC of 0 gives
            // today.
            string d2 = DateTime.Now.AddDays(this.DLC).ToString("dd/MM/yy");
            string l2 = "A CONSOMMER JUSQU AU";

          

            string n1 = "";


            string ingr1 = "";
            string ingr2 = "";
            string i1 = "";
            string i2 = "";
            string i3 = "";
            string i4 = "";
            string i5 = "";

            // Puts a space after every comma, then turns the doubled space this creates after
            // commas that already had one back into a single space. The result is written back to
            // the field and does not change on later calls: "a,b" becomes "a, b", and "a, b" stays
            // "a, b".
            ingredients=ingredients.Replace(",",", ").Replace(",  ", ", ");
            // Turns every space into '#' and adds a trailing '#', so each word ends with exactly
            // one '#' and the number of '#' equals the number of words.
            string len = ingredients.Replace(" ", "#")+"#";
            string count = "#";
            char c = '#';
            // Word count from the length difference after removing the separators. Example:
            // "farine, sucre" gives "farine,#sucre#", so the count is 2.
            int countCaracters = (len.Length - len.Replace(count, "").Length) / count.Length;
            // Line boundaries are multiples of a seventh of the word count, rounded down. With 15
            // words the boundaries are 2, 4, 6, 8, 10 and 12, so the first six lines get 2 words
            // each and the last gets 3. With fewer than 7 words every boundary is 0 and all words
            // land on the last line.
            int countCaractersPerFour = countCaracters / 7;
            int countCaractersPerFour2 = (countCaracters / 7) * 2;
            int countCaractersPerFour3 = (countCaracters / 7) * 3;
            int countCaractersPerFour4 = (countCaracters / 7) * 4;
            int countCaractersPerFour5 = (countCaracters / 7) * 5;
            int countCaractersPerFour6 = (countCaracters / 7) * 6;

            string l3 = "INGREDIENTS:";

            // Each loop copies the words in its index range back with '#' separators. The split
            // array has one extra empty item after the final '#', so indexes below the word count
            // stay in range.
            for (int i = 0; i < countCaractersPerFour; i++)
                if ((len.Split(c)[i]) != null)
                    ingr1 += (len.Split(c)[i]) + count;

            // Drops the trailing separator and turns the remaining separators back into spaces.
            ingr1 = ingr1.TrimEnd(c).Replace(count, " ");

            for (int i = countCaractersPerFour; i < countCaractersPerFour2; i++)
                if ((len.Split(c)[i]) != null)
                    ingr2 += (len.Split(c)[i]) + count;

            ingr2 = ingr2.TrimEnd(c).Replace(count, " ");

            for (int i = countCaractersPerFour2; i < countCaractersPerFour3; i++)
                if ((len.Split(c)[i]) != null)
                    i1 += (len.Split(c)[i]) + count;

            i1 = i1.TrimEnd(c).Replace(count, " ");


            for (int i = countCaractersPerFour3; i < countCaractersPerFour4; i++)
                if ((len.Split(c)[i]) != null)
                    i2 += (len.Split(c)[i]) + count;
            
            i2 = i2.TrimEnd(c).Replace(count, " ");

            for (int i = countCaractersPerFour4; i < countCaractersPerFour5; i++)
                if ((len.Split(c)[i]) != null)
                    i3 += (len.Split(c)[i ]) + count;

            i3 = i3.TrimEnd(c).Replace(count, " ");

            for (int i = countCaractersPerFour5; i < countCaractersPerFour6; i++)
                if ((len.Split(c)[i]) != null)
                    i4 += (len.Split(c)[i ]) + count;

            i4 = i4.TrimEnd(c).Replace(count, " ");

            // The last line runs to the full word count, so it also takes the remainder left over
            // by the integer division.
            for (int i = countCaractersPerFour6; i < countCaracters; i++)
                if ((len.Split(c)[i]) != null)
                    i5 += (len.Split(c)[i]) + count;

            i5 = i5.TrimEnd(c).Replace(count, " ");





            len = notice; 
           count = "#";
           c = '#';
            countCaracters = (len.Length - len.Replace(count, "").Length) / count.Length;
            int countCaractersBy2 = countCaracters / 2;

            // The notice is printed whole on a single line after the "CONSERVATION:" prefix.
            string l5 = "CONSERVATION:" + notice;


            len = valNut.Replace(" ", "#") + "#";
            count = "#";
            c = '#';
            countCaracters = (len.Length - len.Replace(count, "").Length) / count.Length;




            len = allergenes.Replace(" ", "#") + "#";
            count = "#";
            c = '#';
            countCaracters = (len.Length - len.Replace(count, "").Length) / count.Length;



            // Horizontal shift of 110 dots applied to the left-side coordinates below.
            int ecartH = 110;
           

            int x0 = 10 + ecartH;
            int x = 20 + ecartH;
            int x1 = 300 + ecartH;
            // The name's x origin moves left 2 dots per character. Example: a 10-character name
            // starts at 180 + 110 - 20 = 270.
            int X3 = 180 + ecartH - (this.Nom.Length * 2);


            // Despite its name, this value is used as the x origin of the bottom POS lines, at
            // 150.
            int y = 40 + ecartH;
            int X5 = 500 + ecartH;
            int y1 = 0;

            string ab = "";
            string img = "";
            // The POS agreement number, trimmed, so a whitespace-only value counts as absent.
            string be = pos.GETNumeroAgreement().Trim();
            string bei = "";
            string cei = "";
            string img1 = "";





            // Only with an agreement number are the " Be" and " CE" texts and the graphic block
            // added; otherwise those fields print empty.
            if (be != "")
            {
                bei = "  Be";
                cei = "  CE";
                // Inline ^GFA bitmap field placed at x 120, y 345; its data is sent unchanged.
                img1 = "^FO" + x0 + "," + (345) + @"^GFA,1098,1098,18,,::::S03MF,Q03QF,P0KF8I07JFC,O0IFCO0IFE,N03FFCQ07FF8,M03FF8S03FF,L01FFV03FE,L07F8W03F8,K01FEY0FE,K07Fg01F8,J01FCgG07E,J03FgH01F8,J0F8gI07C,I01FgJ03E,I03EgJ01F8,I0F8gK07C,I0FgL03E,001EgL01F,003CgM0F,007CgM078,0078gM038,00FgN03C,:00EgN01E,01EgN01E,00EgN01E,:01EgN01E,00FgN03E,00FgN03C,007gN03C,0078gM078,003CgM078,003EgL01F,001EgL01E,I0F8gK03C,I07CgK0F8,I03EgJ01F,I01F8gI03E,J07CgH01F8,J03FgH03F,J01FCgG0FE,K03F8Y07F8,L0FEX01FE,L03FEW0FF8,M0FFCU0FFC,M01FFES0FFE,N03FFCQ0IF,O03IFCM0JF8,P01RFE,R07OFC,U07IFC,,:::^FS";
            }


            // Field layout of the full label. The price is printed twice, 2 dots apart, which
            // renders it heavier. The seven ingredient lines sit 20 dots apart from y 120 to 240.
            // ^FWB rotates the date fields on the right edge, ^FWN restores normal orientation,
            // and PadLeft(10) right-aligns short production texts within 10 characters.
            string cbStr =  @"^XA
                                    ^CI28
                                    ^FWN
                                    ^CF0,20
                                    ^FO" + X3 + "," + (40 + y1) + @"^FD^FS
                                    " + img1 + ab + img + @"
                                    ^FX Top right : prix
                                    ^CF0,50
                                    ^FO" + X5 + "," + (30 + y1) + @"^FD" + prix + "^FS" + @"
                                    ^FO" + (X5 + 2) + "," + (30 + y1) + @"^FD" + prix + "^FS" + @"

                                    ^FX Top section : Article name
                                    ^CF0,50
                                    ^FO" + X3 + "," + (60 + y1) + @"^FD" + this.Nom + @"^FS
                                    
                                    ^CF0,19
                                    ^FO" + (X3 + 75) + "," + (110 + y1) + @"^FD" + n1 + @"^FS


               
                                    ^FX left info.
                                    ^CF0,18

                                    ^FO" + x + "," + (100 + y1) + @"^FD" + l3 + @"^FS
                                    ^FO" + x + "," + (120 + y1) + @"^FD" + ingr1 + @"^FS
                                    ^FO" + x + "," + (140 + y1) + @"^FD" + ingr2 + @"^FS
                                    ^FO" + x + "," + (160 + y1) + @"^FD" + i1 + @"^FS
                                    ^FO" + x + "," + (180 + y1) + @"^FD" + i2 + @"^FS
                                    ^FO" + x + "," + (200 + y1) + @"^FD" + i3 + @"^FS
                                    ^FO" + x + "," + (220 + y1) + @"^FD" + i4 + @"^FS
                                    ^FO" + x + "," + (240 + y1) + @"^FD" + i5 + @"^FS
                                   

                                     ^FO" + x + "," + (260 + y1) + @"^FD" + l5 + @"^FS
                                    

                                    ^FX botton info.
                                    ^CFA,14
                                    ^FO" + y + "," + (290 + y1) + @"^FD" + pos.ToString() + @"^FS
                                    ^FO" + y + "," + (310 + y1) + @"^FD" + pos.GetAddress() + @"^FS
                                    ^FO" + y + "," + (330 + y1) + @"^FD" + pos.GetTVA() + "^FS" + @"
                                    ^FO" + y + "," + (370 + y1) + @"^FD" + be + @"^FS

                                   
                                    ^FO" + y + "," + (355 + y1) + @"^FD" + bei + @"^FS
                                    ^FO" + y + "," + (385 + y1) + @"^FD" + cei + @"^FS

                                     ^CFA,16
                                     ^FO" + x1 + "," + (370 + y1) + @"^FD" + poids + @"^FS


                                    ^FX right info.
                                    ^FWB
                                    ^CFA,30
                                   
                                   
                                     ^FO" + 690 + "," + 200 + "^FD" + d2 + @"^FS

                            

                                    ^CF0,16
                                    ^FO" + 650 + "," + 250  + "^FD" + d1.PadLeft(10) + @"^FS
                                    ^FO" + 670 + "," + 200   + "^FD" + l2 + @"^FS


                                    ^FWN


                                 

                                    ^XZ
                                    ";

            // Same printer lookup and error handling as the barcode label; any exception becomes
            // false.
            try

            {

                SendZPLToPrinter.SendZPLtoPrinter(cbStr, DeviceMappingManager.getPrinterHostNamePerPOSAndType(DeviceMappingManager.getPOSIDForDevice(DeviceID), SolConst._BIG_ETIQ));
            }
            catch (Exception e)

            { return false; }

            return true;

        }

        /// <summary>
        /// Variant of the full product label that wraps ingredients, notice and allergens over two
        /// lines each and adds fixed packaging and product texts. It shows the POS address, VAT and
        /// email at the bottom and the weight with the dates on the right. Returns false if lookup
        /// or sending throws.
        /// </summary>
        public Boolean ToPrintBigEtiqArchive20220207(POS pos, String dateProdLot, String DeviceID)
        {

            string l1 = "PRODUIT:";
            string d1 = l1 + DateTime.Now.ToString("dd/MM/yy");
            if (dateProdLot != null && dateProdLot != "")
                d1 = "LOT: " + dateProdLot;

            string d2 = DateTime.Now.AddDays(this.DLC).ToString("dd/MM/yy");
            string l2 = "Emballé sous atmosphère protectrice";
            string l3 = "A CONSOMMER JUSQU AU";
            string l6 = "Produit artisanal, sans colorant ni conservateur";

            // Same word-separator encoding as in ToPrintBigEtiq, but the ingredients field is used
            // without comma normalization and is not written back.
            string len = ingredients.Replace(" ", "#") + "#";
            string count = "#";
            char c = '#';

            int countCaracters = (len.Length - len.Replace(count, "").Length) / count.Length;
            // Half the word count, rounded down; the first line gets that many words and the
            // second the rest. Example: "farine sucre beurre" gives 3 words, so
            // "INGREDIENTS:farine" on the first line and "sucre beurre" on the second.
            int countCaractersPerTwo = countCaracters / 2;
            string l4 = "INGREDIENTS:";

            // Words are appended directly after the "INGREDIENTS:" prefix, with no space after the
            // colon.
            for (int i = 0; i < countCaractersPerTwo; i++)
                if ((len.Split(c)[i]) != null)
                    l4 += (len.Split(c)[i]) + count;

            // With empty ingredients the count is 1 for the single empty word, so the first line
            // stays "INGREDIENTS:" and the second ends up empty after trimming.
            l4 = l4.TrimEnd(c).Replace(count, " ");

            string ingr2 = "";

            for (int i = countCaractersPerTwo; i < countCaracters; i++)
                if ((len.Split(c)[i]) != null)
                    ingr2 += (len.Split(c)[i]) + count;

            ingr2 = ingr2.TrimEnd(c).Replace(count, " ");


            // The notice is split the same way, the first half after "NOTICE:" and the rest on the
            // second line.
            len = notice.Replace(" ", "#") + "#";
            count = "#";
            c = '#';
            countCaracters = (len.Length - len.Replace(count, "").Length) / count.Length;
            int countCaractersPerTwo2 = countCaracters / 2;

            string l7 = "NOTICE:";

            string loulou = "";

            for (int i = 0; i < countCaractersPerTwo2; i++)
                if ((len.Split(c)[i]) != null)
                    l7 += (len.Split(c)[i]) + count;

            l7 = l7.TrimEnd(c).Replace(count, " ");

            for (int i = countCaractersPerTwo2; i < countCaracters; i++)
                if ((len.Split(c)[i]) != null)
                    loulou += (len.Split(c)[i ]) + count;

            loulou = loulou.TrimEnd(c).Replace(count, " ");




            len = valNut.Replace(" ", "#") + "#";
            count = "#";
            c = '#';
            countCaracters = (len.Length - len.Replace(count, "").Length) / count.Length;
            countCaractersPerTwo2 = countCaracters / 2;

            string l9 = "VALEUR NUTRITIVE:";


            string naya = "";


            // The allergen text is split in two the same way; the first half follows the
            // "ALLERGÈNES:" prefix.
            len = allergenes.Replace(" ", "#") + "#";
            count = "#";
            c = '#';
            countCaracters = (len.Length - len.Replace(count, "").Length) / count.Length;
            countCaractersPerTwo = countCaracters / 2;
            string l8 = "ALLERGÈNES:";

            string allerg = "";

            for (int i = 0; i < countCaractersPerTwo; i++)
                if ((len.Split(c)[i]) != null)
                    l8 += (len.Split(c)[i ]) + count;

            l8 = l8.TrimEnd(c).Replace(count, " ");

            for (int i = countCaractersPerTwo; i < countCaracters; i++)
                if ((len.Split(c)[i]) != null)
                    allerg += (len.Split(c)[i]) + count;

            allerg = allerg.TrimEnd(c).Replace(count, " ");



            // Horizontal shift of 110 dots; the name again moves left 2 dots per character of Nom.
            int ecartH = 110;

            int x = 20 + ecartH;
            int x1 = 500 + ecartH;
            int X3 = 180 + ecartH - (this.Nom.Length * 2);
            int x2 = 100 + ecartH;


            int y2 = 0;

            string ab = "";
            string img = "";
            string img1 = "";
            string cei1 = "EVVITRA sprl";




            // Fixed texts go at the top and bottom, the two-line sections sit 20 to 30 dots apart
            // from y 140 to 340, and the padded weight and dates are rotated on the right edge.
            // ^CI28 keeps accented prefixes such as "ALLERGÈNES:" encoded as UTF-8.
            string ql = @"^XA
                                    ^CI28
                                    ^FWN
                                    ^CF0,20
                                    ^FO" + X3 + "," + (40 + y2) + @"^FD" + cei1 + @"^FS
                                    " + img1 + ab + img + @"
                                    ^FX Top right : prix
                                    ^CF0,50
                                    ^FO" + x1 + "," + (30 + y2) + @"^FD" + prix + "^FS" + @"
                                    ^FO" + (x1 + 2) + "," + (30 + y2) + @"^FD" + prix + "^FS" + @"

                                    ^FX Top section : Article name
                                    ^CF0,50
                                    ^FO" + X3 + "," + (70 + y2) + @"^FD" + this.Nom + @"^FS
                                    
                                    ^CF0,19
                                    ^FO" + (X3 + 75) + "," + (110 + y2) + @"^FD" + l6 + @"^FS


               
                                    ^FX left info.
                                    ^CF0,18
                                    ^FO" + x + "," + (140 + y2) + @"^FD" + l4 + @"^FS
                                    ^FO" + x + "," + (160 + y2) + @"^FD" + ingr2 + @"^FS
                                    ^FO" + x + "," + (190 + y2) + @"^FD" + l9 + @"^FS
                                    ^FO" + x + "," + (210 + y2) + @"^FD" + naya + @"^FS

                                    ^FO" + x + "," + (240 + y2) + @"^FD" + l8 + @"^FS
                                    ^FO" + x + "," + (260 + y2) + @"^FD" + allerg + @"^FS
                                    ^FO" + x + "," + (290 + y2) + @"^FD" + l7 + @"^FS
                                    ^FO" + x + "," + (310 + y2) + @"^FD" + loulou + @"^FS
                                     ^FO" + x + "," + (340 + y2) + @"^FD" + l2 + @"^FS
                                 



                                    ^FX botton info.
                                    ^CFA,14
                                    ^FO" + x2 + "," + (370 + y2) + @"^FD" + pos.GetAddress() + @"^FS
                                    ^FO" + x2 + "," + (390 + y2) + @"^FD" + pos.GetTVA() + " " + pos.GetEmail() + @"^FS


                                    ^FX right info.
                                    ^FWB
                                    ^CFA,30
                                     ^FO" + 620 + "," + 170 + "^FD" + poids.PadLeft(10) + @"^FS
                                     ^FO" + 690 + "," + 150 + "^FD" + d2 + @"^FS

                                    ^CF0,16
                                    ^FO" + 650 + "," + 250 + "^FD" + d1.PadLeft(10) + @"^FS
                                    ^FO" + 670 + "," + 150 + "^FD" + l3 + @"^FS


                                    ^FWN


                                 

                                    ^XZ
                                    ";

            // Sends to the printer registered for the device's POS under the big-label type;
            // exceptions become false.
            try

            {

                SendZPLToPrinter.SendZPLtoPrinter(ql, DeviceMappingManager.getPrinterHostNamePerPOSAndType(DeviceMappingManager.getPOSIDForDevice(DeviceID), SolConst._BIG_ETIQ));
            }
            catch (Exception e)

            { return false; }


            return true;
        }


        /// <summary>
        /// Compact product label with three inline graphics, two-line ingredient, nutrition and
        /// allergen sections, the notice, and a single bottom line with address, VAT and email.
        /// Weight, use-by date and production text are rotated on the right. Returns false if
        /// lookup or sending throws.
        /// </summary>
        public Boolean ToPrintSmallEtiq(POS pos, String dateProdLot, String DeviceID)
        { 
           
            string l1 = "PRODUIT:";
            string d1 = l1 + DateTime.Now.ToString("dd/MM/yy");
            if (dateProdLot != null && dateProdLot != "")
                d1 = "LOT: " + dateProdLot;

            // Use-by date is today plus DLC days; on this label it is printed with a "DLC:"
            // prefix.
            string d2 = DateTime.Now.AddDays(this.DLC).ToString("dd/MM/yy");
            string l2 = "Emballé sous atmosphère protectrice ";
            string l6 = "Produit artisanal, sans colorant ni conservateur";

            // Ingredients are split into two lines by word count, as in the other two-line label;
            // the field itself is not modified.
            string len = ingredients.Replace(" ", "#") + "#";
            string count = "#";
            char c = '#';

            int countCaracters = (len.Length - len.Replace(count, "").Length) / count.Length;
            int countCaractersPerTwo = countCaracters / 2;
            string l4 = "INGREDIENTS:";


            for (int i = 0; i < countCaractersPerTwo; i++)
                if ((len.Split(c)[i]) != null)
                    l4 += (len.Split(c)[i]) + count;

            l4 = l4.TrimEnd(c).Replace(count, " ");

            string ingr2 = "";

            for (int i = countCaractersPerTwo; i < countCaracters; i++)
                if ((len.Split(c)[i]) != null)
                    ingr2 += (len.Split(c)[i]) + count;

            ingr2 = ingr2.TrimEnd(c).Replace(count, " ");



            // The notice is printed whole on one line after "NOTICE:".
            string l5 = "NOTICE:"+notice;
            
            // Nutrition values are split in two by word count: the first half follows "VALEUR
            // NUTRITIVE:" and the rest goes on the next line.
            len = valNut.Replace(" ", "#") + "#";
            count = "#";
            c = '#';

            countCaracters = (len.Length - len.Replace(count, "").Length) / count.Length;
            countCaractersPerTwo = countCaracters / 2;
            string l8 = "VALEUR NUTRITIVE:";


            string vnt2 = "";

            for (int i = 0; i < countCaractersPerTwo; i++)
                if ((len.Split(c)[i]) != null)
                    l8 += (len.Split(c)[i]) + count;

            l8 = l8.TrimEnd(c).Replace(count, " ");

            for (int i = countCaractersPerTwo; i < countCaracters; i++)
                if ((len.Split(c)[i]) != null)
                    vnt2 += (len.Split(c)[i]) + count;

            vnt2 = vnt2.TrimEnd(c).Replace(count, " ");


            // Allergens are split the same way, the first half after "ALLERGÈNES:".
            len = allergenes.Replace(" ", "#") + "#";
            count = "#";
            c = '#';

            countCaracters = (len.Length - len.Replace(count, "").Length) / count.Length;
            countCaractersPerTwo = countCaracters / 2;
            string l7 = "ALLERGÈNES:";



            string all2 = "";

            for (int i = 0; i < countCaractersPerTwo; i++)
                if ((len.Split(c)[i] ) != null)
                    l7 += (len.Split(c)[i]) + count;

            l7 = l7.TrimEnd(c).Replace(count, " ");

            for (int i = countCaractersPerTwo; i < countCaracters; i++)
                if ((len.Split(c)[i]) != null)
                    all2 += (len.Split(c)[i ]) + count;

            all2 = all2.TrimEnd(c).Replace(count, " ");


            // Appends a euro sign when the price lacks one and writes it back to the field. The
            // Contains check keeps repeated calls from adding a second sign.
            if (prix.Contains("€") == false)
                prix += "€";

            int ecartH = 0;

            int x = 20 + ecartH;
            int x1 = 650 + ecartH;
            int x2 = 260 + ecartH;
            // Name origin: 210 dots minus 2 per character. A 10-character name starts at x 190.
            int x3 = 210 + ecartH - (this.Nom.Length * 2);
            int x4 = 360 + ecartH;

            int x5 = 500 + ecartH;
            int y1 = 0;

            // Three inline ^GFA bitmap fields placed at x 20, x 260 and x 500 near the top; their
            // data is sent unchanged.
            string ab = "^FO" + x + "," + (10 + y1) + @"^GFA,1785,1785,15,,:R03JFE,Q07EJ07E,P03CL03C,O01E003FFC0078,O0700LF00E,N0180NF01C,N0607IFC3IFE06,M0181FFCJ01FF818,M0707FCL03FF06,M0C1FEN07FC3,L0307FP0FE0C,L061FCP03F86,L0C3FJ08I08I0FE1,K010FC00408001CI03F08,K021F80060C201CJ0F86,K043EK0C201BJ07E3,J018FC00C01E3398J01F18,J031F001C01A22F2K0F8C,J023E001C01BA7B62J07C6,J047C001803D3626DJ03E3,J0878I0C0519BE4D6I01F1,I010FJ04190801FEF8I0F88,I021EJ063EK0CC8I07C4,I063CJ076L038J03E2,I0478J0B8R01E3,I08FK04T0F1,0019FO03CO0788,0011EN0JFN078C,0023CM078001EM03C4,00678L01CJ018L01E2,00478L0601FFC06L01E2,00CFL01C1JF818L0F1,008FL030LF0CL071,019EL041LFC3L0788,011C01800187LFE18I080388,033C03C0030NF8C001C03CC,023C07C0063NFC6001C01C4,02380DE00C7NFE3001E01E6,06780D6008PF1801E00E2,04700A6011JFC7JF8801F00F2,04F00A6033JF01JFC401F00F3,0CF00A4023FFCJ03FFE601F0071,08E00DC047FFL0FFE201F8071,08E00F80CIF01FF00IF101F8079,09E007008FFE0IFE01FF101F8039819C002019FF83FC7F007F881F8038811C006011FF07I03C03FC80F803C811C004013FE0CJ0E03FCC0F803C813C004033FE18J0203FC40FC01C813C004023FC1K0101FE40FC01CC338004027FC3M03FE60FC01C433800C067FEN03FE207C01C423800C067FCN01FE207C01C4238008047F8O0FF203C01C4238018047FP07F201E01E423801C04FFP07F201E01E423801C04FFP07F200E01E423803C04FFP07F200E01E423803804FF6O0FF200F01E423803804IFO0FF200F01E4238038047FFEM01FF200F01E4238078047FFCM03FF200F01E4238078047FF803006003FE200701C4338070067FF802004003FE200701C4338070027FFCM07FE600701C4138070027FFEM07FE400781C413C060023IFM0FFC400781CC13CJ033IFM0FFC400303C811CJ011IF8K01FFC8J03C811CJ019IF8I0807FF88J038819EK08IFC0C100IF98J038809EK0CIFE04003IF1K079808EK047IF0200IFE3K079,08E0060067IF8001IFE20040071,04F00F3023IFC003IFC400900F3,047018F811IFE00JF8C00380F2,047811F018JF00JF1800C80E2,02780FI0C7FFE00IFE1I0501E6,023804I063FFE007FFC2003601E4,033C05E0031FFE007FF84005203C4,011C0190018FFC003FF08003203CC,011E01FI0C3F8001FC3I0BC0788,008E01J060EJ0706I0C80798,008F001C0018L01C003I0F1,0047807AI0EL030073800F3,0067804AI038K0CI0CC01E2,0023C028J0EJ07J0AE03C6,0033E0181C001F00FCJ0A803C4,0011EI03BI01FFCI0F0C80788,I08FI0618O098700F18,I0C7800418N0788001F1,I047C00CP098C801E2,I023E00C08M038C6803C6,I011F0044EJ0C0048430078C,I018F802DBJ0C004C6I0F18,J0C7C03B0F001CI062001E3,J063E0D3192018I06I03C2,J031F0B01B3479E302I0F84,J018F8601B64D90F0A001F08,K0C7EI0F64D9E00C003E1,K063FI016DDB2K0FC6,K030FCJ065BEJ01F8C,K0187EK024K07E18,L0C1F8P01FC3,L030FEP07F0C,L0183FCN01FC18,M060FF8M0FF07,M0383FFL0FFC0C,N0C0IF8001IF03,N0381NF80C,O0E03LFC07,O03C01JF801C,P078M0E,Q0F8K0F,R0FF00FF,S03FFC,,^FS",
                ad = "^FO" + x2 + "," + (10 + y1) + @"^GFA,1900,1900,38,,::K0E,K0F0038L01R04,0078030038L078P01EgH03CQ0C,00C4020018L064P01AgH064Q06,00C4060018L0E4P03AN01F8Q064I07C7E1F807,01CCJ03CL0E48O03AN070EQ064I0CEC331C03,01F8J03CL0E5CO03AN0E06Q06C0018783E0C038,0FEK03C038I0EDCO03EM01C03Q0680018781C0E018,01CK06E03J0E8P03CM03803Q0780018701C06008,01CK06603J0F8P038M038S07J08701C06,01CK066038078F080384J03F80E078003I06003904E0076K070180601C2001C0F,01CK0C703F8DCE1C0DCEF800E783B0CE003I0678E78FB81CEK070180606637C6639C,01CK0C703018CE1C18CF9800C3831983007I078CC30F18386K07018060C63IC630C,01CK0C303018CE1C18CF1801C38619C2007I078D830E1C306K07018060C238CC6304,01CJ018303038CE1C38CE1801C38610EI07I070D830E1C3060FFC07018061C638DC63C,01CJ0183830318E1C39CEI018386307C003003701830E1C3060FF807018061CE301CE1F,01CI01JFB03F0E1C3F0EI018387E31E003007701830E1C3061J07018061F8701F843C,1F80187301830380E1C380EI01C3870307003807601830E1C7061J07018061C0701C040E,118018C301C38380E1C380EI01C38E0303003807701830E1C7061I0C7018061C0700C040E,31C0118701C18581E3C7C1EJ0C78B0783001C03701C78E0C78F3I0C6018061E0F00E0E0E,1370318600C1ECE776ECF76J0EDD1DDCEI0E07700EDDE0E9D3EI0C60180337BB007BB9C,1E3FE10600E0703C18383C4J030607078I07FF200306403061CI0EC01801E1E3001E0F,I0F810C00EgN0F7V038,K0198gR0F,L0FgR033,gY027,gY067,gY047,gY046,gY066,gY03C,,:gV0EO07100C,gG07FS06O03380C,gG0318K0108J06O03008,gG0218K0118J06I04K0301,gG0610F0E0E7BC7807C381E6C703E27C83C6E,gG06319193B318C80CC640C7IC667318C67B,gG07CI31I3118818IC0C618CC633088663,gG06C3F207E211F818CF80C618CC623198663,gG0463060606318010D8008610C8663198663,gG0C620606063180309801861088462198642,gG0C631736263188119CC184198CC66198CC6,g01E73E3C3C738F01FCF01CC1FCFE6718F8C7,,:^FS",
                ae = "^FO" + x5 + "," + (50 + y1) + @"^GFA,315,315,15,,L0E002,2J03F007R0400F00182J07F0072Q0403F005,3D1007F0077N0633C07F,36900FJ07N0B7E40F0070C26A00E00207880C00419CE41E01F,26A00E00F77FC3F01E09CEC1C03D8,26E00E01F77FE7F83E0FCB81C070F,3C400FF3E77FCFFC3E040101C0603,00400FF387700E7838K01C0601800400FF387700EF03L01C0C018K0F038770CCE03L01C0C018K0E038770EEC03L01C06018K0E038771CE007M0E0603,K0E03873FCFA0FM0F8703,K0E03873FC7F1FM07F387,K0E03871F83F1EM03F1FE,K0603020E01F0CN0F0F8,,:^FS";






            // Text lines on the left run 20 dots apart from y 135 to 275 in font size 18. The
            // bottom line uses a 12-dot font. The rotated right column puts weight, use-by date
            // and production text at x 730, 780 and 760, all starting at y 90.
            string cbStr = @"^XA
                                    ^CI28
                                    ^FWN
                                    " + ab + ad + ae + @"
                                    ^FX Top right : prix
                                    ^CF0,50
                                    ^FO" + x1 + "," + (30 + y1) + @"^FD" + prix + "^FS" + @"
                                    ^FO" + (x1+2) + "," + (30 + y1) + @"^FD" + prix + "^FS" + @"

                                    ^FX Top section : Article name
                                    ^CF0,50
                                    ^FO" + x3 + "," + (70 + y1) + @"^FD" + this.Nom + @"^FS
                                    
                                    ^CF0,19
                                    ^FO" + (x3 + 75) + "," + (110 + y1) + @"^FD" + l6 + @"^FS


               
                                    ^FX left info.
                                    ^CF0,18
                                    ^FO" + x + "," + (135 + y1) + @"^FD" + l4 + @"^FS
                                    ^FO" + x + "," + (155 + y1) + @"^FD" + ingr2 + @"^FS
                                    ^FO" + x + "," + (175 + y1) + @"^FD" + l8 + @"^FS
                                    ^FO" + x + "," + (195 + y1) + @"^FD" + vnt2 + @"^FS

                                    ^FO" + x + "," + (215 + y1) + @"^FD" + l7 + @"^FS
                                    ^FO" + x + "," + (235 + y1) + @"^FD" + all2 + @"^FS
                                    ^FO" + x + "," + (255 + y1) + @"^FD" + l5 + @"^FS
                                     ^FO" + x + "," + (275 + y1) + @"^FD" + l2 + @"^FS


                                    ^FX botton info.
                                    ^CFA,12
                                    ^FO" + x4 + "," + (290 + y1) + @"^FD" + pos.GetAddress() + @" " + pos.GetTVA() + " " + pos.GetEmail() + @"^FS


                                    ^FX right info.
                                    ^FWB
                                    ^CFA,30
                                     ^FO" + 730 + "," + 90 + "^FD" + poids.PadLeft(10) + @"^FS
                                     ^FO" + 780 + "," + 90 + "^FD" + "DLC:"+ d2 + @"^FS

                                    ^CF0,16
                                    ^FO" + 760 + "," + 90 + "^FD" + d1.PadLeft(10) + @"^FS
                                    ^FWN


                                 

                                    ^XZ
                                    ";

            // Uses the same big-label printer type as the other print methods; any exception
            // during lookup or sending returns false.
            try

            {

                SendZPLToPrinter.SendZPLtoPrinter(cbStr, DeviceMappingManager.getPrinterHostNamePerPOSAndType(DeviceMappingManager.getPOSIDForDevice(DeviceID), SolConst._BIG_ETIQ));
            }
            catch (Exception e)

            { return false; }


            return true;

        }




    }
}
