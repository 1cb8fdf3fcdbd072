/*
 * Exercises stock counts, the quantity to order, DLC lots, catalogue filters, promotions and
 * article navigation through ArticleCmd, HISTORY_ArticleCmd and ArticleCmdManager. LoadOutlet
 * seeds two outlets, three suppliers and five articles; articles 1 to 3 are outlet 1's active
 * ones, in Ordre order. Count makes the same ordered calls for every save. Saved counts are
 * checked through manager methods and raw SQL, and some tests build articles in memory to check
 * rounding and DLC completeness alone.
 */
using System;
using System.Collections.Generic;
using Common.Resources.Common;
using Common.Resources.Managers;
using Common.Resources.Objects;
using Xunit;

namespace Common.Tests
{
    /// <summary>
    /// Stock count and quantity to order, the catalogue, promotions.
    /// </summary>
    public class StockTests
    {
        private static void LoadOutlet()
        {
            // Supplier 1 is isFournDepannage only, supplier 2 is also isFournisseurInterne, and
            // supplier 3 is neither. Article 4 is inactive, article 5 belongs to outlet 2, article
            // 2 has no PrixAchat, and articles 2 and 3 are isExtraFresh.
            TestDb.Load(new[] { "POS", "StockCmd_Fournisseurs", "Article_cmd", "HISTORY_article_cmd", "HISTORY_article_cmd_StockDLC", "DeviceMapping" },
                "INSERT INTO POS (ID, LongName) VALUES (1, 'Snack Gare'), (2, 'Snack Place')",
                "INSERT INTO StockCmd_Fournisseurs (ID, isFournDepannage, isFournisseurInterne) VALUES (1, 1, 0), (2, 1, 1), (3, 0, 0)",
                "INSERT INTO Article_cmd (ID, IDArticle, IDMainPos, Libelle, Ordre, StockMin, Arrondis, DLC, PrixAchat, Reference, IDFournisseur, Active, isExtraFresh) VALUES " +
                "(1, 'A1', 1, 'Frites surgelées', 1, 10, 0.3, 5, 2.50, 'FR-01', 1, 1, 0), " +
                "(2, 'A2', 1, 'Sauce andalouse', 2, 4, 0.5, 30, NULL, 'SA-02', 2, 1, 1), " +
                "(3, 'A3', 1, 'Pain burger maison', 3, 6.5, 0, 3, 0.40, 'PB-03', 3, 1, 1), " +
                "(4, 'A4', 1, 'Ancien article', 4, 1, 0, 1, 1, 'OLD', 3, 0, 0), " +
                "(5, 'A5', 2, 'Frites surgelées', 1, 10, 0, 5, 2.50, 'FR-01', 1, 1, 0)",
                "INSERT INTO DeviceMapping (IDDevice, IDMainPOS, IDEmployee, TypeJournee) VALUES ('tab-1', 1, 7, '1')");
        }

        /// <summary>
        /// Counts an article as the stock screen does: stock, use-by lots, quantity to order, save.
        /// </summary>
        private static void Count(ArticleCmd article, double stock, double promo)
        {
            // The history object must already be attached. The promo quantity is set before the
            // quantity to order is computed, and CompleteHistory runs before SaveHistory writes.
            article.HISTORY_ArticleCmd.SetnombreStock(stock);
            article.SetQTEACommanderForPromo(promo);
            article.CalculateACommanderForStockV3(promo);
            article.CompleteHistory(article, "7", DateTime.Today, DateTime.Now, 0, false, true, "1", "tab-1");
            Assert.True(article.SaveHistory());
        }

