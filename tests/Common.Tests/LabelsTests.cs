/*
 * Checks label printing, label logs, cleaning and bin lookups, the Star printer and barcode values
 * against the test database and a listener on this machine's port 9100. Before each fact the
 * constructor reloads the device and printer mappings and drains labels left by earlier facts.
 * Printed labels are then read back one at a time and searched for the ZPL fields they must hold.
 */
using System;
using Android.Content;
using Common.Resources.Common;
using Common.Resources.Managers;
using Common.Resources.Objects;
using Xunit;

namespace Common.Tests
{
    /// <summary>
    /// Labels and printers, label logs, cleaning tracing, bins, the Star printer and barcode
    /// values. Device tab-1 is at outlet 1, which has a small-label printer; tab-2 at outlet 2,
    /// which has a big one.
    /// </summary>
    public class LabelsTests
    {
        /// <summary>
        /// The big label prints its CE lines only with the seventh argument, "BE 1234", as the
        /// approval fact below shows.
        /// </summary>
        private static readonly POS Outlet = new POS("2", "Rue de la Gare 1, 5000 Namur", "BE0123456789", "SG", "Snack Gare", "info@snack.be", "BE 1234");

        /// <summary>
        /// The price "12,50" is text and is printed as given, with a '€' added on the small label.
        /// </summary>
        private static readonly Article_Prod Tarte = new Article_Prod("8", "Tarte aux pommes", "PROD8", 3, "2", "500 g", "12,50", "farine, eau, sel, levure, sucre, beurre, lait, oeufs", "énergie 250 kcal", "gluten, lait", "au frais");

        public LabelsTests()
        {
            // xUnit builds a new instance per fact, so this runs before each one and every fact
            // starts from the same mappings and an empty printer queue.
            TestDb.Load(new[] { "DeviceMapping", "PrinterMapping" },
                "INSERT INTO DeviceMapping (IDDevice, IDMainPOS, IDEmployee, TypeJournee) VALUES ('tab-1', 1, 7, '0'), ('tab-2', 2, 8, '1')",
                "INSERT INTO PrinterMapping (IDMainPOS, TypePrinter, HostName) VALUES (0, '0', 'localhost'), (1, '0', 'localhost'), (2, '1', 'localhost')");
            LabelPrinter.Start();
        }

        /// <summary>
        /// Checks that the print call sent one label holding each part.
        /// </summary>
        private static string AssertLabel(bool sent, params string[] parts)
        {
            Assert.True(sent);
            // Taking a second time must give null, so a print that sent two labels fails too.
            string label = LabelPrinter.Take();
            Assert.NotNull(label);
            Assert.Null(LabelPrinter.Take());
            foreach (string part in parts)
            {
                Assert.Contains(part, label);
            }
            return label;
        }

