/*
 * Ties a promotional product to promotion and stock-minimum date ranges. GetQTEToAddForArticleCmd
 * sums the quantities the product's entries give for one article. That sum uses only the product
 * set with SetPromoProduit; the separate list lstPP plays no part in it.
 */
using System;
using System.Collections.Generic;
using Common.Resources.Common;

namespace Common.Resources.Objects
{
    public class PromotionPlanning
    {
        private DateTime startPromo;
        private DateTime endPromo;
        private DateTime startChangeStockMin;
        private DateTime endChangeStockMin;
        private int DBID;
        private int DBIDProduit;
        private PromoProduit promoProduit;
        private List<PromoProduit> lstPP = new List<PromoProduit>();
        /// <summary>
        /// Builds an object with only the ID; the dates keep their default values and no product is
        /// set.
        /// </summary>
        public PromotionPlanning(int DBID)
        {
            this.DBID = DBID;
        }

        public PromotionPlanning(int DBID, DateTime startPromo, DateTime endPromo, int DBIDProduit, DateTime startChangeStockMin, DateTime endChangeStockMin)
        {
            this.DBID = DBID;
            this.startPromo = startPromo;
            this.endPromo = endPromo;
            this.startChangeStockMin = startChangeStockMin;
            this.endChangeStockMin = endChangeStockMin;
            this.DBIDProduit = DBIDProduit;
        }

        /// <summary>
        /// Must be called before GetQTEToAddForArticleCmd, which reads this product's list.
        /// </summary>
        public void SetPromoProduit(PromoProduit p)
        {
            this.promoProduit = p;
        }


        public void AddToListPP(PromoProduit p)
        {
            lstPP.Add(p);
        }

        public void SetListPP(List<PromoProduit> l)
        {
            lstPP = l;
        }

        /// <summary>
        /// Returns the list itself, so a caller that edits it changes this object's list.
        /// </summary>
        public List<PromoProduit> GetListPP()
        {
            return lstPP;
        }


        /// <summary>
        /// Adds up every matching entry, so duplicate entries are summed. For example, entries (12,
        /// 2.0), (12, 1.5) and (7, 4) with "12" give 3.5. The IDs are compared as text, so "012"
        /// would not match 12. With no match the result is 0.
        /// </summary>
        public double GetQTEToAddForArticleCmd(String DBIDArticleCmd)
        {
            double QTETOAdd = 0;
            foreach (PromoProduitArticle p in promoProduit.GetListPPA())
            {
                if (p.GetIDArticleCMDString() == DBIDArticleCmd)
                {
                    QTETOAdd += p.GetQTE();
                }
            }
            return QTETOAdd;
        }


    }
}
