/*
 * Checks kitchen objects against the test database and the Android stubs. Facts that use tables
 * first call TestDb.Load with those tables and the rows to insert. They then build objects from
 * fixed values and compare their text forms and the rows they save. The Android fact swaps the
 * console out because the stub dialog writes there.
 */
using System;
using System.IO;
using Android.Content;
using Common.Resources.Common;
using Common.Resources.Objects;
using Xunit;

namespace Common.Tests
{
    /// <summary>
    /// Sauces, recipes and lots, the outlet of an address, Android helpers.
    /// </summary>
    public class KitchenTests
    {
        [Fact]
        public void SaucesToPrepare()
        {
            TestDb.Load(new[] { "SauceLocation", "HISTORY_Sauces", "DeviceMapping" },
                "INSERT INTO SauceLocation (ID, Location) VALUES ('A', 'Frigo du bas')",
                "INSERT INTO DeviceMapping (IDDevice, IDMainPOS, IDEmployee, TypeJournee) VALUES ('tab-2', 2, 8, '1')");
            // Location "A" is a SauceLocation ID, so GetLocation gives that row's text; "Étagère
            // 2" below matches no row and comes back as given.
            Article_Sauce andalouse = new Article_Sauce("3", 1, "Andalouse", 12, 6, "A", "2");
            Assert.Equal("Frigo du bas", andalouse.GetLocation());
            Assert.Equal("Étagère 2", new Article_Sauce("4", "Samouraï", "Étagère 2").GetLocation());

            andalouse.SetStockValue(4);
            // Employee 8 in the saved row comes from tab-2's DeviceMapping row, and 10:30:00 from
            // the time of day of the DateTime given.
            HISTORY_Sauces count = new HISTORY_Sauces(andalouse, "2", DateTime.Today, new DateTime(2026, 1, 1, 10, 30, 0), "tab-2");
            Assert.True(count.FnSaveToDB());
            andalouse.SetStockValue(10);
            // Saving again after the stock changes leaves a single row holding the new stock of
            // 10, as the select below expects.
            Assert.True(count.FnSaveToDB());

            Assert.Equal("3|8|10|2|2|10:30:00;", SQLQuery.FnExecSelectQuery("SELECT IDSauceArticle, IDEmployee, NombreStock, NombreAPreparer, IDMainPos, TimeCreation FROM HISTORY_Sauces"));
            // The 2 to prepare equals 12 less the stock of 10; the name is padded to 25 characters
            // before the counts.
            Assert.Equal("Andalouse".PadRight(25) + " (S:10 | AP:2)", andalouse.ToString());
            Assert.Equal("Andalouse".PadRight(25) + " (S:10 | AP:2) : 2", count.ToString());
            Assert.Equal("Samouraï".PadRight(25) + " (S:0 | AP:0)", new Article_Sauce("4", "Samouraï", "B").ToString());
        }

        [Fact]
        public void PortionsToPrepareFollowTheDayType()
        {
            Article_Sauce andalouse = new Article_Sauce("3", 1, "Andalouse", 12, 6, "A", "2");
            andalouse.SetStockValue(4);
            // The expected values are the constructor's 6 or 12 less the stock, floored at 0:
            // 6−4=2, 12−4=8, 6−9 gives 0, 12−9=3. An unknown day type gives 0.
            Assert.Equal(2, andalouse.GetAPreparerValue(SolConst._SMALL_JOURNEE));
            Assert.Equal(8, andalouse.GetAPreparerValue(SolConst._BIG_JOURNEE));
            Assert.Equal(0, andalouse.GetAPreparerValue(""));
            andalouse.SetStockValue(9);
            Assert.Equal(0, andalouse.GetAPreparerValue(SolConst._SMALL_JOURNEE));
            Assert.Equal(3, andalouse.GetAPreparerValue(SolConst._BIG_JOURNEE));
        }

