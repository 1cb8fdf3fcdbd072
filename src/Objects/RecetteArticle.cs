/*
 * Holds one ingredient line of a recipe: an article ID, the recipe ID, a quantity that can be
 * changed, and an optional display name.
 */
using System;
using Common.Resources.Common;

namespace Common.Resources.Objects
{
    public class RecetteArticle
    {
        private String DBID;
        private String IDArticle;
        private String IDRecette;
        private double QTE;
        private String articleName;
        private String barcode;

        /// <summary>
        /// Builds a line without a name, so articleName stays null and ToString returns null.
        /// </summary>
        public RecetteArticle(String DBID, String IDArticle, String IDRecette, double QTE)
        {
            this.DBID = DBID;
            this.IDArticle = IDArticle;
            this.IDRecette = IDRecette;
            this.QTE = QTE;

        }
        /// <summary>
        /// Same as the four-argument constructor, but also stores the name that ToString returns.
        /// </summary>
        public RecetteArticle(String DBID, String IDArticle, String IDRecette, double QTE, String articleName)
        {
            this.DBID = DBID;
            this.IDArticle = IDArticle;
            this.IDRecette = IDRecette;
            this.QTE = QTE;
            this.articleName = articleName;

        }
        /// <summary>
        /// Recette matches on this value with string equality in getQTEArticleForArticleID.
        /// </summary>
        public String GetIDArticle()
        {
            return IDArticle;
        }
        public override string ToString()
        {
            return articleName;
        }

        public String getDBID()
        {
            return DBID;
        }

        /// <summary>
        /// Changes the quantity in place, and Recette objects that hold this line see the new
        /// value.
        /// </summary>
        public void setQTE(double q)
        {
            QTE = q;
        }

        public double getQTE()
        {
            return QTE;
        }
    }
}
