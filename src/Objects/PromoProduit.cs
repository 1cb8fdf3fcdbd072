/*
 * Holds a promotional product and the list of article quantities it is made of
 * (PromoProduitArticle entries). PromotionPlanning reads that list to work out quantities.
 */
using System;
using System.Collections.Generic;
using Common.Resources.Common;

namespace Common.Resources.Objects
{
    public class PromoProduit
    {
        private int DBID;
        private int IDMainPOS;
        private String nomProduit;
        private Boolean active = true;
        private String codeBarre = "";
        private List<PromoProduitArticle> lstPPA = new List<PromoProduitArticle>();
        /// <summary>
        /// Builds an object with only the ID: the name stays null and IDMainPOS stays 0.
        /// </summary>
        public PromoProduit(int DBID)
        {
            this.DBID = DBID;
        }
        public PromoProduit(int DBID, String nomProduit, int IDMainPOS)
        {
            this.DBID = DBID;
            this.nomProduit = nomProduit;
            this.IDMainPOS = IDMainPOS;


        }

        public void AddToListPPA(PromoProduitArticle p)
        {
            lstPPA.Add(p);
        }

        /// <summary>
        /// Returns the list itself, not a copy, so changes made by the caller show up here.
        /// </summary>
        public List<PromoProduitArticle> GetListPPA()
        {
            return lstPPA;
        }

        /// <summary>
        /// Replaces the list reference; later AddToListPPA calls add to the list passed in.
        /// </summary>
        public void SetlstPPA(List<PromoProduitArticle> l)
        {
            lstPPA = l;
        }
      


    }
}