        [Fact]
        public void LabelsOnTheOutletsNetworkPrinter()
        {
            ArticleCmd frites = new ArticleCmd("1", "A1", "1", "Frites surgelées", 1, 10, 0, "Snack Gare", 5);
            frites.setCodeBarre("5400001");
            // Article, employee, supplier and recipe names come out upper-cased with accents kept,
            // while the cleaning and bin labels below keep the name's case.
            AssertLabel(frites.PrintBarCode("tab-1"), "^FDFRITES SURGELÉES^FS", "^BC^FD5400001^FS");
            AssertLabel(new Employee("7", "E7", "Marie", "Dupont", "BC7", "1").PrintBarCode("tab-1"), "^FDDUPONT^FS", "^FDMARIE^FS", "^BC^FDBC7^FS");
            AssertLabel(new Fournisseur("3", "Boucherie Léon", "081", "", "m@x.be", "F3").PrintBarCode(SolConst._BIG_ETIQ, "tab-2"), "^FDBOUCHERIE LÉON^FS", "^BC^FDF3^FS");
            AssertLabel(new TracingFournisseurDate("9", "3", new DateTime(2026, 12, 20), "TF9", "Boucherie Léon").PrintBarCode("tab-2"), "^FDBOUCHERIE LÉON^FS", "^FD20/12/2026^FS", "^BC^FDTF9^FS");
            AssertLabel(new Recette("2", "Sauce maison", "RC2", 3).PrintBarCode(SolConst._SMALL_ETIQ, "tab-1"), "^FDSAUCE MAISON^FS", "^BC^FDRC2^FS");
            // The lot's use-by date is today plus the 3 given last, in dd/MM/yyyy; the bin and
            // product labels below use dd/MM/yy.
            AssertLabel(new TracingRecetteLot("5", "2", "261213", "LOT5", "Sauce maison", 3).PrintBarCode(SolConst._SMALL_ETIQ, "tab-1"),
                "^FDSAUCE MAISON^FS", "^FD261213^FS", "^FDDLC:" + DateTime.Today.AddDays(3).ToString("dd/MM/yyyy") + "^FS", "^BC^FDLOT5^FS");

            TracingNetAppareils friteuse = new TracingNetAppareils("4", "Friteuse", "APP4", 7, "1");
            AssertLabel(friteuse.PrintBarCode(SolConst._SMALL_ETIQ, "tab-1"), "^FDFriteuse^FS", "^BC^FDAPP4^FS", "^FDNET/SEM: 7^FS");
            AssertLabel(friteuse.ToPrint(1, "Marie Dupont", "tab-1"), "^FDFriteuse^FS", "^FDMarie Dupont^FS", "^FDNettoyé:");

            Article_bac_crudites carottes = new Article_bac_crudites("6", "Carottes", "BAC6", 2, "1");
            AssertLabel(carottes.PrintBarCode("tab-1"), "^FDCarottes^FS", "^BC^FDBAC6^FS", "^FDDLC 2^FS");
            // The bin's DLC of 2 days puts today + 2 on the label, and QTE shows the count of 3
            // passed in.
            AssertLabel(carottes.ToPrint(3, "Marie Dupont", "tab-1"), "^FDCarottes^FS", "^FDMarie Dupont^FS", "^FDDLC    :" + DateTime.Now.AddDays(2).ToString("dd/MM/yy") + "^FS", "^FDQTE:3^FS");

            string useBy = DateTime.Now.AddDays(3).ToString("dd/MM/yy");
            // The 16-character name is split at a space over two lines, each ending in a space.
            AssertLabel(Tarte.PrintBarCode("tab-2"), "^FDTarte aux ^FS", "^FDpommes ^FS", "^BC^FDPROD8^FS", "^FDDLC 3^FS");
            // Ingredients wrap over several lines: "farine," stands alone and "lait, oeufs" goes
            // together. "^GFA,1098" starts the graphic field that comes with the CE line.
            AssertLabel(Tarte.ToPrintBigEtiq(Outlet, "261213", "tab-2"), "^FDTarte aux pommes^FS", "^FD12,50^FS", "^FDfarine,^FS", "^FDlait, oeufs^FS",
                "^FDCONSERVATION:au frais^FS", "^FDSnack Gare^FS", "^FDRue de la Gare 1, 5000 Namur^FS", "^FDBE0123456789^FS", "^FDBE 1234^FS", "^FD  CE^FS", "^GFA,1098", "^FD" + useBy + "^FS", "^FDLOT: 261213^FS");
            // This layout puts the ingredients after "INGREDIENTS:", the number and e-mail on one
            // line, and the production date after "PRODUIT:"; it prints with an empty lot number.
            AssertLabel(Tarte.ToPrintBigEtiqArchive20220207(Outlet, "", "tab-2"), "^FDTarte aux pommes^FS", "^FDINGREDIENTS:farine, eau, sel, levure,^FS", "^FDsucre, beurre, lait, oeufs^FS",
                "^FDALLERGÈNES:gluten,^FS", "^FDRue de la Gare 1, 5000 Namur^FS", "^FDBE0123456789 info@snack.be^FS", "^FD" + useBy + "^FS", "^FD" + ("PRODUIT:" + DateTime.Now.ToString("dd/MM/yy")) + "^FS");
            AssertLabel(Tarte.ToPrintSmallEtiq(Outlet, "261213", "tab-2"), "^FDTarte aux pommes^FS", "^FD12,50€^FS", "^FDINGREDIENTS:farine, eau, sel, levure,^FS", "^FDsucre, beurre, lait, oeufs^FS",
                "^FDVALEUR NUTRITIVE:énergie^FS", "^FDRue de la Gare 1, 5000 Namur BE0123456789 info@snack.be^FS", "^FDDLC:" + useBy + "^FS");
        }