        [Fact]
        public void DailyStockCountAndQuantityToOrder()
        {
            LoadOutlet();
            // Article 1 comes first by Ordre among the uncounted articles and has no history
            // object, so one is attached before counting.
            ArticleCmd article = ArticleCmdManager.GetFirstArticleForPOSWithoutStock("1");
            Assert.Equal("1", article.GetDBID());
            Assert.Null(article.HISTORY_ArticleCmd);

            article.SetHISTORY_ArticleCmd(new HISTORY_ArticleCmd(article.GetDBID(), DateTime.Today));
            // Lots can be given as a dd/MM/yyyy string or as a DateTime. An ID of '' or 'none',
            // matching no lot, adds a new one, here 4 and 3.5.
            article.HISTORY_ArticleCmd.UpdateDLCDate(DateTime.Today.AddDays(2).ToString("dd/MM/yyyy"), 4, "");
            article.HISTORY_ArticleCmd.UpdateDLCDate(DateTime.Today.AddDays(4), 3.5, "none");
            // 10 (StockMin) − 7.5 + 2 (promo) = 4.5, and its fraction 0.5 is above Arrondis 0.3,
            // so 5 are ordered. The lots 4 + 3.5 equal the stock, so the DLC stock is complete.
            Count(article, 7.5, 2);
            Assert.Equal(5, article.GetACommanderValue());
            Assert.True(article.isDLCStockComplete());

            // Once saved, article 1 counts as done today and article 2 comes first.
            Assert.Equal("2", ArticleCmdManager.GetFirstArticleForPOSWithoutStock("1").GetDBID());
            // Reloading restores the count, the promo and the lots in insertion order, with the
            // first lot's date parsed from its string.
            ArticleCmd counted = ArticleCmdManager.GetARticleCmdForID(1);
            Assert.Equal("FR-01", counted.getRefererence());
            Assert.Equal(2.5, counted.GetPrix());
            Assert.Equal(7.5, counted.HISTORY_ArticleCmd.GetnombreStock());
            Assert.Equal(2, counted.HISTORY_ArticleCmd.GetQTEACommanderForPromo());
            Assert.Equal(new[] { 4, 3.5 }, counted.HISTORY_ArticleCmd.GetDLCDateQTE().ConvertAll(l => l.getQTE()));
            Assert.Equal(DateTime.Today.AddDays(2), counted.HISTORY_ArticleCmd.GetDLCDateQTE()[0].getDLCDate());
            // The display pads the label to 25 characters and writes the stock with a comma, while
            // the raw listing below writes 7.5.
            Assert.Equal("Frites surgelées".PadRight(25) + " (S:7,5 | AC:5)", counted.ToString());
            Assert.Equal("Frites surgelées|7.5|5|1;", ArticleCmdManager.getListArticleCmdForPOSWithCmdAndStockForToday("1"));
            Assert.Equal("Frites surgelées".PadRight(25) + " (S:7,5 | AC:5)", ArticleCmdManager.GetArticleLightForStockCommanderListing(ArticleCmdManager.getListArticleCmdForPOS("1").Split(';')[0]));
            Assert.Equal(7.5, ArticleCmdManager.GetStockForArticleCmdAndDay("1", DateTime.Today));
            Assert.Equal(5, ArticleCmdManager.GetQTEACommanderForArticleCmdAndDay("1", DateTime.Today));
            Assert.Equal(5, ArticleCmdManager.GetRecalculQTEACommanderForArticleCmdAndDay("1", DateTime.Today));
            Assert.Equal(1, HISTORY_ArticleCmd.GetAmountArticlesOrderForPOSAndDay(DateTime.Today, "1"));
            // The count is three because inactive article 4 and outlet 2's article 5 are left out.
            Assert.Equal(3, ArticleCmdManager.GetAmountArticlesForPOS("1"));
            // The trailing semicolon leaves an empty last piece, hence the − 1: articles 2 and 3
            // remain uncounted.
            Assert.Equal(2, ArticleCmdManager.getListArticleCmdForPOSWithNoStock("1").Split(';').Length - 1);
            // StockMin is returned as text with a decimal comma.
            Assert.Equal("6,5", ArticleCmdManager.getStockMinForIDArticle("3"));

            // Counted again the same day: one row, its lots replaced.
            string firstLot = counted.HISTORY_ArticleCmd.GetDLCDateQTE()[0].GetID();
            string secondLot = counted.HISTORY_ArticleCmd.GetDLCDateQTE()[1].GetID();
            // A quantity of 0 deletes the lot and returns '', while an update returns the lot's
            // own ID.
            Assert.Equal("", counted.HISTORY_ArticleCmd.UpdateDLCDate(DateTime.Today, 0, firstLot));
            Assert.Equal(secondLot, counted.HISTORY_ArticleCmd.UpdateDLCDate(DateTime.Today.AddDays(5), 6, secondLot));
            // On the same day the history row is updated, not added, and its stored lots are
            // replaced by the one left, 6 at today + 5. The order becomes 10 − 6 = 4.
            Count(counted, 6, 0);
            Assert.Equal(1, SQLQuery.FnExecSelectCount("SELECT COUNT(*) FROM HISTORY_article_cmd"));
            Assert.Equal("6|" + DateTime.Today.AddDays(5).ToString("yyyy-MM-dd") + " 00:00:00;", SQLQuery.FnExecSelectQuery("SELECT Stock, DLC FROM HISTORY_article_cmd_StockDLC"));
            Assert.Equal(4, ArticleCmdManager.GetQTEACommanderForArticleCmdAndDay("1", DateTime.Today));

            // The first object corrected and saved again replaces the lots of its own row.
            Assert.Equal("", article.HISTORY_ArticleCmd.UpdateDLCDate(DateTime.Today, 0, article.HISTORY_ArticleCmd.GetDLCDateQTE()[0].GetID()));
            // This object still has lots 4 and 3.5; without the first, its save leaves only 3.5 at
            // today + 4.
            Count(article, 3.5, 0);
            Assert.Equal("3.5|" + DateTime.Today.AddDays(4).ToString("yyyy-MM-dd") + " 00:00:00;", SQLQuery.FnExecSelectQuery("SELECT Stock, DLC FROM HISTORY_article_cmd_StockDLC"));
        }

