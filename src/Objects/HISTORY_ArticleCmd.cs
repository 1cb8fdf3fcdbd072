/*
 * Holds one day's order history for one article: stock counted, quantity to order, promotional
 * quantity, validation flags, a comment and a list of best-before (DLC) quantity lines. FnSaveToDB
 * keys the record by creation date and article ID. If a row already exists for that pair, it
 * updates the row, deletes its DLC rows and reinserts the lines with positive quantity. Otherwise
 * it inserts a new row, keeps the returned ID and inserts the DLC lines under it. UpdateDLCDate
 * edits the DLC list in memory only, so FnSaveToDB must run afterwards to persist the changes.
 */
using Common.Resources.Common;
using Common.Resources.Managers;
using System;
using System.Collections.Generic;

namespace Common.Resources.Objects
{
    public class HISTORY_ArticleCmd
    {
        private string ID;
        private string IDEmployee;
        private DateTime DateCreation;
        private DateTime TimeCreation;
        private bool ValidBureau;
        private string IDMainPos;
        private string IDDevice;
        private ArticleCmd articleCmd;
        private string IDarticleCmd;
        /// <summary>
        /// Stays 0 unless SetQTEACommanderForPromo is called; it is written with a dot as decimal
        /// separator.
        /// </summary>
        private double QTEACommanderForPromo = 0;
        /// <summary>
        /// -1 marks "not set"; it is saved as-is when no value was given.
        /// </summary>
        private double NombreCmd = -1;
        private bool ValidEmployee = true;
        private string CommentaireCmdNotOK = "";
        private List<HISTORY_ArticleCmd_DLC> List_HISTORY_ArticleCmd_DLC = new List<HISTORY_ArticleCmd_DLC>();
        /// <summary>
        /// -1 until a count is set by SetnombreStock or setNombreStock; both setters write this
        /// same field.
        /// </summary>
        private double nombreStock = -1;

        /// <summary>
        /// Sets only the article command ID and the date; articleCmd stays null, so ToString and
        /// the insert path of FnSaveToDB need CompleteHistory to supply it first.
        /// </summary>
        public HISTORY_ArticleCmd(string IDarticleCmd, DateTime DateCreation)
        {
            this.IDarticleCmd = IDarticleCmd;
            this.DateCreation = DateCreation;
        }
        public HISTORY_ArticleCmd(ArticleCmd articleCmd, string IDEmployee, DateTime DateCreation, DateTime TimeCreation, double NombreCmd, bool ValidBureau, bool ValidEmployee, string IDMainPos, string IDDevice)
        {
            this.articleCmd = articleCmd;
            this.IDEmployee = IDEmployee;
            this.DateCreation = DateCreation;
            this.TimeCreation = TimeCreation;
            this.NombreCmd = NombreCmd;
            this.ValidBureau = ValidBureau;
            this.ValidEmployee = ValidEmployee;
            this.IDMainPos = IDMainPos;
            this.IDDevice = IDDevice;
        }

        public void SetQTEACommanderForPromo(double q)
        {
            this.QTEACommanderForPromo = q;
        }

        public double GetQTEACommanderForPromo()
        {
            return QTEACommanderForPromo;
        }

        public void SetID(string ID)
        {
            this.ID = ID;
        }

        public List<HISTORY_ArticleCmd_DLC> GetDLCDateQTE()
        {
            return List_HISTORY_ArticleCmd_DLC;
        }

        public bool IsQTEValidatedByEmployeeForDay()
        {
            return ValidEmployee;
        }
        public void SetAcommander(double value)
        {
            this.NombreCmd = value;
        }

        public void SetnombreStock(double d)
        {
            this.nombreStock = d;
        }

        public double GetAcommander()
        {
            return NombreCmd;
        }

        public void SetListDLC(List<HISTORY_ArticleCmd_DLC> l)
        {
            this.List_HISTORY_ArticleCmd_DLC = l;
        }

        /// <summary>
        /// Reloads the DLC lines from the database by this.ID, so SetID must have run, or
        /// FnSaveToDB must have inserted the row, before this is called.
        /// </summary>
        public void SetListDLC()
        {
            this.List_HISTORY_ArticleCmd_DLC = HISTORY_ArticleCmd_DLC_Manager.getListDLCForArticleCMDID(this.ID);
        }

        private void FnFillListDLC()
        {
            this.List_HISTORY_ArticleCmd_DLC = HISTORY_ArticleCmd_DLC_Manager.getListDLCForArticleCMDID(this.ID);
        }
        public double GetnombreStock()
        {
            return nombreStock;
        }

        public void setCommentaireCmdNotOK(string CommentaireCmdNotOK)
        {
            this.CommentaireCmdNotOK = CommentaireCmdNotOK;
        }

        public string getCommentaireCmdNotOK()
        {
            return this.CommentaireCmdNotOK;
        }
        internal void setNombreStock(double nombreStock)
        {
            this.nombreStock = nombreStock;
        }

        public override string ToString()
        {
            return articleCmd.ToString() + " : " + articleCmd.GetACommanderValue();
        }