        [Fact]
        public void TheApprovalLinesNeedAnApprovalNumber()
        {
            POS withoutApproval = new POS("2", "Rue de la Gare 1, 5000 Namur", "BE0123456789", "SG", "Snack Gare", "info@snack.be");
            // A POS built with six arguments and a null lot still prints, but with no CE text and
            // no graphic field.
            string label = AssertLabel(Tarte.ToPrintBigEtiq(withoutApproval, null, "tab-2"), "^FDRue de la Gare 1, 5000 Namur^FS");
            Assert.DoesNotContain("  CE", label);
            Assert.DoesNotContain("^GFA", label);
        }

        [Fact]
        public void ThePrinterIsTheOneOfTheDevicesOutletAndTheLabelsType()
        {
            ArticleCmd frites = new ArticleCmd("1", "A1", "1", "Frites", 1, 10, 0, "Snack Gare", 5);
            // Each print here targets a device whose outlet lacks a printer of the label's type,
            // so each returns false and the queue stays empty.
            Assert.False(frites.PrintBarCode("tab-2"));
            Assert.False(Tarte.PrintBarCode("tab-1"));
            // An unknown device has outlet "" and the printer lookup then gives "" too; the print
            // still reports false instead of throwing.
            Assert.False(frites.PrintBarCode("unknown-tablet"));
            Assert.False(new Recette("2", "Sauce", "RC2", 3).PrintBarCode(SolConst._BIG_ETIQ, "tab-1"));
            Assert.Null(LabelPrinter.Take());
            // Outlet 2's only mapping row supplies the host for the big-label type.
            Assert.Equal("localhost", DeviceMappingManager.getPrinterHostNamePerPOSAndType(DeviceMappingManager.getPOSIDForDevice("tab-2"), SolConst._BIG_ETIQ));
        }

        [Fact]
        public void ALongNameIsSplitOverTwoLinesAtItsSpaces()
        {
            // "Salade de riz froid" breaks into "Salade de " and "riz froid "; a one-word name
            // stays on the first line and leaves the second empty, even at 16 characters.
            AssertLabel(new Article_bac_crudites("6", "Salade de riz froid", "BAC6", 2, "1").PrintBarCode("tab-1"), "^FDSalade de ^FS", "^FDriz froid ^FS");
            AssertLabel(new Article_bac_crudites("6", "Taboulé", "BAC6", 2, "1").ToPrint(1, "Marie", "tab-1"), "^FO150,20^FDTaboulé^FS", "^FO150,85^FD^FS");
            AssertLabel(new Article_Prod("8", "Croquettesmaison", "P8", 3, "2", "", "", "", "", "", "").PrintBarCode("tab-2"), "^FDCroquettesmaison ^FS", "^FO150,70^FD^FS");
        }

        [Fact]
        public void LogsOfPrintedLabels()
        {
            TestDb.Load(new[] { "HISTORY_Etiquettes_article_bac_crudites", "HISTORY_Etiquettes_FournisseurDateBC", "HISTORY_Etiquettes_article_produit_fini" });
            DateTime today = DateTime.Today;
            DateTime time = new DateTime(2026, 1, 1, 9, 15, 30);

            Assert.True(new HISTORY_Etiquettes_article_bac_crudites("6", "7", 2, "1", today.AddDays(2), today, time, "tab-1").FnSaveToDB());
            // The use-by date comes back as a midnight datetime, and only the time of day of the
            // given time is stored.
            Assert.Equal("6|7|2|" + today.AddDays(2).ToString("yyyy-MM-dd") + " 00:00:00|09:15:30;",
                SQLQuery.FnExecSelectQuery("SELECT IDArticleBacCrudite, IDEmployee, NombreEtiquettes, DateLimitDLC, TimeCreation FROM HISTORY_Etiquettes_article_bac_crudites"));

            Assert.True(new HISTORY_Etiquettes_FournisseurDateBC("3", "7", 4, "1", today, time, "tab-1", new DateTime(2026, 12, 20)).FnSaveToDB());
            Assert.Equal("3|4|2026-12-20 00:00:00;", SQLQuery.FnExecSelectQuery("SELECT IDFournisseur, NombreEtiquettes, DateSurEtiq FROM HISTORY_Etiquettes_FournisseurDateBC"));

            string[] lots = { "5", "6", "9", "10" };
            for (int count = 1; count <= 4; count++)
            {
                // Each pass adds one more lot, 1 to 4; only three lot columns exist, so the fourth
                // lot of the last pass is not stored.
                HISTORY_Etiquettes_article_produit_fini log = new HISTORY_Etiquettes_article_produit_fini("8", "7", 1, "2", today.AddDays(3), today, time, "tab-2", "", "", "");
                for (int i = 0; i < count; i++)
                {
                    log.AddIDTracingLot(lots[i]);
                }
                Assert.True(log.FnSaveToDB());
            }
            // Null lot arguments behave like "", and the added lot 31 still fills the first
            // column; NULL and empty columns both read back as nothing.
            HISTORY_Etiquettes_article_produit_fini withoutLots = new HISTORY_Etiquettes_article_produit_fini("8", "7", 1, "2", today.AddDays(3), today, time, "tab-2", null, null, null);
            withoutLots.AddIDTracingLot("31");
            Assert.True(withoutLots.FnSaveToDB());
            Assert.Equal("5||;5|6|;5|6|9;5|6|9;31||;", SQLQuery.FnExecSelectQuery("SELECT IDTracingRetteLot, IDTracingRetteLot2, IDTracingRetteLot3 FROM HISTORY_Etiquettes_article_produit_fini ORDER BY ID"));
        }

