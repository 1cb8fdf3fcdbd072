/*
 * Holds one cleaning record that links a device, an employee, a POS and a timestamp, writes it to
 * the TracingNetHistory table and formats it for display. Names are not loaded here.
 * SetAppareilName and SetEmployeeName must be called first; otherwise those parts of
 * ToStringWithDays and ToPrint are empty.
 */
using Common.Resources.Common;
using System;

namespace Common.Resources.Objects
{
    public class TracingNetHistory
    {
        private String ID;
        private DateTime DateCreation;
        private String IDDevice;


        private String IDAppareil;
        private String IDEmployee;
        private String IDMainPos;
        private String nomEmploye;
        private String nomAppareil;

        /// <summary>
        /// Constructor for a new record; ID stays null, and FnSaveToDB does not use it.
        /// </summary>
        public TracingNetHistory(String IDAppareil, String IDEmployee, String IDMainPos, DateTime DateCreation, String IDDevice)
        {
            this.IDAppareil = IDAppareil;
            this.IDEmployee = IDEmployee;
            this.IDMainPos = IDMainPos;
            this.DateCreation = DateCreation;
            this.IDDevice = IDDevice;
        }

        public TracingNetHistory(String ID, String IDAppareil, String IDEmployee, String IDMainPos, DateTime DateCreation, String IDDevice)
        {
            this.ID = ID;
            this.IDAppareil = IDAppareil;
            this.IDEmployee = IDEmployee;
            this.IDMainPos = IDMainPos;
            this.DateCreation = DateCreation;
            this.IDDevice = IDDevice;
        }

        public DateTime GetDateCreation()
        {
            return this.DateCreation;
        }

        /// <summary>
        /// Sends NULL for ID and quotes each text value after passing it through EscapeSql.
        /// DateCreation is written to the minute (yyyy-MM-dd HH:mm), so seconds are dropped.
        /// </summary>
        public bool FnSaveToDB()
        {
            return SQLQuery.FnExecInsertQuery("INSERT INTO `TracingNetHistory` (`ID`, `IDAppareil`, `IDEmployee`, `DateCreation` , `IDMainPOS`, `IDDevice`) VALUES (NULL, '" + EscapeSql(IDAppareil) + "', '" + EscapeSql(IDEmployee) + "', '" + DateCreation.ToString("yyyy-MM-dd HH:mm") + "' , '" + EscapeSql(IDMainPos) + "', '" + EscapeSql(IDDevice) + "');");
        }

        /// <summary>
        /// Doubles backslashes and single quotes, e.g. O'Neil becomes O''Neil and a\b becomes a\\b.
        /// A null value stays null and then concatenates as an empty string.
        /// </summary>
        private static String EscapeSql(String value)
        {
            return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "''");
        }

        internal void SetAppareilName(String nomAppareil)
        {
            this.nomAppareil = nomAppareil;
        }

        internal void SetEmployeeName(String prenom, String nom)
        {

            this.nomEmploye = prenom + " " + nom;
          }

        /// <summary>
        /// Shows the full date and time, for lists spanning several days; ToPrint shows only HH:mm.
        /// </summary>
        public string ToStringWithDays()
        {
            return this.DateCreation.ToString ("dd/MM/yyyy HH:mm") + " " + nomAppareil +" " + this.nomEmploye;
        }

        public String ToPrint()
        {
            return this.DateCreation.ToString("HH:mm") + " " + nomAppareil + " " + this.nomEmploye;
        }
    }
}
