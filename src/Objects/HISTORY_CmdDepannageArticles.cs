/*
 * Records a quantity of one article for a POS and a device on a given day, in the
 * HISTORY_CmdDepannageArticles table. FnSaveToDB looks for a row with the same calendar day and
 * article whose MailSentToFourn is '0'. If it finds one, it adds this quantity to that row and
 * appends this comment to it. Otherwise it inserts a new row and keeps the ID it gets back.
 */
using System;
using Common.Resources.Common;
using System.IO.Ports;

namespace Common.Resources.Objects
{
    public class HISTORY_CmdDepannageArticles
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
        public HISTORY_CmdDepannageArticles(int ID, ArticleCmd article_Cmd, String IDMainPos, DateTime DateCreation, String IDDevice, int QTE, String comment)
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
        /// Builds a new entry: ID stays 0 until FnSaveToDB inserts a row and stores the returned
        /// ID.
        /// </summary>
        public HISTORY_CmdDepannageArticles( ArticleCmd article_Cmd, String IDMainPos, DateTime DateCreation, String IDDevice, int QTE, String comment)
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

            // Needs article_Cmd to be set; for the label "Bread" and QTE 4 it returns "Bread : 4".
            return article_Cmd.GetLibelle() + " : " + QTE;
        }

        /* used for local history */
        public Boolean FnSaveToDB()
        {

            // Nothing is written without an article, because its DB ID is part of the match key on
            // both paths.
            if (article_Cmd == null)
            {

                return false;
            }

            /* if already existing article ( between 2 dates ), simply add qte, 
             * else create new entry */

            if (SQLQuery.FnExecSelectCount("SELECT COUNT(*) FROM HISTORY_CmdDepannageArticles WHERE " +
                "DateCreation = '" + DateCreation.ToString("yyyy-MM-dd") + "' AND "
                + "IDArticleCmd = '" + article_Cmd.GetDBID() + "'  AND HISTORY_CmdDepannageArticles.MailSentToFourn='0' ; ") > 0)
            {
                // Only the day of DateCreation is compared, so every save on one day for this
                // article goes into the same row whose MailSentToFourn is '0'. The stored QTE is
                // parsed as an int: a stored 3 plus a QTE of 2 gives 5.
                int qteToAdd = int.Parse(SQLQuery.FnExecSelectQueryOneRecordReturn("SELECT QTE FROM HISTORY_CmdDepannageArticles WHERE DateCreation = '"
                    + DateCreation.ToString("yyyy-MM-dd") + "' AND IDArticleCmd = '" + article_Cmd.GetDBID() + "'   AND HISTORY_CmdDepannageArticles.MailSentToFourn='0'  ; "));

                qteToAdd += QTE;
                // Joins the stored comment and this one with a space, so "late" and "urgent"
                // become "late urgent". An empty stored comment leaves a leading space.
                String comment = SQLQuery.FnExecSelectQueryOneRecordReturn("SELECT Comment FROM HISTORY_CmdDepannageArticles WHERE DateCreation = '"
                    + DateCreation.ToString("yyyy-MM-dd") + "' AND IDArticleCmd = '" + article_Cmd.GetDBID() + "'   AND HISTORY_CmdDepannageArticles.MailSentToFourn='0'  ; ");
                comment = comment + " " + this.Comment;
                // Returns the update's result; on this path ID is not changed.
                return SQLQuery.FnExecUpdateQuery("UPDATE `HISTORY_CmdDepannageArticles` SET `QTE` = '" + qteToAdd + "', `Comment` = ?  WHERE  DateCreation = '" + DateCreation.ToString("yyyy-MM-dd") + "' AND IDArticleCmd = '" + article_Cmd.GetDBID() + "'   AND HISTORY_CmdDepannageArticles.MailSentToFourn='0'  ; ", comment);
            }



            // ID is sent as NULL and the new ID comes back from the call; the POS, device and
            // comment are bound as parameters.
            int retValue = SQLQuery.FnExecInsertQueryREturnID("INSERT INTO `HISTORY_CmdDepannageArticles` (`ID`, `IDArticleCmd`,   `DateCreation`,   `QTE`,   `IDPOS`, `IDDevice`, `Comment`) "
    + "VALUES(NULL, '" + article_Cmd.GetDBID() + "', '" + DateCreation.ToString("yyyy-MM-dd") + "','"  + QTE + "' , ?, ?, ?);", IDMainPos, IDDevice, Comment);

            // A result of -1 from the insert is treated as failure and leaves ID as it was.
            if (retValue == -1) { return false; }
            this.ID = retValue;
            return true;


        }
        /* END : Méthods */

    }
}
