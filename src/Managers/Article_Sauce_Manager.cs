using System;
using Common.Resources.Common;

namespace Common.Resources.Managers
{
    public static class Article_Sauce_Manager
    {
        /// <summary>
        /// The sauce's stock counted that day, 0 when there is no row.
        /// </summary>
        public static int GetStockForArticleSauceAndDay(string IDSauceArticle, DateTime day)
        {
            return GetValueForArticleSauceAndDay("NombreStock", IDSauceArticle, day);
        }

        /// <summary>
        /// The sauce's portions to prepare that day, 0 when there is no row.
        /// </summary>
        public static int GetQTEAPreparerForArticleSauceAndDay(string IDSauceArticle, DateTime day)
        {
            return GetValueForArticleSauceAndDay("NombreAPreparer", IDSauceArticle, day);
        }

        private static int GetValueForArticleSauceAndDay(string column, string IDSauceArticle, DateTime day)
        {
            string value = SQLQuery.FnExecSelectQueryOneRecordReturn("SELECT " + column + " FROM HISTORY_Sauces WHERE IDSauceArticle=? AND DateCreation=? ;", IDSauceArticle, day.ToString("yyyy-MM-dd"));
            if (value == "")
            {
                return 0;
            }
            return int.Parse(value);
        }
    }
}
