/*
 * Links one entry of a recipe lot to an ordered article, a supplier tracing record and a quantity
 * used. TracingRecetteLot keeps a list of these, matches them by DBID and by article ID, and sums
 * their QTE to check whether an article in the lot is complete.
 */
namespace Common.Resources.Objects
{
    public class TracingRecetteLotArticleFournDate
    {
        private string DBID;
        private string IDTracingRecetteLot;
        private string IDArticleCmd;
        private string IDRecetteArticle;
        private string IDTracingFournisseurDate;
        private string barcode;
        private double QTE;

        /// <summary>
        /// The parameter order (lot, article, supplier date, quantity, recipe article) differs from
        /// the field order.
        /// </summary>
        public TracingRecetteLotArticleFournDate(string DBID, string IDTracingRecetteLot, string IDArticleCmd, string IDTracingFournisseurDate, double QTE, string IDRecetteArticle)
        {
            this.DBID = DBID;
            this.IDTracingRecetteLot = IDTracingRecetteLot;
            this.IDRecetteArticle = IDRecetteArticle;
            this.IDTracingFournisseurDate = IDTracingFournisseurDate;
            this.QTE = QTE;
            this.IDArticleCmd = IDArticleCmd;
        }

        /// <summary>
        /// TracingRecetteLot compares this value with an article ID to group and total quantities
        /// per article.
        /// </summary>
        public string GetIDArticleCmd()
        {
            return this.IDArticleCmd;
        }

        public void setQTE(double QTE)
        {
            this.QTE = QTE;
        }

        public double getQTE()
        {
            return this.QTE;
        }



        public string getbarcode()
        {
            return barcode;
        }

        public string getDBID()
        {
            return DBID;
        }

        public override string ToString()
        {
            return "";
        }

        public bool PrintBarCode()
        {
            return true;
        }

        public string GetIDTracingFournisseurDate()
        {
            return IDTracingFournisseurDate;
        }
    }
}