        [Fact]
        public void CatalogueOfAnOutlet()
        {
            LoadOutlet();

            Assert.Equal(new[] { "1", "2", "3" }, Ids(ArticleCmdManager.GetListArticleAsObjectsCmdForPOS("1")));
            // Fresh means isExtraFresh, which gives articles 2 and 3.
            Assert.Equal(new[] { "2", "3" }, Ids(ArticleCmdManager.GetListFreshArticleAsObjectsCmdForPOS("1")));
            // Depannage articles split by supplier: article 1's supplier is depannage only,
            // article 2's is also internal, and article 3's is neither.
            Assert.Equal(new[] { "1" }, Ids(ArticleCmdManager.GetListArticleDepannageAsObjectsCmdForPOS("1")));
            Assert.Equal(new[] { "2" }, Ids(ArticleCmdManager.GetListArticleDepannageInternalAsObjectsCmdForPOS("1")));
            // Filters match any substring of the label, even mid-word across a space ('es sur' in
            // article 1's label). They search only inside their own list: 'andal' finds article 2
            // among internal depannage articles but nothing among the others.
            Assert.Equal(new[] { "3" }, Ids(ArticleCmdManager.GetFilteredListArticleAsObjectsCmdForPOS("1", "burger")));
            Assert.Equal(new[] { "3" }, Ids(ArticleCmdManager.GetFilteredListFreshArticleAsObjectsCmdForPOS("1", "burger")));
            Assert.Equal(new[] { "1" }, Ids(ArticleCmdManager.GetFilteredListArticleDepannageAsObjectsCmdForPOS("1", "es sur")));
            Assert.Empty(ArticleCmdManager.GetFilteredListArticleDepannageAsObjectsCmdForPOS("1", "andal"));
            Assert.Equal(new[] { "2" }, Ids(ArticleCmdManager.GetFilteredListArticleDepannageInternalAsObjectsCmdForPOS("1", "andal")));
            Assert.Equal(new[] { "3" }, Ids(ArticleCmdManager.GetFilteredListArticleAsObjectsCmdForPOS("1", "Pain")));
            Assert.Equal(new[] { "3" }, Ids(ArticleCmdManager.GetFilteredListFreshArticleAsObjectsCmdForPOS("1", "maison")));
            Assert.Equal(new[] { "1" }, Ids(ArticleCmdManager.GetFilteredListArticleDepannageAsObjectsCmdForPOS("1", "Frites")));
            Assert.Equal(new[] { "2" }, Ids(ArticleCmdManager.GetFilteredListArticleDepannageInternalAsObjectsCmdForPOS("1", "andalouse")));
            // An outlet without articles gives an empty list, not null.
            Assert.Empty(ArticleCmdManager.GetListArticleAsObjectsCmdForPOS("9"));

            // Index 1 is article 2, second by Ordre.
            ArticleCmd sauce = ArticleCmdManager.GetListArticleAsObjectsCmdForPOS("1")[1];
            Assert.Equal("Sauce andalouse", sauce.GetLibelle());
            Assert.Equal(4, sauce.GetStockMin());
            Assert.Equal(30, sauce.GetDLC());
            Assert.Equal("Sauce andalouse", ArticleCmdManager.GetArticleLibelleForID("2"));
            Assert.Equal("2", ArticleCmdManager.GetFournisseurIDFromDBForArticleID("2"));
            // An unknown article gives an empty supplier ID.
            Assert.Equal("", ArticleCmdManager.GetFournisseurIDFromDBForArticleID("99"));
        }

