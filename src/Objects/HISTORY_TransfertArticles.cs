/*
 * Records article transfers from one POS to a target POS, per day, in HISTORY_TransfertArticles,
 * with fractional quantities. FnSaveToDB matches on day, article and target POS. If a row matches,
 * it adds the quantity and appends the comment to it; otherwise it inserts a row with the source
 * and target POS. Quantities are written with a dot as the decimal mark whatever the current
 * culture.
 */
using System;
using System.Globalization;
using Common.Resources.Common;
using System.IO.Ports;

namespace Common.Resources.Objects
{
    public class HISTORY_TransfertArticles
    {
        /*DB ID */
        private double ID;
        private DateTime DateCreation;

        private String IDDevice;
        private String IDEmployee;
        private String IDMainPos;
        private String IDBadgingPos;
        private String IDMainPosTarget;
        private ArticleCmd article_Cmd;
        /// <summary>
        /// A double, so a transfer can move part of a unit, e.g. 0.5.
        /// </summary>
        private double QTE;
        private String Comment = "";

        /* constructors */
        public HISTORY_TransfertArticles(int ID, ArticleCmd article_Cmd, String IDMainPos, DateTime DateCreation, String IDDevice, int QTE, String comment,String IDMainPosTarget)
        {

            this.ID = ID;

            this.article_Cmd = article_Cmd;
            this.IDMainPos = IDMainPos;
            this.DateCreation = DateCreation;
            this.IDDevice = IDDevice;
            this.QTE = QTE;
            this.Comment = comment;
            this.IDMainPosTarget = IDMainPosTarget;
        }

        /// <summary>
        /// Builds a new transfer with a fractional quantity; ID is 0 until it is inserted.
        /// </summary>
        public HISTORY_TransfertArticles(ArticleCmd article_Cmd, String IDMainPos, DateTime DateCreation, String IDDevice, double QTE, String comment,string IDMainPosTarget)
        {

            this.article_Cmd = article_Cmd;
            this.IDMainPos = IDMainPos;
            this.DateCreation = DateCreation;
            this.IDDevice = IDDevice;
            this.QTE = QTE;
            this.Comment = comment;
            this.IDMainPosTarget = IDMainPosTarget;

        }



        /* BEGIN : Méthods */
        public override String ToString()
        {

            // The double is formatted in the current culture, so 2.5 can show as "Flour : 2,5".
            return article_Cmd.GetLibelle() + " : " + QTE;
        }

        /* used for local history */
        public Boolean FnSaveToDB()
        {

            // Returns false without querying when there is no article, since its DB ID is part of
            // every match and insert.
            if (article_Cmd == null)
            {

                return false;
            }

            /* if already existing article ( between 2 dates ), simply add qte, 
             * else create new entry */

            if (SQLQuery.FnExecSelectCount("SELECT COUNT(*) FROM HISTORY_TransfertArticles WHERE " +
                "DateCreation = '" + DateCreation.ToString("yyyy-MM-dd") + "' AND "
                + "IDArticleCmd = '" + article_Cmd.GetDBID() + "' AND IDPOSTarget=? ; ", IDMainPosTarget) > 0)
            {
                // The stored QTE comes back with a dot as the decimal mark, for example "2.5", and
                // is read as such whatever the culture.
                double qteToAdd = double.Parse(SQLQuery.FnExecSelectQueryOneRecordReturn("SELECT QTE FROM HISTORY_TransfertArticles WHERE DateCreation = '"
                    + DateCreation.ToString("yyyy-MM-dd") + "' AND IDArticleCmd = '" + article_Cmd.GetDBID() + "'  AND IDPOSTarget=? ; ", IDMainPosTarget), CultureInfo.InvariantCulture);

                // For example, a stored "2.5" plus a QTE of 1.25 gives 3.75.
                qteToAdd += QTE;
                // The target POS is bound in this read too, so the comment comes from the same row
                // whose QTE was read.
                string comment = SQLQuery.FnExecSelectQueryOneRecordReturn("SELECT Comment FROM HISTORY_TransfertArticles WHERE DateCreation = '"
                    + DateCreation.ToString("yyyy-MM-dd") + "' AND IDArticleCmd = '" + article_Cmd.GetDBID() + "'  AND IDPOSTarget=? ; ", IDMainPosTarget);
                // A space joins the stored comment to this one.
                comment = comment + " " + this.Comment;
                // ToString uses the current culture, so 3.75 can come out as "3,75"; replacing ","
                // with "." sends "3.75". The comment and the target POS are bound in that order to
                // match the placeholders.
                return SQLQuery.FnExecUpdateQuery("UPDATE `HISTORY_TransfertArticles` SET `QTE` = '" + qteToAdd.ToString().Replace(",", ".") + "', `Comment` = ?  WHERE  DateCreation = '" + DateCreation.ToString("yyyy-MM-dd") + "' AND IDArticleCmd = '" + article_Cmd.GetDBID() + "'  AND IDPOSTarget=? ; ", comment, IDMainPosTarget);
            }



            // IDMainPos is written to IDPOSSource and IDMainPosTarget to IDPOSTarget. The quantity
            // gets the same comma-to-dot conversion before it is put into the text.
            int retValue = SQLQuery.FnExecInsertQueryREturnID("INSERT INTO `HISTORY_TransfertArticles` (`ID`, `IDArticleCmd`,   `DateCreation`,   `QTE`,   `IDPOSSource`, `IDDevice`, `Comment`, `IDPOSTarget`) "
    + "VALUES(NULL, '" + article_Cmd.GetDBID() + "', '" + DateCreation.ToString("yyyy-MM-dd") + "','" + QTE.ToString().Replace(",", ".") + "' , ?, ?, ?, ?);", IDMainPos, IDDevice, Comment, IDMainPosTarget);

            // -1 from the insert is taken as failure; otherwise the returned ID is stored.
            if (retValue == -1) { return false; }
            this.ID = retValue;
            return true;


        }
        /* END : Méthods */

    }
}
