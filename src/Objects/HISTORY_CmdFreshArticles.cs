/*
 * Keeps a per-day quantity of one article for a POS and a device in HISTORY_CmdFreshArticles.
 * FnSaveToDB first looks for a row with the same day and article whose MailSentToFourn is '0'. If
 * there is one, it sums the quantities and appends this comment to it; if not, it inserts a row
 * and records the generated ID. A row with another MailSentToFourn value is never merged, so a new
 * row is started beside it.
 */
using System;
using Common.Resources.Common;
using System.IO.Ports;

namespace Common.Resources.Objects
{
    public class HISTORY_CmdFreshArticles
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
        public HISTORY_CmdFreshArticles(int ID, ArticleCmd article_Cmd, String IDMainPos, DateTime DateCreation, String IDDevice, int QTE, String comment)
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
        /// Builds a new entry whose ID remains 0 until an insert in FnSaveToDB succeeds.
        /// </summary>
        public HISTORY_CmdFreshArticles( ArticleCmd article_Cmd, String IDMainPos, DateTime DateCreation, String IDDevice, int QTE, String comment)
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

            // Throws when article_Cmd is null. Otherwise it gives the label and the quantity, e.g.
            // "Milk : 6".
            return article_Cmd.GetLibelle() + " : " + QTE;
        }

        /* used for local history */
        public Boolean FnSaveToDB()
        {

            // Without an article there is no IDArticleCmd to match or insert, so the save returns
            // false.
            if (article_Cmd == null)
            {

                return false;
            }

            /* if already existing article ( between 2 dates ), simply add CmdFresh quantity, 
             * else create new entry */

            if (SQLQuery.FnExecSelectCount("SELECT COUNT(*) FROM HISTORY_CmdFreshArticles WHERE " +
                "DateCreation = '" + DateCreation.ToString("yyyy-MM-dd") + "' AND "
                + "IDArticleCmd = '" + article_Cmd.GetDBID() + "'  AND HISTORY_CmdFreshArticles.MailSentToFourn='0' ; ") > 0)
            {
                // The date is formatted to yyyy-MM-dd, so the time of day is ignored. For example,
                // a stored QTE of 10 plus a QTE of 5 is written back as 15.
                int qteToAdd = int.Parse(SQLQuery.FnExecSelectQueryOneRecordReturn("SELECT QTE FROM HISTORY_CmdFreshArticles WHERE DateCreation = '"
                    + DateCreation.ToString("yyyy-MM-dd") + "' AND IDArticleCmd = '" + article_Cmd.GetDBID() + "'   AND HISTORY_CmdFreshArticles.MailSentToFourn='0'  ; "));

                qteToAdd += QTE;
                // The stored comment gets a space and this comment appended; "a" then "b" becomes
                // "a b".
                String comment = SQLQuery.FnExecSelectQueryOneRecordReturn("SELECT Comment FROM HISTORY_CmdFreshArticles WHERE DateCreation = '"
                    + DateCreation.ToString("yyyy-MM-dd") + "' AND IDArticleCmd = '" + article_Cmd.GetDBID() + "'   AND HISTORY_CmdFreshArticles.MailSentToFourn='0'  ; ");
                comment = comment + " " + this.Comment;
                // The WHERE clause repeats the three conditions of the count so that the same row
                // is updated; the result of the update is returned.
                return SQLQuery.FnExecUpdateQuery("UPDATE `HISTORY_CmdFreshArticles` SET `QTE` = '" + qteToAdd + "', `Comment` = ?  WHERE  DateCreation = '" + DateCreation.ToString("yyyy-MM-dd") + "' AND IDArticleCmd = '" + article_Cmd.GetDBID() + "'   AND HISTORY_CmdFreshArticles.MailSentToFourn='0'  ; ", comment);
            }



            // The database assigns the ID (the statement sends NULL), and
            // FnExecInsertQueryREturnID returns it.
            int retValue = SQLQuery.FnExecInsertQueryREturnID("INSERT INTO `HISTORY_CmdFreshArticles` (`ID`, `IDArticleCmd`,   `DateCreation`,   `QTE`,   `IDPOS`, `IDDevice`, `Comment`) "
    + "VALUES(NULL, '" + article_Cmd.GetDBID() + "', '" + DateCreation.ToString("yyyy-MM-dd") + "','"  + QTE + "' , ?, ?, ?);", IDMainPos, IDDevice, Comment);

            // -1 signals a failed insert; any other value becomes this object's ID.
            if (retValue == -1) { return false; }
            this.ID = retValue;
            return true;


        }
        /* END : Méthods */

    }
}
