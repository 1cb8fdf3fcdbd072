/*
 * Two plain records, built from constructor arguments and exposed as public fields.
 * Article_cmd_Special_History holds a purchase quantity with POS, employee, device, a type value
 * and a comment. CashDro_History holds a quantity for a CashDro type and tags it with the year and
 * week in which it was created.
 */
using System;

namespace Common.Resources.Objects
{
    public class Article_cmd_Special_History
    {
        public double QTE_ACHAT = 0;
        /// <summary>
        /// Not set by the constructor, so it stays "1" unless it is assigned afterwards.
        /// </summary>
        public string IDArticle = "1";
        public String IDMainPOS = "";
        public String IDEmployee = "";
        public String IDDevice = "";
        public String COMMENTAIRE;
        public int TYPE_VALEUR = 0;

        public Article_cmd_Special_History(double QTE_ACHAT, String IDMainPOS, String IDEmployee, String IDDevice, int TYPE_VALEUR, String COMMENTAIRE)
        {
            this.QTE_ACHAT = QTE_ACHAT;
            this.IDMainPOS = IDMainPOS;
            this.IDEmployee = IDEmployee;
            this.IDDevice = IDDevice;
            this.TYPE_VALEUR = TYPE_VALEUR;
            this.COMMENTAIRE = COMMENTAIRE;
        }
    }


    public class CashDro_History
    {
        public double QTE = 0;
        public String IDMainPOS = "";
        public String IDEmployee = "";
        public String IDDevice = "";
        public String IDTypeCashDro = "";
        public String COMMENTAIRE;
        public String WeekNbr = "";
       

        public CashDro_History(double QTE, String IDMainPOS, String IDEmployee, String IDDevice, String COMMENTAIRE, String IDTypeCashDro)
        {
            this.QTE = QTE;
            this.IDMainPOS = IDMainPOS;
            this.IDEmployee = IDEmployee;
            this.IDDevice = IDDevice;
            this.IDTypeCashDro = IDTypeCashDro;
            this.COMMENTAIRE = COMMENTAIRE;
            // Takes the week from the current culture's calendar, with weeks starting on Monday
            // and week 1 being the one that contains 1 January (FirstDay rule). The year comes
            // from the current date, and the week is padded to two digits, so week 7 becomes the
            // year followed by "-07".
            int week = System.Globalization.CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(System.DateTime.Now, System.Globalization.CalendarWeekRule.FirstDay, DayOfWeek.Monday);
            this.WeekNbr = DateTime.Now.Year.ToString()+"-"+ week.ToString().PadLeft(2, '0');
        }
    }
}
