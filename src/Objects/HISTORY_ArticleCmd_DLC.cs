/*
 * Holds one best-before (DLC) line of an article order history: an ID, a quantity and a
 * best-before date. HISTORY_ArticleCmd keeps a list of these, edits them through UpdateDLCDate and
 * writes only those with positive quantity.
 */
using System;

namespace Common.Resources.Objects
{
    public class HISTORY_ArticleCmd_DLC
    {
        private string ID;
        private double QTE;
        private DateTime DLCDate;

        /// <summary>
        /// The parameter order (ID, quantity, date) differs from the field order.
        /// </summary>
        public HISTORY_ArticleCmd_DLC(string ID, double QTE, DateTime date)
        {
            this.QTE = QTE;
            this.DLCDate = date;
            this.ID = ID;
        }

        public void SetID(string ID)
        {
            this.ID = ID;
        }

        public string GetID()
        {
            return ID;
        }

        public double getQTE()
        {
            return QTE;
        }

        public void setQTE(double Q)
        {
            this.QTE = Q;
        }

        public DateTime getDLCDate()
        {
            return DLCDate;
        }

        public void setDLCDate(DateTime d)
        {
            this.DLCDate = d;
        }
    }
}
