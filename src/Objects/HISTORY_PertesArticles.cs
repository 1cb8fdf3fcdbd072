/*
 * Keeps a loss quantity per article and per day in HISTORY_PertesArticles, tagged with a POS, a
 * device and a comment. FnSaveToDB adds to any existing row with the same day and article,
 * appending the comment. When no such row exists, it inserts a new row and keeps the returned ID.
 * No other condition limits the match, so each day holds at most one row per article that these
 * saves add to.
 */
using System;
using Common.Resources.Common;
using System.IO.Ports;

namespace Common.Resources.Objects
{
    /* Pertes saved to database like this */
    public class HISTORY_PertesArticles
    {
        /*DB ID */
        private int ID;
        private DateTime DateCreation;

        private String IDDevice;
        private String IDEmployee;
        private String IDMainPos;
        private String IDBadgingPos;
        private ArticleCmd article_Cmd;
        private int QTE;
        private String Comment = "";

        /* constructors */
        public HISTORY_PertesArticles(int ID, ArticleCmd article_Cmd, String IDMainPos, DateTime DateCreation, String IDDevice, int QTE, String comment)
        {

            this.ID = ID;

            this.article_Cmd = article_Cmd;
            this.IDMainPos = IDMainPos;
            this.DateCreation = DateCreation;
            this.IDDevice = IDDevice;
            this.QTE = QTE;
            this.Comment = comment;
        }

        /// <summary>
        /// Builds an unsaved loss entry; ID is 0 until the insert in FnSaveToDB succeeds.
        /// </summary>
        public HISTORY_PertesArticles( ArticleCmd article_Cmd, String IDMainPos, DateTime DateCreation, String IDDevice, int QTE, String comment)
        {

            this.article_Cmd = article_Cmd;
            this.IDMainPos = IDMainPos;
            this.DateCreation = DateCreation;
            this.IDDevice = IDDevice;
            this.QTE = QTE;
            this.Comment = comment;

        }



        /* BEGIN : Méthods */
        public override String ToString()
        {

            // article_Cmd must not be null; a label "Eggs" with QTE 12 gives "Eggs : 12".
            return article_Cmd.GetLibelle() + " : " + QTE;
        }

        /* used for local history */
        public Boolean FnSaveToDB()
        {

            // The article's DB ID is the match key, so a null article returns false without
            // touching the database.
            if (article_Cmd == null)
            {

                return false;
            }

            /* if already existing article ( between 2 dates ), simply add qte, 
             * else create new entry */

            if (SQLQuery.FnExecSelectCount("SELECT COUNT(*) FROM HISTORY_PertesArticles WHERE " +
                "DateCreation = '" + DateCreation.ToString("yyyy-MM-dd") + "' AND "
                + "IDArticleCmd = '" + article_Cmd.GetDBID() + "' ; ") > 0)
            {
                // Matching uses the day only (yyyy-MM-dd). The stored QTE is read as an int and
                // increased, e.g. 7 + 3 = 10.
                int qteToAdd = int.Parse(SQLQuery.FnExecSelectQueryOneRecordReturn("SELECT QTE FROM HISTORY_PertesArticles WHERE DateCreation = '"
                    + DateCreation.ToString("yyyy-MM-dd") + "' AND IDArticleCmd = '" + article_Cmd.GetDBID() + "' ; "));

                qteToAdd += QTE;
                // A space separates the old comment from the new one, so an empty old comment
                // leaves a leading space.
                string comment = SQLQuery.FnExecSelectQueryOneRecordReturn("SELECT Comment FROM HISTORY_PertesArticles WHERE DateCreation = '"
                    + DateCreation.ToString("yyyy-MM-dd") + "' AND IDArticleCmd = '" + article_Cmd.GetDBID() + "' ; ");
                comment = comment + " " + this.Comment;
                // Updates the rows matched by the same day and article conditions as the count and
                // returns the outcome; ID is untouched.
                return SQLQuery.FnExecUpdateQuery("UPDATE `HISTORY_PertesArticles` SET `QTE` = '" + qteToAdd + "', `Comment` = ?  WHERE  DateCreation = '" + DateCreation.ToString("yyyy-MM-dd") + "' AND IDArticleCmd = '" + article_Cmd.GetDBID() + "' ; ", comment);
            }



            // ID goes in as NULL and the database generates it; the POS, device and comment are
            // bound values.
            int retValue = SQLQuery.FnExecInsertQueryREturnID("INSERT INTO `HISTORY_PertesArticles` (`ID`, `IDArticleCmd`,   `DateCreation`,   `QTE`,   `IDPOS`, `IDDevice`, `Comment`) "
    + "VALUES(NULL, '" + article_Cmd.GetDBID() + "', '" + DateCreation.ToString("yyyy-MM-dd") + "','" + QTE + "' , ?, ?, ?);", IDMainPos, IDDevice, Comment);

            // Only -1 counts as a failed insert; otherwise the returned value is stored as ID.
            if (retValue == -1) { return false; }
            this.ID = retValue;
            return true;


        }
        /* END : Méthods */

    }
}
