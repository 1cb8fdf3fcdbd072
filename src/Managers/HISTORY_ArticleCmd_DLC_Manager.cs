/*
 * Turns the text rows SQLQuery returns for one stock history into use-by lot objects, earliest
 * use-by date first.
 */
using System.Globalization;
using System.Collections.Generic;
using Common.Resources.Common;
using Common.Resources.Objects;

namespace Common.Resources.Managers
{
    public static class HISTORY_ArticleCmd_DLC_Manager
    {
        /// <summary>
        /// The use-by lots counted with a stock history; an empty list when there is none.
        /// </summary>
        public static List<HISTORY_ArticleCmd_DLC> getListDLCForArticleCMDID(string IDHistoryArticleCmd)
        {
            List<HISTORY_ArticleCmd_DLC> list = new List<HISTORY_ArticleCmd_DLC>();
            string text = SQLQuery.FnExecSelectQuery("SELECT ID, Stock, DLC FROM HISTORY_article_cmd_StockDLC WHERE IDHistoryArticleCmd=? ORDER BY DLC ;", IDHistoryArticleCmd);
            // TrimEnd drops the last ';' so Split gives one entry per row; an empty answer,
            // including that of a failed query, splits into one "" entry that is skipped, giving
            // an empty list.
            foreach (string row in text.TrimEnd(';').Split(';'))
            {
                if (row != "")
                {
                    string[] fields = row.Split('|');
                    // The invariant culture matches SQLQuery's '.' decimals whatever the current
                    // culture, so "3.5" parses under fr-BE too.
                    list.Add(new HISTORY_ArticleCmd_DLC(fields[0], double.Parse(fields[1], CultureInfo.InvariantCulture), TranslateDate.TranslateStringToDateTime(fields[2])));
                }
            }
            return list;
        }
    }
}
