using System;
using System.Globalization;
using Common.Resources.Common;
using Common.Resources.Objects;

namespace Common.Resources.Managers
{
    public static class HISTORY_ArticleCmdManager
    {
        /// <summary>
        /// The article's HISTORY_article_cmd row of that day, or null when there is none.
        /// </summary>
        public static HISTORY_ArticleCmd GetHISTORY_ArticleCmdForIDAndDate(string IDArticleCmd, DateTime day)
        {
            string row = SQLQuery.FnExecSelectQuery("SELECT ID, NombreStock, NombreACommander, NombreACommanderPromo, CommentaireCmdNotOK FROM HISTORY_article_cmd WHERE IDArticleCmd=? AND DateCreation=? LIMIT 1 ;", IDArticleCmd, day.ToString("yyyy-MM-dd"));
            if (row == "")
            {
                return null;
            }
            // The comment comes last and keeps any '|' it holds; the row's ';' is dropped.
            string[] fields = row.Substring(0, row.Length - 1).Split(new char[] { '|' }, 5);
            HISTORY_ArticleCmd history = new HISTORY_ArticleCmd(IDArticleCmd, day);
            history.SetID(fields[0]);
            history.SetnombreStock(double.Parse(fields[1], CultureInfo.InvariantCulture));
            history.SetAcommander(double.Parse(fields[2], CultureInfo.InvariantCulture));
            history.SetQTEACommanderForPromo(double.Parse(fields[3], CultureInfo.InvariantCulture));
            history.setCommentaireCmdNotOK(fields[4]);
            return history;
        }
    }
}
