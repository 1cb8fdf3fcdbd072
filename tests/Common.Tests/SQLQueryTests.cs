/*
 * Checks the conventions of the static SQLQuery helpers against tables reloaded by TestDb.Load:
 * the text of select results, what each helper returns on failure, and how extra arguments bind to
 * ? placeholders.
 */
using Common.Resources.Common;
using Xunit;

namespace Common.Tests
{
    public class SQLQueryTests
    {
        [Fact]
        public void RowsAreValuesJoinedByBarsEachFollowedBySemicolon()
        {
            TestDb.Load(new[] { "HISTORY_article_cmd" },
                "INSERT INTO HISTORY_article_cmd (IDArticleCmd, DateCreation, TimeCreation, NombreStock, IDDevice) VALUES (3, '2026-03-01', '08:05:09', 2.5, NULL), (4, '2026-03-02', NULL, 1, 'tab')");

            // NULL reads as an empty field, numbers use a dot, and a DATE has a 00:00:00 time.
            Assert.Equal("3|2.5||2026-03-01 00:00:00|08:05:09;4|1|tab|2026-03-02 00:00:00|;",
                SQLQuery.FnExecSelectQuery("SELECT IDArticleCmd, NombreStock, IDDevice, DateCreation, TimeCreation FROM HISTORY_article_cmd ORDER BY ID"));
            // No rows give an empty string, the same text FnExecSelectQuery returns when its query
            // fails.
            Assert.Equal("", SQLQuery.FnExecSelectQuery("SELECT ID FROM HISTORY_article_cmd WHERE ID = 99"));
            // Only the first column of the first row is returned.
            Assert.Equal("2.5", SQLQuery.FnExecSelectQueryOneRecordReturn("SELECT NombreStock FROM HISTORY_article_cmd ORDER BY ID"));
            Assert.Equal("", SQLQuery.FnExecSelectQueryOneRecordReturn("SELECT ID FROM HISTORY_article_cmd WHERE ID = 99"));
            Assert.Equal(2, SQLQuery.FnExecSelectCount("SELECT COUNT(*) FROM HISTORY_article_cmd"));
        }

        [Fact]
        public void FailuresGiveErrorTextEmptyRowsMinusOneOrFalse()
        {
            // Failure shows as text starting with Error, an empty string, -1 or false, depending
            // on the helper.
            Assert.StartsWith("Error", SQLQuery.FnExecSelectQueryOneRecordReturn("SELECT Nope FROM POS"));
            Assert.Equal("", SQLQuery.FnExecSelectQuery("SELECT Nope FROM POS"));
            Assert.Equal(-1, SQLQuery.FnExecSelectCount("SELECT COUNT(*) FROM Nope"));
            Assert.Equal(-1, SQLQuery.FnExecInsertQueryREturnID("INSERT INTO Nope VALUES (1)"));
            Assert.False(SQLQuery.FnExecUpdateQuery("UPDATE Nope SET a = 1"));
        }

        [Fact]
        public void WritesGiveTheNewIDAndTrueEvenWhenNoRowIsTouched()
        {
            TestDb.Load(new[] { "POS" });

            // After the load, POS IDs start again at 1.
            Assert.Equal(1, SQLQuery.FnExecInsertQueryREturnID("INSERT INTO POS (LongName) VALUES ('A')"));
            Assert.Equal(2, SQLQuery.FnExecInsertQueryREturnID("INSERT INTO POS (LongName) VALUES ('B')"));
            // True means the statement ran, since no row with ID 99 exists.
            Assert.True(SQLQuery.FnExecDeleteQuery("DELETE FROM POS WHERE ID = 99"));
            Assert.True(SQLQuery.FnExecUpdateQuery("UPDATE POS SET LongName = 'C' WHERE ID = 99"));
        }

        [Fact]
        public void ValuesAreBoundInOrderToQuestionMarks()
        {
            TestDb.Load(new[] { "POS" });

            // Values bind in argument order, and the ? inside a value and the apostrophe are kept
            // as text.
            Assert.True(SQLQuery.FnExecInsertQuery("INSERT INTO POS (LongName, GeoLocation) VALUES (?, ?)", "Chez l'Ami", "a?b"));

            Assert.Equal("Chez l'Ami|a?b;", SQLQuery.FnExecSelectQuery("SELECT LongName, GeoLocation FROM POS WHERE LongName = ?", "Chez l'Ami"));
        }
    }
}