        /// <summary>
        /// IDArticle is the key for the existing-row check and the update. The insert path instead
        /// writes articleCmd.GetDBID(), so both should name the same article. Returns false if the
        /// update, the delete or the header insert fails.
        /// </summary>
        public bool FnSaveToDB(string IDArticle)
        {
            // The booleans are stored as 1/0 strings.
            int validEmp = 0;
            if (ValidEmployee)
            {
                validEmp = 1;
            }

            int validBureau = 0;
            if (ValidBureau)
            {
                validBureau = 1;
            }

            // A count above 0 means a record for this article already exists on this calendar day,
            // so the day's record is overwritten rather than duplicated.
            string sqlRequest = "SELECT COUNT(*) FROM HISTORY_article_cmd WHERE DateCreation = '" + DateCreation.ToString("yyyy-MM-dd") + "' AND IDArticleCmd = '" + EscapeSqlString(IDArticle) + "'  ; ";
            if (SQLQuery.FnExecSelectCount(sqlRequest) > 0)
            {
                // Culture-dependent ToString can produce "2,5", so Replace turns it into "2.5" for
                // SQL. The update always writes ValidBureau as '0', whatever the field holds.
                sqlRequest = "UPDATE `HISTORY_article_cmd` SET `NombreStock` = '" + nombreStock.ToString().Replace(",", ".") + "', `NombreACommander` = '" + NombreCmd.ToString() + "' , `ValidEmployee` = '" + validEmp.ToString() + "' , `ValidBureau` = '0' , `CommentaireCmdNotOK` = '" + EscapeSqlString(this.CommentaireCmdNotOK) + "', `NombreACommanderPromo` = '" + this.QTEACommanderForPromo.ToString().Replace(",", ".") + "' WHERE  `HISTORY_article_cmd`.`DateCreation` = '" + DateCreation.ToString("yyyy-MM-dd") + "' AND `HISTORY_article_cmd`.`IDArticleCmd` = '" + EscapeSqlString(IDArticle) + "'   ; ";

                if (SQLQuery.FnExecUpdateQuery(sqlRequest))
                {
                    // The DLC rows are keyed by this.ID, not by date and article, so ID must
                    // already hold the existing row's key for the old lines to be replaced.
                    sqlRequest = "DELETE FROM `HISTORY_article_cmd_StockDLC` WHERE `IDHistoryArticleCmd` = '" + EscapeSqlString(this.ID) + "'; ";

                    if (SQLQuery.FnExecDeleteQuery(sqlRequest))
                    {
                        sqlRequest = "INSERT INTO `HISTORY_article_cmd_StockDLC` (`ID`, `DLC`, `Stock`, `IDHistoryArticleCmd`) VALUES ";
                        // Lines with zero or negative quantity are skipped, so removing a DLC
                        // entry in memory and saving drops it from the table.
                        foreach (HISTORY_ArticleCmd_DLC HS in List_HISTORY_ArticleCmd_DLC)
                        {
                            if (HS.getQTE() > 0)
                            {
                                sqlRequest += " " + "   (NULL, '" + HS.getDLCDate().ToString("yyyy-MM-dd") + "', '" + HS.getQTE().ToString().Replace(",", ".") + "', '" + EscapeSqlString(this.ID) + "'),";
                            }

                        }

                        sqlRequest = sqlRequest.TrimEnd(',');
                        sqlRequest += " ;";
                        // Each appended value row begins with NULL for the auto ID. If none
                        // appears, no line had a positive quantity and the statement would have no
                        // values, so success is returned without running it. For example, lines of
                        // 0 and 3 produce one row, while lines of 0 and 0 produce none.
                        if (!sqlRequest.Contains("NULL"))
                        {
                            return true;
                        }

                        return SQLQuery.FnExecInsertQuery(sqlRequest);
                    }

                    return false;
                }

                return false;
            }



            // The employee ID is resolved from the device mapping rather than taken from
            // IDEmployee. PrixAchatHistory stores the article's current price at save time.
            sqlRequest = "INSERT INTO `HISTORY_article_cmd` (`ID`, `IDArticleCmd`, `IDEmployee`, `DateCreation`, `TimeCreation`,    `NombreStock`, `NombreACommander`,  `ValidBureau`, `ValidEmployee`,`IDMainPos`, `IDDevice`, `CommentaireCmdNotOK`, `NombreACommanderPromo` , `PrixAchatHistory` ) VALUES(NULL, '" + EscapeSqlString(articleCmd.GetDBID()) + "' , '" + EscapeSqlString(DeviceMappingManager.getEmployeeIDForDevice(IDDevice)) + "', '" + DateCreation.ToString("yyyy-MM_dd") + "', '" + TimeCreation.ToString("HH:mm:ss") + "', '" + nombreStock.ToString().Replace(",", ".") + "',   '" + NombreCmd.ToString() + "'   ,    '" + validBureau.ToString() + "' ,    '" + validEmp.ToString() + "'       ,    '" + EscapeSqlString(IDMainPos) + "', '" + EscapeSqlString(IDDevice) + "',  '" + EscapeSqlString(this.CommentaireCmdNotOK) + "',  '" + this.QTEACommanderForPromo.ToString().Replace(",", ".") + "',  '" + articleCmd.GetPrix().ToString().Replace(",", ".") + "'     );";
            int ID = SQLQuery.FnExecInsertQueryREturnID(sqlRequest);
            // A returned ID of 0 or less means the header insert failed, so no DLC lines are
            // written and false is returned.
            if (ID > 0)
            {
                // Keeping the new key lets a later save in the same session take the update path
                // and delete the right DLC rows.
                this.ID = ID.ToString();
                sqlRequest = "INSERT INTO `HISTORY_article_cmd_StockDLC` (`ID`, `DLC`, `Stock`, `IDHistoryArticleCmd`) VALUES ";
                foreach (HISTORY_ArticleCmd_DLC HS in List_HISTORY_ArticleCmd_DLC)
                {
                    if (HS.getQTE() > 0)
                    {
                        sqlRequest += " " + "   (NULL, '" + HS.getDLCDate().ToString("yyyy-MM-dd") + "', '" + HS.getQTE().ToString().Replace(",", ".") + "', '" + ID + "'),";
                    }
                }

                sqlRequest = sqlRequest.TrimEnd(',');
                sqlRequest += " ;";
                if (!sqlRequest.Contains("NULL"))
                {
                    return true;
                }

                return SQLQuery.FnExecInsertQuery(sqlRequest);
            }

            return false;
        }