        [Fact]
        public void PromotionQuantityIsAddedToTheOrder()
        {
            LoadOutlet();
            // The entries name articles 1, 2 and 1 with quantities 2, 4 and 1.5.
            PromoProduit menu = new PromoProduit(1, "Menu frites", 1);
            menu.AddToListPPA(new PromoProduitArticle(1, 1, 2));
            menu.AddToListPPA(new PromoProduitArticle(2, 2, 4));
            menu.AddToListPPA(new PromoProduitArticle(3, 1, 1.5));
            PromotionPlanning planning = new PromotionPlanning(1, DateTime.Today, DateTime.Today.AddDays(7), 1, DateTime.Today, DateTime.Today.AddDays(7));
            planning.SetPromoProduit(menu);

            // An article's quantity is the sum of its entries: 2 + 1.5 = 3.5 for article 1, while
            // article 3 has none and gets 0.
            double promo = planning.GetQTEToAddForArticleCmd("1");
            Assert.Equal(3.5, promo);
            Assert.Equal(0, planning.GetQTEToAddForArticleCmd("3"));

            ArticleCmd article = ArticleCmdManager.GetFirstArticleForPOS("1");
            article.SetHISTORY_ArticleCmd(new HISTORY_ArticleCmd(article.GetDBID(), DateTime.Today));
            // 10 − 8 + 3.5 = 5.5, and the fraction is above Arrondis 0.3, so 6 are ordered.
            Count(article, 8, promo);
            Assert.Equal(6, ArticleCmdManager.GetQTEACommanderForArticleCmdAndDay("1", DateTime.Today));
            Assert.Equal(3.5, ArticleCmdManager.GetARticleCmdForID(1).HISTORY_ArticleCmd.GetQTEACommanderForPromo());
            // Counting again with the same promo keeps 3.5 in the one row, not 7.
            Count(article, 8, promo);
            Assert.Equal("3.5;", SQLQuery.FnExecSelectQuery("SELECT NombreACommanderPromo FROM HISTORY_article_cmd"));
        }

        [Fact]
        public void QuantityToOrderRoundsTheFractionAgainstArrondis()
        {
            ArticleCmd article = new ArticleCmd("1", "A1", "1", "Frites", 1, 10, 0.5, "Snack", 5);
            article.SetHISTORY_ArticleCmd(new HISTORY_ArticleCmd("1", DateTime.Today));

            article.HISTORY_ArticleCmd.SetnombreStock(12.5);
            // 10 − 12.5 + 2 = −0.5 gives 0 rather than a negative order.
            Assert.Equal(0, article.CalculateACommanderForStockV3(2));
            article.HISTORY_ArticleCmd.SetnombreStock(7.5);
            // 10 − 7.5 = 2.5, and a fraction equal to Arrondis 0.5 rounds down, while 10 − 7.4 =
            // 2.6 rounds up to 3.
            Assert.Equal(2, article.CalculateACommanderForStockV3(0));
            article.HISTORY_ArticleCmd.SetnombreStock(7.4);
            Assert.Equal(3, article.CalculateACommanderForStockV3(0));
            // The result is also stored on the history object.
            Assert.Equal(3, article.HISTORY_ArticleCmd.GetAcommander());

            ArticleCmd fine = new ArticleCmd("1", "A1", "1", "Frites", 1, 12, 0.3, "Snack", 5);
            fine.SetHISTORY_ArticleCmd(new HISTORY_ArticleCmd("1", DateTime.Today));
            fine.HISTORY_ArticleCmd.SetnombreStock(8.7);
            // 12 − 8.7 is 3.3 only up to floating error, yet with Arrondis 0.3 it must still round
            // down to 3.
            Assert.Equal(3, fine.CalculateACommanderForStockV3(0));
        }

