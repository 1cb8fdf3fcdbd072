/*
 * Saves movement, cash-machine, special-purchase, client and badging records through their objects
 * and managers, then reads the stored rows back with SQLQuery.FnExecSelectQuery, whose result
 * joins a row's values with bars and ends each row with a semicolon. The movement tests load the
 * MovementTables list and reuse the Frites article. They save twice to show that same-day saves
 * for one article add up in one row. The other tests seed their own rows through TestDb.Load and
 * check ordering, culture-independent numbers, and text containing apostrophes or backslashes.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using Common.Resources.Common;
using Common.Resources.Managers;
using Common.Resources.Objects;
using Xunit;

namespace Common.Tests
{
    /// <summary>
    /// Article movements, cash machine, special purchases, cascade clients and badging.
    /// </summary>
    public class MovementsTests
    {
        /// <summary>
        /// The single-row assertions below need these tables free of earlier rows, so both movement
        /// tests load them first.
        /// </summary>
        private static readonly string[] MovementTables = { "HISTORY_PertesArticles", "HISTORY_RetoursArticles", "HISTORY_ReclamationsArticles", "HISTORY_CmdFreshArticles", "HISTORY_CmdDepannageArticles", "HISTORY_TransfertArticles" };

        private static readonly ArticleCmd Frites = new ArticleCmd("1", "A1", "1", "Frites", 1, 10, 0, "Snack Gare", 5);

        /// <summary>
        /// Saves two movements of the same article the same day, as the screens do.
        /// </summary>
        private static void AssertMerged(string table, Func<int, string, bool> save)
        {
            Assert.True(save(2, "abîmé"));
            Assert.True(save(3, @"l'huile\friteuse"));
            Assert.Equal(@"1|5|abîmé l'huile\friteuse;", SQLQuery.FnExecSelectQuery("SELECT IDArticleCmd, QTE, Comment FROM " + table));
        }

        [Fact]
        public void MovementsAreMergedPerArticleAndDay()
        {
            TestDb.Load(MovementTables);
            DateTime today = DateTime.Today;

            AssertMerged("HISTORY_PertesArticles", (qte, comment) => new HISTORY_PertesArticles(Frites, "1", today, "tab-1", qte, comment).FnSaveToDB());
            AssertMerged("HISTORY_RetoursArticles", (qte, comment) => new HISTORY_RetoursArticles(Frites, "1", today, "tab-1", qte, comment).FnSaveToDB());
            AssertMerged("HISTORY_ReclamationsArticles", (qte, comment) => new HISTORY_ReclamationsArticles(Frites, "1", today, "tab-1", qte, comment).FnSaveToDB());
            AssertMerged("HISTORY_CmdFreshArticles", (qte, comment) => new HISTORY_CmdFreshArticles(Frites, "1", today, "tab-1", qte, comment).FnSaveToDB());
            AssertMerged("HISTORY_CmdDepannageArticles", (qte, comment) => new HISTORY_CmdDepannageArticles(Frites, "1", today, "tab-1", qte, comment).FnSaveToDB());
            // Without an article the save is refused with false.
            Assert.False(new HISTORY_PertesArticles(null, "1", today, "tab-1", 1, "").FnSaveToDB());

            // Transfers also merge on the target outlet, the last argument: 2.5 + 1.5 to outlet 2
            // give one row of 4, while 0.5 to outlet 3 starts another row.
            Assert.True(new HISTORY_TransfertArticles(Frites, "1", today, "tab-1", 2.5, "a", "2").FnSaveToDB());
            Assert.True(new HISTORY_TransfertArticles(Frites, "1", today, "tab-1", 1.5, "b", "2").FnSaveToDB());
            Assert.True(new HISTORY_TransfertArticles(Frites, "1", today, "tab-1", 0.5, @"frigo\2", "3").FnSaveToDB());
            // A tablet set to a dot-decimal language adds to the stored 0.5 all the same.
            TestDb.InCulture("en-US", () => Assert.True(new HISTORY_TransfertArticles(Frites, "1", today, "tab-1", 0.25, "d", "3").FnSaveToDB()));
            // The outlet-3 row holds 0.5 + 0.25 = 0.75, read back with a dot.
            Assert.Equal(@"1|2|4|a b;1|3|0.75|frigo\2 d;", SQLQuery.FnExecSelectQuery("SELECT IDPOSSource, IDPOSTarget, QTE, Comment FROM HISTORY_TransfertArticles ORDER BY ID"));
        }

        [Fact]
        public void OrdersAlreadyMailedToTheSupplierAreNotMergedInto()
        {
            TestDb.Load(MovementTables);
            DateTime today = DateTime.Today;
            foreach (string table in new[] { "HISTORY_CmdFreshArticles", "HISTORY_CmdDepannageArticles" })
            {
                Func<int, bool> save = qte => table == "HISTORY_CmdFreshArticles"
                    ? new HISTORY_CmdFreshArticles(Frites, "1", today, "tab-1", qte, "x").FnSaveToDB()
                    : new HISTORY_CmdDepannageArticles(Frites, "1", today, "tab-1", qte, "x").FnSaveToDB();
                Assert.True(save(2));
                // Flagging the row as mailed stops further merging into it: it stays at 2, and the
                // saves of 3 and 4 form a new unflagged row of 7.
                Assert.True(SQLQuery.FnExecUpdateQuery("UPDATE " + table + " SET MailSentToFourn = 1"));
                Assert.True(save(3));
                Assert.True(save(4));
                Assert.Equal("2|1;7|0;", SQLQuery.FnExecSelectQuery("SELECT QTE, MailSentToFourn FROM " + table + " ORDER BY ID"));
            }
        }

        [Fact]
        public void CashMachineDeposits()
        {
            TestDb.Load(new[] { "CashDroType", "CashDro_History" },
                "INSERT INTO CashDroType (ID, Nom, Valeur) VALUES (1, '2 €', 2), (2, '50 cents', 0.5), (3, 'Billet 20 €', 20)");

            List<CashDroType> types = CashDroTypeManager.GetCashDroTypeListing();
            // The listing is sorted by Valeur (0.5, 2, 20), not by ID or by name, and ToString
            // gives Nom.
            Assert.Equal(new[] { "50 cents", "2 €", "Billet 20 €" }, types.ConvertAll(t => t.ToString()));
            Assert.Equal(new[] { 0.5, 2, 20 }, types.ConvertAll(t => t.Valeur));
            // Getting the same numbers under en-US shows that Valeur is read independently of the
            // thread culture.
            TestDb.InCulture("en-US", () => Assert.Equal(new[] { 0.5, 2, 20 }, CashDroTypeManager.GetCashDroTypeListing().ConvertAll(t => t.Valeur)));

            string id = CashDro_History_Manager.GetIdForName("2 €");
            Assert.Equal("1", id);
            Assert.True(CashDro_History_Manager.AddQTEToDB(new CashDro_History(3, "1", "7", "tab-1", "fond d'ouverture", id)));
            // DATE_CASHDRO is the year and a two-digit week, with weeks starting on Monday and
            // week 1 holding 1 January: 1 January 2026 is a Thursday, so Monday 5 January 2026
            // gives 2026-02.
            int week = CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(DateTime.Now, CalendarWeekRule.FirstDay, DayOfWeek.Monday);
            Assert.Equal("1|3|1|fond d'ouverture|" + DateTime.Now.Year + "-" + week.ToString("00") + ";",
                SQLQuery.FnExecSelectQuery("SELECT IDTypeCashDro, QTE, IDMainPOS, COMMENTAIRE, DATE_CASHDRO FROM CashDro_History"));
        }

        [Fact]
        public void SpecialPurchaseTakesItsPrice()
        {
            TestDb.Load(new[] { "Article_cmd_Special", "Article_cmd_Special_History" },
                "INSERT INTO Article_cmd_Special (ID, PRIX_ACHAT) VALUES (1, 4.75), (2, 9)");
            // IDArticle is changed after construction, and the stored price follows it: article
            // 2's 9, shown as 9.00, not article 1's 4.75.
            Article_cmd_Special_History purchase = new Article_cmd_Special_History(1.5, "1", "7", "tab-1", 1, "huile d'arachide");
            purchase.IDArticle = "2";

            Assert.True(Article_cmd_Special_History_Manager.AddQTEToDB(purchase));
            // ValidBureau comes back 0 even though no argument sets it.
            Assert.Equal("2|1.5|9.00|1|0|7|tab-1|1|huile d'arachide;",
                SQLQuery.FnExecSelectQuery("SELECT IDARTICLE, QTE_ACHAT, PRIX_ACHAT, IDMainPOS, ValidBureau, IDEmployee, IDDevice, TYPE_VALEUR, COMMENTAIRE FROM Article_cmd_Special_History"));
        }

        [Fact]
        public void CascadeClients()
        {
            TestDb.Load(new[] { "CASCADE_CLIENTS" });
            // An empty table gives null, not an empty list.
            Assert.Null(CASCADE_CLIENTSManager.GetListActiveClients());

            TestDb.Load(new[] { "CASCADE_CLIENTS" },
                "INSERT INTO CASCADE_CLIENTS (ID, NomClient, Active) VALUES (1, 'Cantine', 1), (2, 'L''Escale', 1), (3, 'Ancien', 0), (4, 'Snack\\\\Bar', 0)");
            Assert.Equal(new[] { "Cantine", "L'Escale" }, CASCADE_CLIENTSManager.GetListActiveClients().ConvertAll(c => c.GetNomClient()));
            Assert.Equal("2", CASCADE_CLIENTSManager.GetClientForNomClient("L'Escale"));
            // The lookup needs the exact name: a truncated one returns null.
            Assert.Null(CASCADE_CLIENTSManager.GetClientForNomClient("L'Escal"));
            // The lookup ignores Active: inactive client 4 is found by its name with a backslash.
            Assert.Equal("4", CASCADE_CLIENTSManager.GetClientForNomClient(@"Snack\Bar"));
            Assert.Equal("Cantine", new CASCADE_CLIENTS("1", "Cantine", "Rue 1", "c@x.be", "081", "BE0").GetNomClient());
        }

        [Fact]
        public void BadgingKeepsTheFirstOutletOfTheDay()
        {
            TestDb.Load(new[] { "HISTORY_Badging_Employee" });
            Employee marie = new Employee("7", "E7", "Marie", "Dupont", "BC7", "1");

            // TimeCreation keeps only the time of day, with seconds dropped: 08:02:40 becomes
            // 08:02:00 and 16:30:05 becomes 16:30:00.
            Assert.True(new HISTORY_BadgingEmployee(marie, "3", DateTime.Today, new DateTime(2026, 1, 1, 8, 2, 40), "tab-1").FnSaveToDB());
            // This later badging names outlet 4, yet its row keeps IDBadgingPos 3, the outlet of
            // the day's first badging.
            Assert.True(new HISTORY_BadgingEmployee(marie, "4", DateTime.Today, new DateTime(2026, 1, 1, 16, 30, 5), "caisse d'entrée").FnSaveToDB());
            Assert.False(new HISTORY_BadgingEmployee(null, "4", DateTime.Today, DateTime.Now, "tab-2").FnSaveToDB());

            Assert.Equal("7|1|3|08:02:00|tab-1;7|1|3|16:30:00|caisse d'entrée;",
                SQLQuery.FnExecSelectQuery("SELECT IDEmployee, IDMainPos, IDBadgingPos, TimeCreation, IDDevice FROM HISTORY_Badging_Employee ORDER BY ID"));
        }
    }
}
