/*
 * Holds one article and the quantity it contributes to a promotional product.
 */
using Common.Resources.Common;

namespace Common.Resources.Objects
{
    public class PromoProduitArticle
    {
        private int DBID;
        private int IDArticleCmd;
        private double QTE;

        public PromoProduitArticle(int DBID, int IDArticleCmd, double QTE)
        {
            this.DBID = DBID;
            this.IDArticleCmd = IDArticleCmd;
            this.QTE = QTE;
        }

        public int GetDBID()
        {
            return DBID;
        }
        public double GetQTE()
        {
            return QTE;
        }
        public int GetIDArticleCMD()
        {
            return IDArticleCmd;
        }

        /// <summary>
        /// Gives the int ID as decimal text, e.g. 12 becomes "12", so it can be compared with
        /// string IDs.
        /// </summary>
        public string GetIDArticleCMDString()
        {
            return IDArticleCmd.ToString();
        }

    }
}