        [Fact]
        public void CleaningTracing()
        {
            TestDb.Load(new[] { "TracingNetAppareils", "TracingNetHistory" },
                "INSERT INTO TracingNetAppareils (ID, NomAppareil, CodeBarre, FreqNett, IDMainPOS, Active) VALUES (4, 'Friteuse', 'APP4', 7, 1, 1), (5, 'Hotte', 'APP5', 30, 1, 1), (6, 'Friteuse', 'APP4', 7, 2, 1), (7, 'Ancien frigo', 'APP7', 7, 1, 0)");

            // The lookup with an outlet finds only that outlet's devices, so APP5 at outlet 2
            // gives "".
            Assert.Equal("Hotte", TracingNetAppareilsManager.GetNomAppareilTracingNetAppareilsForBarCodeAndPOS("APP5", "1"));
            Assert.Equal("", TracingNetAppareilsManager.GetNomAppareilTracingNetAppareilsForBarCodeAndPOS("APP5", "2"));
            Assert.Equal("Hotte", TracingNetAppareilsManager.GetNomAppareilTracingNetAppareilsForBarCode("APP5"));
            Assert.Equal("", TracingNetAppareilsManager.GetNomAppareilTracingNetAppareilsForBarCode("NONE"));
            // APP4 exists at outlets 1 and 2; asking for outlet 2 gives row 6.
            TracingNetAppareils friteuse = TracingNetAppareilsManager.GetTracingNetAppareilsForBarCodeForPOS("APP4", "2");
            Assert.Equal("6", friteuse.GetID());
            Assert.Equal(7, friteuse.GetFreqNett());
            Assert.Null(TracingNetAppareilsManager.GetTracingNetAppareilsForBarCodeForPOS("APP5", "2"));
            // The list is "ID|name|barcode|frequency;" per device, and inactive device 7 is left
            // out.
            Assert.Equal("4|Friteuse|APP4|7;5|Hotte|APP5|30;", TracingNetAppareilsManager.getListTracingNetAppareilsPerPos("1"));

            TracingNetHistory cleaning = new TracingNetHistory(friteuse.GetID(), "7", "2", new DateTime(2026, 12, 13, 14, 35, 20), "tab-2");
            Assert.True(cleaning.FnSaveToDB());
            // The seconds of 14:35:20 are dropped on save, giving 14:35:00.
            Assert.Equal("6|7|2026-12-13 14:35:00|2|tab-2;", SQLQuery.FnExecSelectQuery("SELECT IDAppareil, IDEmployee, DateCreation, IDMainPOS, IDDevice FROM TracingNetHistory"));
            // ToStringWithDays begins with the date, ToPrint with only the time.
            Assert.StartsWith("13/12/2026 14:35 ", cleaning.ToStringWithDays());
            Assert.StartsWith("14:35 ", cleaning.ToPrint());
        }