        /// <summary>
        /// Fills articleCmd, employee, device and main POS only when they are still null or empty,
        /// so values from an earlier load are kept. Date, time and the employee-validation flag are
        /// always overwritten with the given values.
        /// </summary>
        internal void CompleteHistory(ArticleCmd articleCmd, string EmpID, DateTime today, DateTime now, int totalStockMove, bool isJustStockControl, bool ckbValidEmp, string IDMainPos, string deviceID)
        {
            if (this.articleCmd == null)
            {
                this.articleCmd = articleCmd;
            }

            if (IDEmployee == "" || IDEmployee == null)
            {
                IDEmployee = EmpID;
            }
            this.DateCreation = today;
            this.TimeCreation = now;
            this.ValidEmployee = ckbValidEmp;
            if (IDDevice == "" || IDDevice == null)
            {
                IDDevice = deviceID;
            }

            if (this.IDMainPos == "" || this.IDMainPos == null)
            {
                this.IDMainPos = IDMainPos;
            }

        }

        /// <summary>
        /// Counts the history rows created for one point of sale on one day, so each article saved
        /// that day adds one.
        /// </summary>
        public static int GetAmountArticlesOrderForPOSAndDay(DateTime today, string IDMainPOS)
        {
            string sqlRequest = "SELECT COUNT(*) FROM HISTORY_article_cmd WHERE HISTORY_article_cmd.DateCreation='" + today.ToString("yyyy-MM-dd") + "' AND HISTORY_article_cmd.IDMainPos='" + EscapeSqlString(IDMainPOS) + "' ; ";

            return SQLQuery.FnExecSelectCount(sqlRequest);
        }

        /// <summary>
        /// Doubles backslashes and single quotes so a value cannot end its quoted SQL literal
        /// early; null becomes an empty string. For example, O'Neil becomes O''Neil.
        /// </summary>
        private static string EscapeSqlString(string value)
        {
            if (value == null)
            {
                return "";
            }

            return value.Replace("\\", "\\\\").Replace("'", "''");
        }
        /// <summary>
        /// Converts the text date with TranslateDate and delegates to the DateTime overload.
        /// </summary>
        public string UpdateDLCDate(string DLCDate, double QTE, string idDLC)
        {
            return UpdateDLCDate(TranslateDate.TranslateStringToDate(DLCDate), QTE, idDLC);
        }
        /// <summary>
        /// Matches an existing line by idDLC. A matching line with QTE 0 is removed and "" is
        /// returned; otherwise the line's quantity and date are updated and its ID is returned.
        /// With no match, QTE 0 returns "" without adding anything.
        /// </summary>
        public string UpdateDLCDate(DateTime DLCDate, double QTE, string idDLC)
        {
            foreach (HISTORY_ArticleCmd_DLC DLC_History in List_HISTORY_ArticleCmd_DLC)
            {
                if (DLC_History.GetID() == idDLC)
                {
                    if (QTE == 0)
                    {
                        DLC_History.setQTE(0);
                        // The method returns right after removing the line, so the foreach never
                        // advances over the changed list, which would throw.
                        List_HISTORY_ArticleCmd_DLC.Remove(DLC_History);
                        return "";
                    }
                    DLC_History.setQTE(QTE);
                    DLC_History.setDLCDate(DLCDate);
                    return DLC_History.GetID();
                }
            }
            if (QTE == 0)
            {
                return "";
            }

            // A new line's ID is the current time as HHmmss, so 14:05:09 gives "140509". That ID
            // is only an in-memory key, since saving inserts rows with NULL IDs.
            string ID = DateTime.Now.ToString("HHmmss");
            List_HISTORY_ArticleCmd_DLC.Add(new HISTORY_ArticleCmd_DLC(ID, QTE, DLCDate));
            return ID;
        }
    }
}
