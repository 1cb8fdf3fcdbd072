/*
 * Holds one planned work slot of an employee and gives its start, stop and hours in the text forms
 * SQL statements take.
 */
using System;

namespace Common.Resources.Objects
{
    /// <summary>
    /// One planned slot of an employee at an outlet.
    /// </summary>
    public class EZH_Planning_Horaire
    {
        private string ID;
        private DateTime DateTimeStart;
        private DateTime DateTimeStop;
        /// <summary>
        /// Hours are kept as text and put into SQL form only on the way out.
        /// </summary>
        private string HoursWorked;

        public string DBIDEmp;
        public int PlageHoraire;
        public int IDMainPOS;
        public bool HSHHours;
        /// <summary>
        /// The constructor leaves rate at 0; only direct assignment sets it.
        /// </summary>
        public float rate;

        public EZH_Planning_Horaire(string ID, string DBIDEmp, DateTime DateTimeStart, DateTime DateTimeStop, int PlageHoraire, int IDMainPOS, string HoursWorked, bool HSHHours)
        {
            this.ID = ID;
            this.DBIDEmp = DBIDEmp;
            this.DateTimeStart = DateTimeStart;
            this.DateTimeStop = DateTimeStop;
            this.PlageHoraire = PlageHoraire;
            this.IDMainPOS = IDMainPOS;
            this.HoursWorked = HoursWorked;
            this.HSHHours = HSHHours;
        }

        public string GetDateTimeStartForDBSQL()
        {
            // Seconds are kept: 8:30 on 13 December 2026 gives "2026-12-13 08:30:00".
            return DateTimeStart.ToString("yyyy-MM-dd HH:mm:ss");
        }

        public string GetDateTimeStopForDBSQL()
        {
            return DateTimeStop.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// The hours with a '.' decimal, whatever the culture.
        /// </summary>
        public string GetHoursWorkedForDBSQL()
        {
            // For example "7,5" becomes "7.5"; a null HoursWorked throws NullReferenceException
            // here.
            return HoursWorked.Replace(',', '.');
        }
    }
}