        [Fact]
        public void RawVegetableBins()
        {
            TestDb.Load(new[] { "Article_bac_crudites" },
                "INSERT INTO Article_bac_crudites (ID, Libelle, CodeBarre, DLC, IDMainPos, Active) VALUES (6, 'Carottes', 'BAC6', 2, 1, 1), (7, 'Céleri', 'BAC7', 3, 1, 1), (8, 'Carottes', 'BAC6', 2, 2, 1), (9, 'Ancien', 'BAC9', 1, 1, 0)");

            Assert.Equal("Céleri", Article_bac_cruditesManager.GetLibelleArticle_Bac_CruditesForBarCodeAndPOS("BAC7", "1"));
            Assert.Equal("", Article_bac_cruditesManager.GetLibelleArticle_Bac_CruditesForBarCodeAndPOS("BAC7", "2"));
            Assert.Equal("Céleri", Article_bac_cruditesManager.GetLibelleArticle_Bac_CruditesForBarCode("BAC7"));
            // BAC6 exists at outlets 1 and 2; outlet 2 gives row 8.
            Article_bac_crudites carottes = Article_bac_cruditesManager.GetArticle_Bac_CruditesForBarCodeForPOS("BAC6", "2");
            Assert.Equal("8", carottes.GetID());
            Assert.Equal(2, carottes.GetDLC());
            Assert.Equal("Carottes", carottes.ToString());
            Assert.Null(Article_bac_cruditesManager.GetArticle_Bac_CruditesForBarCodeForPOS("BAC7", "2"));
            // Inactive bin 9 is left out of outlet 1's list.
            Assert.Equal("6|Carottes|BAC6|2;7|Céleri|BAC7|3;", Article_bac_cruditesManager.getListArticle_bac_cruditesPerPos("1"));
        }

        [Fact]
        public void StarReceiptPrinter()
        {
            Android.Net.Uri.Builder back = new Android.Net.Uri.Builder();
            back.Scheme("snack");
            back.Authority("stock");
            back.Path("/done");
            Android.Net.Uri callback = back.Build();

            Intent intent = SendToPrinterMicroStar.SendTexttoPrinterViaStarPassPrnt("<p>Ticket 12 €</p>", "localhost", callback);
            Assert.Equal("android.intent.action.VIEW", intent.Action);
            // The HTML and the back link are percent-encoded as UTF-8, so '€' becomes %E2%82%AC
            // and spaces become %20.
            Assert.Equal("starpassprnt://v1/print/nopreview?html=%3Cp%3ETicket%2012%20%E2%82%AC%3C%2Fp%3E&back=snack%3A%2F%2Fstock%2Fdone", intent.Data.ToString());
            // An empty HTML text or a missing back link gives no intent.
            Assert.Null(SendToPrinterMicroStar.SendTexttoPrinterViaStarPassPrnt("", "localhost", callback));
            Assert.Null(SendToPrinterMicroStar.SendTexttoPrinterViaStarPassPrnt("<p>x</p>", "localhost", null));

            Assert.True(SendToPrinterMicroStar.CheckPrinterState("localhost"));
            SendToPrinterMicroStar.SendTexttoPrinter("^XA^FDTicket n°12^FS^XZ", "localhost");
            // The raw text reaches the port 9100 listener unchanged, with no ZPL added.
            Assert.Equal("^XA^FDTicket n°12^FS^XZ", LabelPrinter.Take());
        }

        [Fact]
        public void BarcodeValueIsTheTextsCrc32()
        {
            // 3421780262 is the standard CRC-32 check value of "123456789".
            Assert.Equal("3421780262", GenerateBarCode.getBarCodeCRC32("123456789"));
            // The unchecked cast keeps the CRC's 32 bits when it exceeds int.MaxValue, and
            // ~(uint)crc in the method restores the running value, so crc("12345") continued over
            // "6789" equals crc("123456789").
            int firstPart = unchecked((int)uint.Parse(GenerateBarCode.getBarCodeCRC32("12345")));
            Assert.Equal("3421780262", GenerateBarCode.getBarCodeCRC32("6789", firstPart));
            // Empty text gives 0: ~0 is 0xFFFFFFFF, no byte changes it, and the final ~ turns it
            // back to 0.
            Assert.Equal("0", GenerateBarCode.getBarCodeCRC32(""));
        }
    }
}
