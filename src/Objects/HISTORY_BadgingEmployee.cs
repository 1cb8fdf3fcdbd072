/*
 * Records one employee badging event and stores it as a new row. Before inserting, FnSaveToDB
 * looks for a record of the same employee on the same day and reuses its badging position, so
 * later badgings that day carry the position already stored. The main POS is taken from the
 * employee object rather than from a field. The time is stored with seconds set to 00.
 */
using Common.Resources.Common;
using System;

namespace Common.Resources.Objects
{
    public class HISTORY_BadgingEmployee
    {
        private int ID;
        private DateTime DateLimitDLC;
        private DateTime DateCreation;
        private DateTime TimeCreation;
        private string IDDevice;
        private string IDEmployee;
        private string IDMainPos;
        private string IDBadgingPos;
        private Employee employee;

        public HISTORY_BadgingEmployee(Employee employee, string IDBadgingPos, DateTime DateCreation, DateTime TimeCreation, string IDDevice)
        {
            this.employee = employee;
            this.IDBadgingPos = IDBadgingPos;
            this.DateCreation = DateCreation;
            this.TimeCreation = TimeCreation;
            this.IDDevice = IDDevice;
        }

        public bool FnSaveToDB()
        {
            // Without an employee there is no ID to key the lookup or the insert, so nothing is
            // saved.
            if(employee == null)
            {
                return false;
            }

            // LIMIT 1 returns a single stored IDBadgingPos for this employee and date; the
            // employee ID is concatenated unescaped into the query.
            string sqlRequest = "SELECT IDBadgingPos FROM HISTORY_Badging_Employee WHERE IDEmployee='" + employee.getDBID() + "' AND DateCreation='" + DateCreation.ToString("yyyy-MM-dd") + "' LIMIT 1 ; ";

            string temp = SQLQuery.FnExecSelectQueryOneRecordReturn(sqlRequest);
            // A result containing "error" in any case, or an empty result, leaves the
            // constructor's IDBadgingPos in place.
            if(!temp.ToLower().Contains("error") && temp != "")
            {
                IDBadgingPos = temp;
            }



            sqlRequest = "INSERT INTO `HISTORY_Badging_Employee` (`ID`, `IDEmployee`, `DateCreation`, `TimeCreation`, `IDMainPos`, `IDBadgingPos`, `IDDevice`) VALUES(NULL, ?, ?, ?, ?, ?, ?);";

            // The values bind in the order of the ? placeholders. TimeCreation is formatted as
            // HH:mm:00, so 08:15:42 is stored as 08:15:00.
            return SQLQuery.FnExecInsertQuery(sqlRequest, employee.getDBID(), DateCreation.ToString("yyyy-MM-dd"), TimeCreation.ToString("HH:mm:00"), employee.getMainPos(), IDBadgingPos, IDDevice);

        }

    }
}