        [Fact]
        public void UseByLotsAreCompleteWhenTheyAddUpToTheStock()
        {
            ArticleCmd article = new ArticleCmd("1", "A1", "1", "Frites", 1, 10, 0, "Snack", 5);
            HISTORY_ArticleCmd history = new HISTORY_ArticleCmd("1", DateTime.Today);
            article.SetHISTORY_ArticleCmd(history);
            history.SetnombreStock(5);
            // A lot of 3 against a stock of 5 is neither complete nor higher.
            string lot = history.UpdateDLCDate(DateTime.Today, 3, "");

            Assert.False(article.isDLCStockComplete());
            Assert.False(article.isDLCStockCompleteOrHigher());
            // Updating by ID moves that lot's date and quantity and returns its ID. 6 against 5 is
            // higher but not complete, because complete needs equality.
            Assert.Equal(lot, history.UpdateDLCDate(DateTime.Today.AddDays(1), 6, lot));
            Assert.Single(history.GetDLCDateQTE());
            Assert.Equal(DateTime.Today.AddDays(1), history.GetDLCDateQTE()[0].getDLCDate());
            Assert.False(article.isDLCStockComplete());
            Assert.True(article.isDLCStockCompleteOrHigher());
            Assert.Equal(lot, history.UpdateDLCDate(DateTime.Today, 5, lot));
            Assert.True(article.isDLCStockComplete());

            // A quantity of 0 removes the lot and returns '', and with an unknown ID it changes
            // nothing.
            Assert.Equal("", history.UpdateDLCDate(DateTime.Today, 0, lot));
            Assert.Empty(history.GetDLCDateQTE());
            Assert.Equal("", history.UpdateDLCDate(DateTime.Today, 0, "unknown"));
            Assert.Empty(history.GetDLCDateQTE());

            // 0.7 + 0.1 in doubles is 0.7999999999999999, yet it must match the stock of 0.8.
            history.SetnombreStock(0.8);
            history.UpdateDLCDate(DateTime.Today, 0.7, "");
            history.UpdateDLCDate(DateTime.Today.AddDays(1), 0.1, "");
            Assert.True(article.isDLCStockComplete());
            Assert.True(article.isDLCStockCompleteOrHigher());
        }

        [Fact]
        public void NavigationFollowsOrdreAndSkipsTheArticlesCountedToday()
        {
            LoadOutlet();
            // Before any count, next and previous follow Ordre, which equals the IDs here, and
            // give null past either end.
            Assert.Equal("2", ArticleCmdManager.GetNextArticleForPOS(1, "1").GetDBID());
            Assert.Null(ArticleCmdManager.GetNextArticleForPOS(3, "1"));
            Assert.Equal("2", ArticleCmdManager.GetPreviousArticleForPOS(3, "1").GetDBID());
            Assert.Null(ArticleCmdManager.GetPreviousArticleForPOS(1, "1"));
            Assert.Equal("1", ArticleCmdManager.GetFirstArticleForPOS("1").GetDBID());

            ArticleCmd sauce = ArticleCmdManager.GetARticleCmdForID(2);
            sauce.SetHISTORY_ArticleCmd(new HISTORY_ArticleCmd("2", DateTime.Today));
            Count(sauce, 1, 0);

            // The WithoutStock variants step over counted article 2. Next from 1 is 3, or 1 with
            // third argument '3', and previous from 3 is 1.
            Assert.Equal("3", ArticleCmdManager.GetNextArticleForPOSWithoutStock(1, "1", "1").GetDBID());
            Assert.Equal("1", ArticleCmdManager.GetNextArticleForPOSWithoutStock(1, "1", "3").GetDBID());
            Assert.Equal("1", ArticleCmdManager.GetPreviousArticleForPOSWithoutStock(3, "1").GetDBID());
            // The plain next still gives article 2.
            Assert.Equal("2", ArticleCmdManager.GetNextArticleForPOS(1, "1").GetDBID());
            Assert.Equal("1", ArticleCmdManager.GetFirstArticleForPOSWithoutStock("1").GetDBID());
        }

        /// <summary>
        /// The list order is kept, so assertions check order as well as membership.
        /// </summary>
        private static List<string> Ids(List<ArticleCmd> articles)
        {
            return articles.ConvertAll(a => a.GetDBID());
        }
    }
}
