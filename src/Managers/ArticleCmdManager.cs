/*
 * Reads order articles for a point of sale. It builds SQL from Article_cmd joined to POS and turns
 * the pipe-delimited, ';'-terminated rows that SQLQuery returns into ArticleCmd objects. List
 * queries select nine columns, which GetArticleLightWithoutStock parses row by row. Single-article
 * lookups add PrixAchat and Reference and go through GetArticle, which also attaches the article's
 * HISTORY_article_cmd entry for today. First/next/previous lookups walk active articles by Ordre,
 * and the variants named WithoutStock skip articles that already have a history row dated today.
 * String arguments pass through EscapeSqlValue before being quoted into the SQL.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using Common.Resources.Common;
using Common.Resources.Objects;

namespace Common.Resources.Managers
{
    public static class ArticleCmdManager
    {

        /// <summary>
        /// Doubles backslashes and single quotes so a value can sit inside a '...' SQL literal; null
        /// passes through unchanged and concatenates as an empty string.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// Returns the Libelle of the Article_cmd row with this ID, exactly as the single-record
        /// text comes back from SQLQuery.
        /// </summary>
        public static string GetArticleLibelleForID(String ID)
        {
                           
                return SQLQuery.FnExecSelectQueryOneRecordReturn("SELECT Article_cmd.Libelle " +
                    "FROM Article_cmd  " +
                    "WHERE Article_cmd.ID='" + EscapeSqlValue(ID) + "' ;");
             

        }

        /// <summary>
        /// Loads one article in the eleven-column shape GetArticle expects, so the result carries
        /// PrixAchat, Reference and today's history. The WHERE join with POS means an article whose
        /// IDMainPos has no POS row yields an empty result and therefore null.
        /// </summary>
        public static ArticleCmd GetARticleCmdForID(int ID)
        {
            


                   return GetArticle(SQLQuery.FnExecSelectQuery("SELECT Article_cmd.ID, Article_cmd.IDArticle ,IDMainPos, Libelle, Ordre, StockMin, Arrondis, " +
                    " POS.LongName, DLC, Article_cmd.PrixAchat, Article_cmd.Reference " +
                    " FROM Article_cmd," +
                    " POS WHERE POS.ID=Article_cmd.IDMainPos " +
                    "AND Article_cmd.ID='" + ID.ToString() + "' ;"));



        }

        public static string GetFournisseurIDFromDBForArticleID(String ID)
        {

            String ret = SQLQuery.FnExecSelectQueryOneRecordReturn("SELECT IDFournisseur FROM Article_cmd WHERE Article_cmd.ID='" + EscapeSqlValue(ID) + "' ; ");
            
            // An empty result, or one containing "erreur" or "error" in any letter case, is
            // reported as an empty string rather than as a supplier ID.
            if(ret != "" && !ret.ToLower().Contains("erreur") && ! ret.ToLower().Contains("error")){
                return ret;
            }
            return "";
        }


        /// <summary>
        /// Builds objects from the label-filtered list of active articles whose supplier has both
        /// isFournDepannage and isFournisseurInterne set to '1'.
        /// </summary>
        public static List<ArticleCmd> GetFilteredListArticleDepannageInternalAsObjectsCmdForPOS(string IDPOS, string filter)
        {

            List<ArticleCmd> tmp = new List<ArticleCmd>();


            string separator = ";";

            string distantDbArticleCmds = getFilteredListArticleCmdDepannageInternalForPOS(IDPOS, filter);

            // Every row ends with ';', so counting separators counts rows. For example
            // "1|...;2|...;" gives 2, and an empty result gives 0 and an empty list.
            int amount = (distantDbArticleCmds.Length - distantDbArticleCmds.Replace(separator, "").Length) / separator.Length;

            for (int i = 0; i < amount; i++)
            {
                // Split(';') leaves an empty element after the final ';', and the row count stops
                // before it. Each piece is one nine-field row without its terminator.
                tmp.Add(GetArticleLightWithoutStock(distantDbArticleCmds.Split(';')[i]));
            }


            return tmp;



        }

        /// <summary>
        /// Same construction as above, fed by the label-filtered Depannage list whose supplier has
        /// isFournisseurInterne='0'.
        /// </summary>
        public static List<ArticleCmd> GetFilteredListArticleDepannageAsObjectsCmdForPOS(string IDPOS, string filter)
        {

            List<ArticleCmd> tmp = new List<ArticleCmd>();


            string separator = ";";

            string distantDbArticleCmds = getFilteredListArticleCmdDepannageForPOS(IDPOS, filter);

            int amount = (distantDbArticleCmds.Length - distantDbArticleCmds.Replace(separator, "").Length) / separator.Length;

            for (int i = 0; i < amount; i++)
            {
                tmp.Add(GetArticleLightWithoutStock(distantDbArticleCmds.Split(';')[i]));
            }


            return tmp;



        }

        /// <summary>
        /// Same construction, fed by the label-filtered list of every active article of the POS.
        /// </summary>
        public static List<ArticleCmd> GetFilteredListArticleAsObjectsCmdForPOS(string IDPOS, string filter)
        {

            List<ArticleCmd> tmp = new List<ArticleCmd>();


            string separator = ";";

            string distantDbArticleCmds = getFilteredListArticleCmdForPOS(IDPOS, filter);

            int amount = (distantDbArticleCmds.Length - distantDbArticleCmds.Replace(separator, "").Length) / separator.Length;

            for (int i = 0; i < amount; i++)
            {
                tmp.Add(GetArticleLightWithoutStock(distantDbArticleCmds.Split(';')[i]));
            }


            return tmp;



        }

        /// <summary>
        /// Same construction, limited to label-filtered active articles with isExtraFresh='1'.
        /// </summary>
        public static List<ArticleCmd> GetFilteredListFreshArticleAsObjectsCmdForPOS(string IDPOS, string filter)
        {

            List<ArticleCmd> tmp = new List<ArticleCmd>();


            string separator = ";";

            string distantDbArticleCmds = getFilteredListFreshArticleCmdForPOS(IDPOS, filter);

            int amount = (distantDbArticleCmds.Length - distantDbArticleCmds.Replace(separator, "").Length) / separator.Length;

            for (int i = 0; i < amount; i++)
            {
                tmp.Add(GetArticleLightWithoutStock(distantDbArticleCmds.Split(';')[i]));
            }


            return tmp;



        }

        /// <summary>
        /// Unfiltered list of active isExtraFresh='1' articles for the POS, in Ordre order.
        /// </summary>
        public static List<ArticleCmd> GetListFreshArticleAsObjectsCmdForPOS(string IDPOS)
        {

            List<ArticleCmd> tmp = new List<ArticleCmd>();


            string separator = ";";

            string distantDbArticleCmds = getListFreshArticleCmdForPOS(IDPOS);

            int amount = (distantDbArticleCmds.Length - distantDbArticleCmds.Replace(separator, "").Length) / separator.Length;

            for (int i = 0; i < amount; i++)
            {
                tmp.Add(GetArticleLightWithoutStock(distantDbArticleCmds.Split(';')[i]));
            }


            return tmp;



        }



        /// <summary>
        /// Unfiltered counterpart of the internal Depannage list: supplier flags
        /// isFournDepannage='1' and isFournisseurInterne='1'.
        /// </summary>
        public static List<ArticleCmd> GetListArticleDepannageInternalAsObjectsCmdForPOS(string IDPOS)
        {

            List<ArticleCmd> tmp = new List<ArticleCmd>();


            string separator = ";";

            string distantDbArticleCmds = getListArticleCmdDepannageInternalForPOS(IDPOS);

            int amount = (distantDbArticleCmds.Length - distantDbArticleCmds.Replace(separator, "").Length) / separator.Length;

            for (int i = 0; i < amount; i++)
            {
                tmp.Add(GetArticleLightWithoutStock(distantDbArticleCmds.Split(';')[i]));
            }


            return tmp;



        }


        /// <summary>
        /// Unfiltered Depannage list for suppliers with isFournisseurInterne='0'.
        /// </summary>
        public static List<ArticleCmd> GetListArticleDepannageAsObjectsCmdForPOS(string IDPOS)
        {

            List<ArticleCmd> tmp = new List<ArticleCmd>();


            string separator = ";";

            string distantDbArticleCmds = getListArticleCmdDepannageForPOS(IDPOS);

            int amount = (distantDbArticleCmds.Length - distantDbArticleCmds.Replace(separator, "").Length) / separator.Length;

            for (int i = 0; i < amount; i++)
            {
                tmp.Add(GetArticleLightWithoutStock(distantDbArticleCmds.Split(';')[i]));
            }


            return tmp;



        }

        /// <summary>
        /// Every active article of the POS as light objects, with no price, reference or history
        /// attached.
        /// </summary>
        public static List<ArticleCmd> GetListArticleAsObjectsCmdForPOS(string IDPOS)
        {

            List<ArticleCmd> tmp = new List<ArticleCmd>();


            string separator = ";";

            string distantDbArticleCmds = getListArticleCmdForPOS(IDPOS);

            int amount = (distantDbArticleCmds.Length - distantDbArticleCmds.Replace(separator, "").Length) / separator.Length;

            for (int i = 0; i < amount; i++)
            {
                tmp.Add(GetArticleLightWithoutStock(distantDbArticleCmds.Split(';')[i]));
            }


            return tmp;



        }



        public static int GetAmountArticlesForPOS(String IDMainPOS )
        {

            // Counts only active rows whose IDMainPos matches; inactive articles are not included.
            return SQLQuery.FnExecSelectCount("SELECT COUNT(*) FROM Article_cmd WHERE Article_cmd.Active='1' AND Article_cmd.IDMainPos='" + EscapeSqlValue(IDMainPOS) + "' ; ");


        }

        /// <summary>
        /// Finds the next active article, in Ordre order, that has no HISTORY_article_cmd row dated
        /// today. Ordre may equal CurrentOrder as long as the ID differs, so articles sharing an
        /// Ordre are still reached. For example, with A and B at Ordre 3 and C at 4, a call from A
        /// returns B when B has no entry today, otherwise C.
        /// </summary>
        public static ArticleCmd GetNextArticleForPOSWithoutStock(int CurrentOrder, string IDMainPOS, string currentDBID)
        {

            return GetArticle(SQLQuery.FnExecSelectQuery("SELECT Article_cmd.ID, Article_cmd.IDArticle ,IDMainPos, Libelle, Ordre, StockMin, Arrondis,  " +
                    " POS.LongName, DLC, Article_cmd.PrixAchat, Article_cmd.Reference " +
                " FROM Article_cmd," +
                " POS WHERE POS.ID=Article_cmd.IDMainPos " +
                "AND Article_cmd.Ordre>='" + CurrentOrder.ToString() + "' AND Article_cmd.ID<>'" + EscapeSqlValue(currentDBID) + "' " +
                "  AND Article_cmd.IDMainPOS='" + EscapeSqlValue(IDMainPOS) + "' " +
                " AND Article_cmd.Active='1' " +
                "        " +
                "AND(SELECT COUNT(*) FROM HISTORY_article_cmd WHERE HISTORY_article_cmd.IDArticleCmd = Article_cmd.ID AND HISTORY_article_cmd.DateCreation = '" + DateTime.Today.ToString("yyyy-MM-dd") + "') = 0 ORDER BY Ordre ASC LIMIT 1"));

        }

        /// <summary>
        /// Returns the active article with the smallest Ordre strictly greater than CurrentOrder,
        /// whatever its history. An article sharing the current Ordre is not returned.
        /// </summary>
        public static ArticleCmd GetNextArticleForPOS(int CurrentOrder, string IDMainPOS)
        {



            return GetArticle(SQLQuery.FnExecSelectQuery("SELECT Article_cmd.ID, Article_cmd.IDArticle ,IDMainPos, Libelle, Ordre, StockMin, Arrondis, " +
                    " POS.LongName, DLC, Article_cmd.PrixAchat, Article_cmd.Reference" +
                " FROM Article_cmd," +
                " POS WHERE POS.ID=Article_cmd.IDMainPos " +
                "AND Article_cmd.Ordre>'" + CurrentOrder.ToString() + "' " +
                "  AND Article_cmd.IDMainPOS='" + EscapeSqlValue(IDMainPOS) + "' " +
                " AND Article_cmd.Active='1' " +
                "ORDER BY Ordre ASC LIMIT 1"));

        }



        /// <summary>
        /// Starting point of the walk: the active article with the lowest Ordre, whether or not it
        /// has a history row today.
        /// </summary>
        public static ArticleCmd GetFirstArticleForPOS(string IDMainPOS)
        {

            return GetArticle(SQLQuery.FnExecSelectQuery("SELECT Article_cmd.ID, Article_cmd.IDArticle, IDMainPos, Libelle, Ordre, StockMin, Arrondis,  " +
                    " POS.LongName, DLC, Article_cmd.PrixAchat, Article_cmd.Reference" +
                " FROM Article_cmd," +
                " POS WHERE POS.ID=Article_cmd.IDMainPos " +
                "  AND Article_cmd.IDMainPOS='" + EscapeSqlValue(IDMainPOS) + "' " +
                " AND Article_cmd.Active='1' " +
                "ORDER BY Ordre ASC LIMIT 1 ; "));

        }

        /// <summary>
        /// Lowest-Ordre active article that has no HISTORY_article_cmd row for today's date, or
        /// null once every article has one.
        /// </summary>
        public static ArticleCmd GetFirstArticleForPOSWithoutStock(string IDMainPOS)
        {

            return GetArticle(SQLQuery.FnExecSelectQuery("SELECT Article_cmd.ID, Article_cmd.IDArticle, IDMainPos, Libelle, Ordre, StockMin, Arrondis,  " +
                    " POS.LongName, DLC, Article_cmd.PrixAchat, Article_cmd.Reference" +
                " FROM Article_cmd," +
                " POS WHERE POS.ID=Article_cmd.IDMainPos " +
                "  AND Article_cmd.IDMainPOS='" + EscapeSqlValue(IDMainPOS) + "' " +
                " AND Article_cmd.Active='1' " +
                "AND(SELECT COUNT(*) FROM HISTORY_article_cmd WHERE HISTORY_article_cmd.IDArticleCmd = Article_cmd.ID AND HISTORY_article_cmd.DateCreation = '" + DateTime.Today.ToString("yyyy-MM-dd") + "') = 0 ORDER BY Ordre ASC LIMIT 1 ; "));

        }

     

        /// <summary>
        /// Parses one pipe-delimited record. Fields 0 to 8 are required, and 5 and 6 are parsed as
        /// doubles with a '.' decimal.
        /// </summary>
        public static ArticleCmd GetArticle(String hayStack)
        {
            // An empty query result means no row matched, and it is reported as null instead of
            // being parsed.
            if(hayStack == "")
            {
                return null;
            }
            // The stored decimals come with a '.', and are read as such whatever the culture.
            ArticleCmd  theObject = new ArticleCmd(
            hayStack.Split('|')[0],
            hayStack.Split('|')[1],
            hayStack.Split('|')[2],
            hayStack.Split('|')[3],
            int.Parse(hayStack.Split('|')[4]),
            double.Parse(hayStack.Split('|')[5], CultureInfo.InvariantCulture),
            double.Parse(hayStack.Split('|')[6], CultureInfo.InvariantCulture),
            hayStack.Split('|')[7],
            int.Parse(hayStack.Split('|')[8])
       
            );

            

            // Field 9 is PrixAchat. When that field is empty the price stays 0.0 instead of the
            // parse failing.
            double PRIX_ACHAT = 0.0;
            if (hayStack.Split('|')[9] != null && hayStack.Split('|')[9] != "")
            {

                PRIX_ACHAT = double.Parse(hayStack.Split('|')[9], CultureInfo.InvariantCulture);

            }
            theObject.setPrix(PRIX_ACHAT);

            // The result ends with the row's ";", which is not part of the reference.
            theObject.setRefererence(hayStack.Split('|')[10].TrimEnd(';'));


            // Attaches today's history entry for this article. SetListDLC runs only when an entry
            // was found, which the null check guards.
            theObject.SetHISTORY_ArticleCmd(HISTORY_ArticleCmdManager.GetHISTORY_ArticleCmdForIDAndDate(theObject.GetDBID(),DateTime.Today));

            if(theObject.HISTORY_ArticleCmd != null)
            {
                theObject.HISTORY_ArticleCmd.SetListDLC();
            }
            return theObject;


        }


        /// <summary>
        /// Parses the nine-column rows of the list queries. Positions follow the SELECT order
        /// ID|IDArticle|IDMainPos|Libelle|Ordre|StockMin|Arrondis|LongName|DLC. For example,
        /// "12|34|2|Carottes|5|3.5|1|Cuisine|2" gives Ordre 5, StockMin 3.5, Arrondis 1 and DLC 2.
        /// The doubles are read with a '.' decimal.
        /// </summary>
        public static ArticleCmd GetArticleLightWithoutStock(String hayStack)
        {
            if (hayStack == "")
            {
                return null;
            }
            return (new ArticleCmd(
            hayStack.Split('|')[0],
            hayStack.Split('|')[1],
            hayStack.Split('|')[2],
            hayStack.Split('|')[3],
            int.Parse(hayStack.Split('|')[4]),
            double.Parse(hayStack.Split('|')[5], CultureInfo.InvariantCulture),
            double.Parse(hayStack.Split('|')[6], CultureInfo.InvariantCulture),
            hayStack.Split('|')[7],
            int.Parse(hayStack.Split('|')[8])
            ));




        }

        /// <summary>
        /// Builds one display line from a list row, using field 3 (Libelle) and field 0 (the
        /// article ID) to read today's stock and quantity to order.
        /// </summary>
        public static String GetArticleLightForStockCommanderListing(String hayStack)
        {
            if (hayStack == "")
            {
                return null;
            }
            
            // The label is padded to 25 characters, so "Carottes" with stock 4 and 2 to order
            // gives "Carottes" followed by 17 spaces and " (S:4 | AC:2)". The stock is a double
            // written with the current culture.
            return hayStack.Split('|')[3].PadRight(25)+" (S:"+GetStockForArticleCmdAndDay(hayStack.Split('|')[0],DateTime.Today)+" | AC:" + GetQTEACommanderForArticleCmdAndDay(hayStack.Split('|')[0], DateTime.Today) + ")";
            



        }


        /// <summary>
        /// Label-filtered list of active isExtraFresh='1' articles, returned as raw row text for
        /// the caller to parse.
        /// </summary>
        public static String getFilteredListFreshArticleCmdForPOS(string IDMainPOS, string filter)
        {


            return SQLQuery.FnExecSelectQuery("SELECT Article_cmd.ID, Article_cmd.IDArticle, IDMainPos, Libelle, Ordre, StockMin, Arrondis,  POS.LongName, DLC " +
                " FROM Article_cmd, POS WHERE POS.ID=Article_cmd.IDMainPos  " +
                "  AND Article_cmd.IDMainPOS='" + EscapeSqlValue(IDMainPOS) + "' " +

                " AND Article_cmd.Active='1' AND Article_cmd.isExtraFresh='1' " +
                " AND Article_cmd.Libelle LIKE '__%__" + EscapeSqlValue(filter) + "__%__' " +
                " ORDER BY Ordre ASC  ; ");

        }

        /// <summary>
        /// Joins StockCmd_Fournisseurs through IDFournisseur. Only articles whose supplier row has
        /// isFournDepannage='1' and isFournisseurInterne='1' are kept, and an article with no
        /// matching supplier row drops out.
        /// </summary>
        public static String getFilteredListArticleCmdDepannageInternalForPOS(string IDMainPOS, string filter)
        {


            return SQLQuery.FnExecSelectQuery("SELECT Article_cmd.ID, Article_cmd.IDArticle, IDMainPos, Libelle, Ordre, StockMin, Arrondis,  POS.LongName, DLC " +
                " FROM Article_cmd, POS, StockCmd_Fournisseurs WHERE POS.ID=Article_cmd.IDMainPos  " +
                "  AND Article_cmd.IDMainPOS='" + EscapeSqlValue(IDMainPOS) + "' " +

                " AND Article_cmd.Active='1' AND " +
                "    Article_cmd.Libelle LIKE '__%__" + EscapeSqlValue(filter) + "__%__' " +
                "AND Article_cmd.IDFournisseur=StockCmd_Fournisseurs.ID AND StockCmd_Fournisseurs.isFournDepannage='1' AND StockCmd_Fournisseurs.isFournisseurInterne='1' " +
                "  ORDER BY Article_cmd.Ordre ASC  ; ");

        }

        /// <summary>
        /// Same join as the internal variant, but keeps suppliers with isFournisseurInterne='0'.
        /// </summary>
        public static String getFilteredListArticleCmdDepannageForPOS(string IDMainPOS, string filter)
        {


            return SQLQuery.FnExecSelectQuery("SELECT Article_cmd.ID, Article_cmd.IDArticle, IDMainPos, Libelle, Ordre, StockMin, Arrondis,  POS.LongName, DLC " +
                " FROM Article_cmd, POS, StockCmd_Fournisseurs WHERE POS.ID=Article_cmd.IDMainPos  " +
                "  AND Article_cmd.IDMainPOS='" + EscapeSqlValue(IDMainPOS) + "' " +

                " AND Article_cmd.Active='1' AND " +
                "    Article_cmd.Libelle LIKE '__%__" + EscapeSqlValue(filter) + "__%__' " +
                "AND Article_cmd.IDFournisseur=StockCmd_Fournisseurs.ID AND StockCmd_Fournisseurs.isFournDepannage='1' AND StockCmd_Fournisseurs.isFournisseurInterne='0' " +
                "  ORDER BY Article_cmd.Ordre ASC  ; ");

        }

        public static String getFilteredListArticleCmdForPOS(string IDMainPOS, string filter)
        {


            return SQLQuery.FnExecSelectQuery("SELECT Article_cmd.ID, Article_cmd.IDArticle, IDMainPos, Libelle, Ordre, StockMin, Arrondis,  POS.LongName, DLC " +
                " FROM Article_cmd, POS WHERE POS.ID=Article_cmd.IDMainPos  " +
                "  AND Article_cmd.IDMainPOS='" + EscapeSqlValue(IDMainPOS) + "' " +

                " AND Article_cmd.Active='1' AND " +
                "    Article_cmd.Libelle LIKE '__%__" + EscapeSqlValue(filter) + "__%__' " +
                  "  ORDER BY Ordre ASC  ; ");

        }

        /// <summary>
        /// Raw nine-column text of every active article of the POS, ordered by Ordre.
        /// </summary>
        public static String getListArticleCmdForPOS(string IDMainPOS)
        {


            return SQLQuery.FnExecSelectQuery("SELECT Article_cmd.ID, Article_cmd.IDArticle, IDMainPos, Libelle, Ordre, StockMin, Arrondis,  POS.LongName, DLC " +
                " FROM Article_cmd, POS WHERE POS.ID=Article_cmd.IDMainPos  " +
                "  AND Article_cmd.IDMainPOS='" + EscapeSqlValue(IDMainPOS) + "' " +

                " AND Article_cmd.Active='1' " +
                "ORDER BY Ordre ASC  ; ");

        }



        /// <summary>
        /// Raw text of active articles whose supplier has isFournDepannage='1' and
        /// isFournisseurInterne='1'.
        /// </summary>
        public static String getListArticleCmdDepannageInternalForPOS(string IDMainPOS)
        {


            return SQLQuery.FnExecSelectQuery("SELECT Article_cmd.ID, Article_cmd.IDArticle, IDMainPos, Libelle, Ordre, StockMin, Arrondis,  POS.LongName, DLC " +
                " FROM Article_cmd, POS, StockCmd_Fournisseurs WHERE POS.ID=Article_cmd.IDMainPos  " +
                "  AND Article_cmd.IDMainPOS='" + EscapeSqlValue(IDMainPOS) + "' " +

                " AND Article_cmd.Active='1' " +
                "AND Article_cmd.IDFournisseur=StockCmd_Fournisseurs.ID AND StockCmd_Fournisseurs.isFournDepannage='1' AND StockCmd_Fournisseurs.isFournisseurInterne='1' " +
                "  ORDER BY Article_cmd.Ordre ASC  ; ");

        }

        /// <summary>
        /// Raw text of active articles whose supplier has isFournDepannage='1' and
        /// isFournisseurInterne='0'.
        /// </summary>
        public static String getListArticleCmdDepannageForPOS(string IDMainPOS)
        {


            return SQLQuery.FnExecSelectQuery("SELECT Article_cmd.ID, Article_cmd.IDArticle, IDMainPos, Libelle, Ordre, StockMin, Arrondis,  POS.LongName, DLC " +
                " FROM Article_cmd, POS, StockCmd_Fournisseurs WHERE POS.ID=Article_cmd.IDMainPos  " +
                "  AND Article_cmd.IDMainPOS='" + EscapeSqlValue(IDMainPOS) + "' " +

                " AND Article_cmd.Active='1' " +
                "AND Article_cmd.IDFournisseur=StockCmd_Fournisseurs.ID AND StockCmd_Fournisseurs.isFournDepannage='1' AND StockCmd_Fournisseurs.isFournisseurInterne='0' " +
                "  ORDER BY Article_cmd.Ordre ASC  ; ");

        }

        /// <summary>
        /// Raw text of active isExtraFresh='1' articles of the POS.
        /// </summary>
        public static String getListFreshArticleCmdForPOS(string IDMainPOS)
        {


            return SQLQuery.FnExecSelectQuery("SELECT Article_cmd.ID, Article_cmd.IDArticle, IDMainPos, Libelle, Ordre, StockMin, Arrondis,  POS.LongName, DLC " +
                " FROM Article_cmd, POS WHERE POS.ID=Article_cmd.IDMainPos  " +
                "  AND Article_cmd.IDMainPOS='" + EscapeSqlValue(IDMainPOS) + "' " +

                " AND Article_cmd.Active='1' AND Article_cmd.isExtraFresh='1' " +

                  "  ORDER BY Ordre ASC  ; ");

        }


        /// <summary>
        /// Same nine columns as the other list queries, so GetArticleLightWithoutStock can parse
        /// it. It keeps only active articles with no HISTORY_article_cmd row dated today.
        /// </summary>
        public static String getListArticleCmdForPOSWithNoStock(string IDMainPOS)
        {


            return SQLQuery.FnExecSelectQuery("SELECT Article_cmd.ID, Article_cmd.IDArticle, Article_cmd.IDMainPos, Libelle, Ordre, StockMin, Arrondis,  POS.LongName " +
                                              ", DLC" +

                                " FROM Article_cmd, POS WHERE POS.ID = Article_cmd.IDMainPos  " +
                                "  AND Article_cmd.IDMainPOS = '" + EscapeSqlValue(IDMainPOS) + "' " +

                                " AND Article_cmd.Active = '1' " +

                                "AND(SELECT COUNT(*) FROM HISTORY_article_cmd WHERE HISTORY_article_cmd.IDArticleCmd = Article_cmd.ID AND HISTORY_article_cmd.DateCreation = '" + DateTime.Today.ToString("yyyy-MM-dd") + "') = 0" +
                                "  ORDER BY Ordre ASC  ; ");

        }


        /// <summary>
        /// Returns four columns, Libelle|NombreStock|NombreACommander|Ordre, not the ArticleCmd
        /// shape. Only articles that already have a history row for today appear.
        /// </summary>
        public static String getListArticleCmdForPOSWithCmdAndStockForToday(string IDMainPOS)
        {


            return SQLQuery.FnExecSelectQuery("SELECT  Libelle, HISTORY_article_cmd.NombreStock , HISTORY_article_cmd.NombreACommander , Ordre " +

                                " FROM Article_cmd, HISTORY_article_cmd WHERE Article_cmd.IDMainPOS='" + EscapeSqlValue(IDMainPOS) + "' " +

                                " AND Article_cmd.Active='1' AND HISTORY_article_cmd.IDArticleCmd=Article_cmd.ID  AND HISTORY_article_cmd.DateCreation='" + DateTime.Today.ToString("yyyy-MM-dd") + "'" +

                                "  ORDER BY Ordre ASC; ");

        }

        /// <summary>
        /// No history row for that day gives 0. Otherwise NombreStock is parsed with a '.' decimal.
        /// </summary>
        public static Double GetStockForArticleCmdAndDay(String DBIDCmd,DateTime day)
        {

            string stockDB = SQLQuery.FnExecSelectQueryOneRecordReturn("SELECT  NombreStock  FROM HISTORY_article_cmd WHERE IDArticleCmd='" + EscapeSqlValue(DBIDCmd) + "' AND DateCreation='" + day.ToString("yyyy-MM-dd") + "'  ;");

            if (stockDB == "")
            {
                return 0;
            }

            return Double.Parse(stockDB, CultureInfo.InvariantCulture);


        }

        /// <summary>
        /// Reads NombreACommander for that day, or 0 when the day has no history row.
        /// </summary>
        public static int GetQTEACommanderForArticleCmdAndDay(string DBIDCmd, DateTime day)
        {

            String stockDB = SQLQuery.FnExecSelectQueryOneRecordReturn("SELECT  NombreACommander  FROM HISTORY_article_cmd WHERE IDArticleCmd='" + EscapeSqlValue(DBIDCmd) + "' AND DateCreation='" + day.ToString("yyyy-MM-dd") + "'   ;");

            if (stockDB == "")
            {
                return 0;
            }

            return int.Parse(stockDB.Replace('.', ','));
        }

        /// <summary>
        /// Same lookup as above. The value is parsed as an int with the current culture, and an
        /// empty result gives 0.
        /// </summary>
        public static int GetRecalculQTEACommanderForArticleCmdAndDay(String DBIDCmd, DateTime day)
        {

            String stockDB = SQLQuery.FnExecSelectQueryOneRecordReturn("SELECT NombreACommander FROM HISTORY_article_cmd WHERE IDArticleCmd='"+EscapeSqlValue(DBIDCmd)+ "' AND DateCreation='" + day.ToString("yyyy-MM-dd") + "' ;");

            if (stockDB == "")
            {
                return 0;
            }

            return int.Parse(stockDB);
          
        }


        /// <summary>
        /// Walks backwards: the active article with the highest Ordre strictly below CurrentOrder
        /// that has no history row today. Articles sharing the current Ordre are not returned.
        /// </summary>
        public static ArticleCmd GetPreviousArticleForPOSWithoutStock(int CurrentOrder, string IDMainPOS)
        {

            return GetArticle(SQLQuery.FnExecSelectQuery("SELECT Article_cmd.ID, Article_cmd.IDArticle ,IDMainPos, Libelle, Ordre, StockMin, Arrondis,  " +
                        " POS.LongName, DLC, Article_cmd.PrixAchat, Article_cmd.Reference" +
                " FROM Article_cmd," +
                " POS WHERE POS.ID=Article_cmd.IDMainPos " +
                "AND Article_cmd.Ordre<'" + CurrentOrder.ToString() + "' " +
                "  AND Article_cmd.IDMainPOS='" + EscapeSqlValue(IDMainPOS) + "' " +
                " AND Article_cmd.Active='1' " +

                        "AND(SELECT COUNT(*) FROM HISTORY_article_cmd WHERE HISTORY_article_cmd.IDArticleCmd = Article_cmd.ID AND HISTORY_article_cmd.DateCreation = '" + DateTime.Today.ToString("yyyy-MM-dd") + "') = 0" +
                "  ORDER BY Ordre DESC LIMIT 1"));

        }

        /// <summary>
        /// Previous active article by Ordre, strictly below CurrentOrder, whatever its history.
        /// </summary>
        public static ArticleCmd GetPreviousArticleForPOS(int CurrentOrder, string IDMainPOS)
        {


            return GetArticle(SQLQuery.FnExecSelectQuery("SELECT Article_cmd.ID, Article_cmd.IDArticle ,IDMainPos, Libelle, Ordre, StockMin, Arrondis,  " +
                        " POS.LongName , DLC, Article_cmd.PrixAchat, Article_cmd.Reference FROM Article_cmd, POS WHERE POS.ID=Article_cmd.IDMainPos " +
                "AND Article_cmd.Ordre<'" + CurrentOrder.ToString() + "' " +
                "  AND Article_cmd.IDMainPOS='" + EscapeSqlValue(IDMainPOS) + "' " +
                " AND Article_cmd.Active='1' " +

                "ORDER BY Ordre DESC LIMIT 1"));

        }





        /// <summary>
        /// Returns StockMin as text with '.' turned into ',', so "2.5" becomes "2,5". A missing row
        /// gives "0".
        /// </summary>
        public static string getStockMinForIDArticle(string iDArticleCmd)
        {
            string minStock = SQLQuery.FnExecSelectQueryOneRecordReturn("SELECT  StockMin  FROM Article_cmd WHERE ID='" + EscapeSqlValue(iDArticleCmd) + "'     ;");

            if (minStock == "")
            {
                return "0";
            }

            return minStock.Replace('.', ',');

        }
    }
}