        [Fact]
        public void RecipesAndLotTracing()
        {
            TestDb.Load(new[] { "TracingRecetteLotArticleFournDate" },
                "INSERT INTO TracingRecetteLotArticleFournDate (ID, IDTracingRecetteLot, IDArticleCmd, IDTracingFournisseurDate, QTE, IDRecetteArticle) VALUES (21, 5, 10, 9, 1.5, 1), (22, 5, 10, 9, 1, 1), (23, 5, 11, 9, 1, 2)");
            Recette sauce = new Recette("2", "Sauce maison", "RC2", 3);
            sauce.addArticle(new RecetteArticle("1", "10", "2", 2.5, "Mayonnaise"));
            sauce.addArticle(new RecetteArticle("2", "11", "2", 1, "Ketchup"));
            Assert.Equal("Mayonnaise", sauce.getFirstRecetteArticle().ToString());
            Assert.Equal("Ketchup", sauce.getNextRecetteArticle().ToString());
            // Moving past the last ingredient gives null without moving the cursor, so the
            // previous one after that is Mayonnaise.
            Assert.Null(sauce.getNextRecetteArticle());
            Assert.Null(sauce.getNextRecetteArticle());
            Assert.Equal("Mayonnaise", sauce.getPreviousRecetteArticle().ToString());
            Assert.Null(sauce.getPreviousRecetteArticle());
            Assert.Equal(2.5, sauce.getQTEArticleForArticleID("10"));
            Assert.Equal(0, sauce.getQTEArticleForArticleID("12"));

            TracingRecetteLot lot = new TracingRecetteLot("5", "2", "261213", "LOT5", sauce);
            Assert.Equal("Sauce maison - 261213", lot.ToString());
            // The lot number is read as yymmdd: "261213" is 13/12/2026.
            Assert.Equal("26 12 13", lot.getNumeroLotWithSpaces());
            Assert.Equal("13/12/2026", lot.getDateDDMMYYYY());
            Assert.False(lot.CheckIfArticleIsComplete("10"));
            lot.AddTracingRecetteLotArticleFournDateForID(new TracingRecetteLotArticleFournDate("21", "5", "10", "9", 1.5, "1"));
            // Entry 21 supplies 1.5 of the 2.5 the recipe needs for article 10, which is not
            // complete; entry 22's 1 makes 2.5.
            Assert.False(lot.CheckIfArticleIsComplete("10"));
            lot.AddTracingRecetteLotArticleFournDateForID(new TracingRecetteLotArticleFournDate("22", "5", "10", "9", 1, "1"));
            lot.AddTracingRecetteLotArticleFournDateForID(new TracingRecetteLotArticleFournDate("23", "5", "11", "9", 1, "2"));
            Assert.True(lot.CheckIfArticleIsComplete("10"));
            Assert.True(lot.CheckIfArticleIsComplete("11"));
            sauce.addArticle(new RecetteArticle("3", "13", "2", 0.3, "Poivre"));
            lot.AddTracingRecetteLotArticleFournDateForID(new TracingRecetteLotArticleFournDate("24", "5", "13", "9", 0.1, "3"));
            lot.AddTracingRecetteLotArticleFournDateForID(new TracingRecetteLotArticleFournDate("25", "5", "13", "9", 0.2, "3"));
            // In double, 0.1 + 0.2 is 0.30000000000000004, so the check must accept that total for
            // the 0.3 required.
            Assert.True(lot.CheckIfArticleIsComplete("13"));

            // Adding an ID already in the lot replaces that entry: 21 now holds 0.5, article 10
            // totals 1.5 of 2.5, and it still has two entries.
            lot.AddTracingRecetteLotArticleFournDateForID(new TracingRecetteLotArticleFournDate("21", "5", "10", "9", 0.5, "1"));
            Assert.False(lot.CheckIfArticleIsComplete("10"));
            Assert.Equal(0.5, lot.getTracingRecetteLotArticleFournDateForID("21").getQTE());
            Assert.Equal(2, lot.getlistRecetteLotArticleFournDateForIDArticle("10").Count);
            Assert.True(lot.deleteTracingRecetteLotArticleFournDateForID("22"));
            // A second delete of the same ID, or an empty ID, gives false.
            Assert.False(lot.deleteTracingRecetteLotArticleFournDateForID("22"));
            Assert.False(lot.deleteTracingRecetteLotArticleFournDateForID(""));
            Assert.Null(lot.getTracingRecetteLotArticleFournDateForID("22"));
            // Only 21 and 23 remain of the loaded rows: the delete removed row 22, and entries 24
            // and 25, added in memory, are not in the table.
            Assert.Equal("21;23;", SQLQuery.FnExecSelectQuery("SELECT ID FROM TracingRecetteLotArticleFournDate ORDER BY ID"));

            TracingSortieLotsLivraison toClient = new TracingSortieLotsLivraison("1", "5", "2", "", DateTime.Today, "7", 4, "10:30", "3");
            // An empty client outlet comes back as the text "NULL".
            Assert.Equal("NULL", toClient.GetIDPOSClient());
            Assert.Equal("3", toClient.GetIDCASCADECLIENT());
        }

        [Fact]
        public void OutletFromAnAddress()
        {
            TestDb.Load(new[] { "POS" },
                "INSERT INTO POS (ID, LongName, GeoLocation) VALUES (30, 'Snack Circuit', 'stavelot,francorchamps'), (31, 'Snack Vide', ''), (32, 'Snack Fleurus', 'Fleurus')");

            // Known towns map to fixed outlet constants, so Jumet gives Lodelinsart. Other towns
            // are matched against each POS row's comma-separated GeoLocation regardless of case.
            Assert.Equal(SolConst._ID_POS_CHATELET, GeoLocalizationHelper.GetIDForAddress("Rue de Namur 5, 6200 Châtelet"));
            Assert.Equal(SolConst._ID_POS_NAMUR, GeoLocalizationHelper.GetIDForAddress("Rue Julie Billiard 3, 5000 NAMUR"));
            Assert.Equal(SolConst._ID_POS_LODELINSART, GeoLocalizationHelper.GetIDForAddress("Chaussée de Bruxelles 100, 6040 Jumet"));
            Assert.Equal(SolConst._ID_POS_SNACKTESTING, GeoLocalizationHelper.GetIDForAddress("Rue de Charleroi 2, 1470 Genappe"));
            Assert.Equal(30, GeoLocalizationHelper.GetIDForAddress("Route du Circuit 55, 4970 Francorchamps"));
            Assert.Equal(32, GeoLocalizationHelper.GetIDForAddress("Rue de la Gare 1, 6220 Fleurus"));
            // Liège matches nothing and gives -1, so outlet 31's empty GeoLocation does not match
            // every address.
            Assert.Equal(-1, GeoLocalizationHelper.GetIDForAddress("Rue Haute 1, 4000 Liège"));
        }

        [Fact]
        public void AndroidHelpers()
        {
            TextWriter console = Console.Out;
            StringWriter shown = new StringWriter();
            Console.SetOut(shown);
            try
            {
                // The stub dialog prints its title, message and button text, here "Fermer", to the
                // console captured above.
                DisplayAlert.DisplayAnAlert("Stock", "Article enregistré", new Context());
            }
            finally
            {
                Console.SetOut(console);
            }
            Assert.Contains("Stock", shown.ToString());
            Assert.Contains("Article enregistré", shown.ToString());
            Assert.Contains("Fermer", shown.ToString());

            // The device ID is this machine's name because the Settings stub returns it for the
            // Android ID.
            Assert.Equal(Environment.MachineName, GetDeviceIDHelper.GetDeviceID(new ContentResolver()));
        }
    }
}
