/*
 * Looks up Article_bac_crudites rows by barcode, optionally limited to one POS. Values are passed
 * to SQLQuery as extra arguments for the ? placeholders rather than quoted into the SQL. The
 * single-row lookup splits the pipe-delimited result into an Article_bac_crudites object, while
 * the list method hands back raw text for active rows ordered by Libelle.
 */
using System;
using Common.Resources.Common;
using Common.Resources.Objects;

namespace Common.Resources.Managers
{
    public static class Article_bac_cruditesManager
    {

        public static string GetLibelleArticle_Bac_CruditesForBarCodeAndPOS(string barCode, string DBIDPos)
        {
            return SQLQuery.FnExecSelectQueryOneRecordReturn("SELECT Article_bac_crudites.Libelle " +
                " from Article_bac_crudites " +
                " WHERE  Article_bac_crudites.CodeBarre=? AND IDMainPos=?  ;", barCode, DBIDPos);
        }

        /// <summary>
        /// Matches the barcode across every POS and returns the single-record text from SQLQuery.
        /// </summary>
        public static string GetLibelleArticle_Bac_CruditesForBarCode(string barCode)
        {
            return SQLQuery.FnExecSelectQueryOneRecordReturn("SELECT Article_bac_crudites.Libelle " +
                " from Article_bac_crudites " +
                " WHERE  Article_bac_crudites.CodeBarre=?  ;", barCode);
        }

        /// <summary>
        /// Builds the object from ID, Libelle, the barcode that was passed in, DLC parsed as an
        /// int, and IDMainPos. An empty result means no match and gives null.
        /// </summary>
        public static Article_bac_crudites GetArticle_Bac_CruditesForBarCodeForPOS(string barCode, string DBIDPos)
        {
            string ret =
                SQLQuery.FnExecSelectQuery("SELECT ID, Libelle, DLC, IDMainPos" +
                " FROM Article_bac_crudites " +
                " WHERE Article_bac_crudites.CodeBarre=? AND IDMainPos=?  ;", barCode, DBIDPos);

            if (ret == "")
            {
                return null;
            }

            // Fields 0 to 2 come from the start of the text, which is the first row. Field 3 is
            // cut at the first ';' so the row terminator stays out of IDMainPos.
            return new Article_bac_crudites(
                ret.Split('|')[0],
                ret.Split('|')[1],
                barCode,
                int.Parse(ret.Split('|')[2]),
                ret.Split(';')[0].Split('|')[3]);
        }

       


        /// <summary>
        /// Each row is ID|Libelle|CodeBarre|DLC ending in ';'. Inactive rows are excluded.
        /// </summary>
        public static String getListArticle_bac_cruditesPerPos(string DBIDPos)
        {


            return SQLQuery.FnExecSelectQuery("SELECT ID, Libelle, CodeBarre, DLC " +
                
                " FROM Article_bac_crudites " +
                
                "WHERE " +
                "Active='1' AND " +
                "IDMainPos=? " +
                "ORDER BY Libelle  ; ", DBIDPos);

        }

      


    }
}
