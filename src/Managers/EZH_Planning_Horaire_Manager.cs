/*
 * Reads and writes EZH_Planning_Horaire rows by building SQL strings for SQLQuery. Each row is a
 * time slot for one employee (DBIDEmp) at one main POS, with worked hours and an HSH flag. Fetch
 * methods clear the shared static listPlanningHoraire, refill it from the query result and return
 * that same list. Each fetch therefore empties lists returned earlier, and
 * GetListPlanningHoraireForDBIDEmp sees only the latest fetch. Query results come back as one
 * string, with rows ended by ';' and fields split by '|'. String values pass through
 * EscapeSqlValue, dates are written in yyyy-MM-dd form, and ints as their ToString.
 */
using Common.Resources.Common;
using Common.Resources.Managers;
using Common.Resources.Objects;
using System;
using System.Globalization;
using System.Collections.Generic;

namespace Common.Resources.Managers
{
    public static class EZH_Planning_Horaire_Manager
    {
        /// <summary>
        /// Only slots lying wholly inside the seven days are deleted: with D the given day, a slot
        /// starting at D+6 22:00 and stopping at D+7 02:00 stays. The time part of YYYYMMDD is
        /// ignored.
        /// </summary>
        public static void ResetHoursForWeekAndEmp(DateTime YYYYMMDD, Employee emp)
        {
            // Deletes slots that start from midnight of the given day and stop before midnight
            // seven days later.
            SQLQuery.FnExecDeleteQuery("DELETE FROM `EZH_Planning_Horaire` WHERE `EZH_Planning_Horaire`.`DateTimeStart` >= '" + YYYYMMDD.ToString("yyyy-MM-dd 00:00:00") + "' AND `EZH_Planning_Horaire`.`DateTimeStop` <'" + YYYYMMDD.AddDays(7).ToString("yyyy-MM-dd 00:00:00") + "' AND DBIDEmp='" + EscapeSqlValue(emp.getDBID()) + "' ; ");
        }

        /// <summary>
        /// Both days are whole and inclusive, but a slot must both start and stop inside them; one
        /// stopping exactly at midnight after YYYYMMDDSto is kept, since that is later than
        /// 23:59:59.
        /// </summary>
        public static void ResetHoursForPeriodAndPOS(DateTime YYYYMMDDSta, DateTime YYYYMMDDSto, int IDMainPOS)
        {
            SQLQuery.FnExecDeleteQuery("DELETE FROM `EZH_Planning_Horaire` WHERE `EZH_Planning_Horaire`.`DateTimeStart` >= '" + YYYYMMDDSta.ToString("yyyy-MM-dd 00:00:00") + "' AND `EZH_Planning_Horaire`.`DateTimeStop` <='" + YYYYMMDDSto.ToString("yyyy-MM-dd 23:59:59") + "' AND IDMainPOS='" + IDMainPOS.ToString() + "' ; ");
        }
        /// <summary>
        /// Same window as the POS version, but across every POS and employee.
        /// </summary>
        public static void ResetHoursForPeriod(DateTime YYYYMMDDSta, DateTime YYYYMMDDSto)
        {
            SQLQuery.FnExecDeleteQuery("DELETE FROM `EZH_Planning_Horaire` WHERE `EZH_Planning_Horaire`.`DateTimeStart` >= '" + YYYYMMDDSta.ToString("yyyy-MM-dd 00:00:00") + "' AND `EZH_Planning_Horaire`.`DateTimeStop` <='" + YYYYMMDDSto.ToString("yyyy-MM-dd 23:59:59") + "'  ; ");
        }

        public static void ResetHoursForDayAndPOS(DateTime YYYYMMDD, int IDMainPOS)
        {
            // The whole day, from 00:00:00 to 23:59:59 inclusive.
            SQLQuery.FnExecDeleteQuery("DELETE FROM `EZH_Planning_Horaire` WHERE `EZH_Planning_Horaire`.`DateTimeStart` >= '" + YYYYMMDD.ToString("yyyy-MM-dd 00:00:00") + "' AND `EZH_Planning_Horaire`.`DateTimeStop` <='" + YYYYMMDD.ToString("yyyy-MM-dd 23:59:59") + "' AND IDMainPOS='" + IDMainPOS.ToString() + "' ; ");
        }

        /// <summary>
        /// Builds one multi-row INSERT so the whole list goes in a single statement; the result is
        /// whatever the insert call reports, and true for an empty list, which has nothing to insert.
        /// </summary>
        public static bool InsertListPlanningInDB(List<EZH_Planning_Horaire> listPlanningHoraireEmp)
        {
            if (listPlanningHoraireEmp.Count == 0)
            {
                return true;
            }
            string sql = "INSERT INTO `EZH_Planning_Horaire` (`ID`, `DateTimeStart`, `DateTimeStop`, `PlageHoraire`, `DBIDEmp`, `IDMainPOS`, `HoursWorked` , `HSHHours` ) VALUES ";
            foreach (EZH_Planning_Horaire ezh_Planning_Horaire in listPlanningHoraireEmp)
            {
                // Each row ends in " ,", so the last one leaves a trailing comma. ID is NULL so
                // the database assigns it, HSHHours is written as 1 or 0, and DBIDEmp is escaped.
                sql = sql + " (NULL, '" + ezh_Planning_Horaire.GetDateTimeStartForDBSQL() + "', '" + ezh_Planning_Horaire.GetDateTimeStopForDBSQL() + "' , '" + ezh_Planning_Horaire.PlageHoraire.ToString() + "', '" + EscapeSqlValue(ezh_Planning_Horaire.DBIDEmp) + "', '" + ezh_Planning_Horaire.IDMainPOS.ToString() + "', '" + ezh_Planning_Horaire.GetHoursWorkedForDBSQL() + "'  , '" + myBoolParser.Parse(ezh_Planning_Horaire.HSHHours).ToString() + "'   ) ,";
            }
            // Removes the trailing comma left by the last row.
            sql = sql.TrimEnd(',');
            sql += " ;";
            return SQLQuery.FnExecInsertQuery(sql);
        }

        public static void InsertPlanningInDB(EZH_Planning_Horaire ezh_Planning_Horaire)
        {
            // Single-row form of the list insert, with the same columns; the insert's result is
            // discarded.
            SQLQuery.FnExecInsertQuery("INSERT INTO `EZH_Planning_Horaire` (`ID`, `DateTimeStart`, `DateTimeStop`, `PlageHoraire`, `DBIDEmp`, `IDMainPOS`, `HoursWorked`  , `HSHHours` ) VALUES (NULL, '" + ezh_Planning_Horaire.GetDateTimeStartForDBSQL() + "', '" + ezh_Planning_Horaire.GetDateTimeStopForDBSQL() + "' , '" + ezh_Planning_Horaire.PlageHoraire.ToString() + "', '" + EscapeSqlValue(ezh_Planning_Horaire.DBIDEmp) + "', '" + ezh_Planning_Horaire.IDMainPOS.ToString() + "', '" + ezh_Planning_Horaire.GetHoursWorkedForDBSQL() + "' , '" + myBoolParser.Parse(ezh_Planning_Horaire.HSHHours).ToString() + "'      ); ");
        }

        /// <summary>
        /// Filters the shared list without querying, so it finds only slots currently held there;
        /// the result is a new list, so later fetches do not clear it.
        /// </summary>
        public static List<EZH_Planning_Horaire> GetListPlanningHoraireForDBIDEmp(string DBIDEmp)
        {
            List<EZH_Planning_Horaire> list = new List<EZH_Planning_Horaire>();
            foreach (EZH_Planning_Horaire ezh_Planning_Horaire in EZH_Planning_Horaire_Manager.listPlanningHoraire)
            {
                if (ezh_Planning_Horaire.DBIDEmp == DBIDEmp)
                {
                    list.Add(ezh_Planning_Horaire);
                }
            }
            return list;
        }

        /// <summary>
        /// Unlike the other fetches, `to` is exclusive and both bounds are bare dates: stop &lt;
        /// to's date drops any slot ending on day `to`, so from Monday to the next Monday yields
        /// Monday through Sunday.
        /// </summary>
        public static List<EZH_Planning_Horaire> GetListPlanningHoraireForDaysPeriodAndEmpID(DateTime from, DateTime to, string DBIDEmp)
        {
            EZH_Planning_Horaire_Manager.listPlanningHoraire.Clear();
            string listing = SQLQuery.FnExecSelectQuery("SELECT ID, DBIDEmp, DateTimeStart, DateTimeStop, PlageHoraire , IDMainPOS, HoursWorked, HSHHours FROM EZH_Planning_Horaire WHERE DateTimeStop<'" + to.ToString("yyyy-MM-dd") + "' AND DateTimeStart>='" + from.ToString("yyyy-MM-dd") + "' AND DBIDEmp='" + EscapeSqlValue(DBIDEmp) + "' ;");
            // One row per ';': "5|E1|...;6|E1|...;" has two semicolons and yields two slots, so
            // each row must end with ';'.
            int amount = (listing.Length - listing.Replace(";", "").Length) / ";".Length;
            for (int i = 0; i < amount; i++)
            {
                // Field order is ID, DBIDEmp, start, stop, PlageHoraire and IDMainPOS (int.Parse
                // throws on non-numbers), HoursWorked as text, then the HSHHours flag.
                EZH_Planning_Horaire_Manager.listPlanningHoraire.Add(new EZH_Planning_Horaire(listing.Split(';')[i].Split('|')[0], listing.Split(';')[i].Split('|')[1], TranslateDate.TranslateStringToDateTime(listing.Split(';')[i].Split('|')[2]), TranslateDate.TranslateStringToDateTime(listing.Split(';')[i].Split('|')[3]), int.Parse(listing.Split(';')[i].Split('|')[4]), int.Parse(listing.Split(';')[i].Split('|')[5]), listing.Split(';')[i].Split('|')[6], myBoolParser.Parse(listing.Split(';')[i].Split('|')[7])));
            }
            return EZH_Planning_Horaire_Manager.listPlanningHoraire;
        }

        /// <summary>
        /// Joins Employee on its ID to attach each employee's current rate; slots whose DBIDEmp has
        /// no Employee row are left out. Both days are whole and inclusive.
        /// </summary>
        public static List<EZH_Planning_Horaire> GetListPlanningHoraireForDaysPeriodWithCurrentRate(DateTime from, DateTime to)
        {
            EZH_Planning_Horaire_Manager.listPlanningHoraire.Clear();
            string listing = SQLQuery.FnExecSelectQuery("SELECT EZH_Planning_Horaire.ID, DBIDEmp, DateTimeStart, DateTimeStop, PlageHoraire , EZH_Planning_Horaire.IDMainPOS, HoursWorked,HSHHours , Employee.Rate FROM EZH_Planning_Horaire, Employee WHERE DateTimeStop<='" + to.ToString("yyyy-MM-dd 23:59:59") + "' AND DateTimeStart>='" + from.ToString("yyyy-MM-dd 00:00:00") + "' AND Employee.ID=EZH_Planning_Horaire.DBIDEmp ;  ");
            int amount = (listing.Length - listing.Replace(";", "").Length) / ";".Length;
            for (int i = 0; i < amount; i++)
            {
                EZH_Planning_Horaire ezh_Planning_Horaire = new EZH_Planning_Horaire(listing.Split(';')[i].Split('|')[0], listing.Split(';')[i].Split('|')[1], TranslateDate.TranslateStringToDateTime(listing.Split(';')[i].Split('|')[2]), TranslateDate.TranslateStringToDateTime(listing.Split(';')[i].Split('|')[3]), int.Parse(listing.Split(';')[i].Split('|')[4]), int.Parse(listing.Split(';')[i].Split('|')[5]), listing.Split(';')[i].Split('|')[6], myBoolParser.Parse(listing.Split(';')[i].Split('|')[7]));
                // Invariant culture reads the rate with a '.' decimal, so "12.5" gives 12.5 even
                // where the device culture uses a comma.
                ezh_Planning_Horaire.rate = float.Parse(listing.Split(';')[i].Split('|')[8], CultureInfo.InvariantCulture);
                EZH_Planning_Horaire_Manager.listPlanningHoraire.Add(ezh_Planning_Horaire);
            }
            return EZH_Planning_Horaire_Manager.listPlanningHoraire;
        }

        /// <summary>
        /// Covers every employee and POS in the inclusive window; there is no ORDER BY, so list
        /// order is whatever the database returns.
        /// </summary>
        public static List<EZH_Planning_Horaire> GetListPlanningHoraireForDaysPeriod(DateTime from, DateTime to)
        {
            EZH_Planning_Horaire_Manager.listPlanningHoraire.Clear();
            string listing = SQLQuery.FnExecSelectQuery("SELECT ID, DBIDEmp, DateTimeStart, DateTimeStop, PlageHoraire , IDMainPOS, HoursWorked,HSHHours FROM EZH_Planning_Horaire WHERE DateTimeStop<='" + to.ToString("yyyy-MM-dd 23:59:59") + "' AND DateTimeStart>='" + from.ToString("yyyy-MM-dd 00:00:00") + "' ");
            int amount = (listing.Length - listing.Replace(";", "").Length) / ";".Length;
            for (int i = 0; i < amount; i++)
            {
                EZH_Planning_Horaire_Manager.listPlanningHoraire.Add(new EZH_Planning_Horaire(listing.Split(';')[i].Split('|')[0], listing.Split(';')[i].Split('|')[1], TranslateDate.TranslateStringToDateTime(listing.Split(';')[i].Split('|')[2]), TranslateDate.TranslateStringToDateTime(listing.Split(';')[i].Split('|')[3]), int.Parse(listing.Split(';')[i].Split('|')[4]), int.Parse(listing.Split(';')[i].Split('|')[5]), listing.Split(';')[i].Split('|')[6], myBoolParser.Parse(listing.Split(';')[i].Split('|')[7])));
            }
            return EZH_Planning_Horaire_Manager.listPlanningHoraire;
        }

        /// <summary>
        /// Parses the POS ID first; a non-numeric string throws FormatException before any clearing
        /// or query.
        /// </summary>
        public static List<EZH_Planning_Horaire> GetListPlanningHoraireForDaysPeriodAndPOS(DateTime from, DateTime to, string IDMainPOS)
        {
            return EZH_Planning_Horaire_Manager.GetListPlanningHoraireForDaysPeriodAndPOS(from, to, int.Parse(IDMainPOS));
        }

        public static List<EZH_Planning_Horaire> GetListPlanningHoraireForDaysPeriodAndPOS(DateTime from, DateTime to, int IDMainPOS)
        {
            EZH_Planning_Horaire_Manager.listPlanningHoraire.Clear();
            // Ordered by start time, unlike the other fetches.
            string listing = SQLQuery.FnExecSelectQuery("SELECT ID, DBIDEmp, DateTimeStart, DateTimeStop, PlageHoraire , IDMainPOS, HoursWorked,HSHHours FROM EZH_Planning_Horaire WHERE DateTimeStop<='" + to.ToString("yyyy-MM-dd 23:59:59") + "' AND DateTimeStart>='" + from.ToString("yyyy-MM-dd 00:00:00") + "' AND IDMainPOS='" + IDMainPOS.ToString() + "' ORDER BY DateTimeStart ; ");
            int amount = (listing.Length - listing.Replace(";", "").Length) / ";".Length;
            for (int i = 0; i < amount; i++)
            {
                EZH_Planning_Horaire_Manager.listPlanningHoraire.Add(new EZH_Planning_Horaire(listing.Split(';')[i].Split('|')[0], listing.Split(';')[i].Split('|')[1], TranslateDate.TranslateStringToDateTime(listing.Split(';')[i].Split('|')[2]), TranslateDate.TranslateStringToDateTime(listing.Split(';')[i].Split('|')[3]), int.Parse(listing.Split(';')[i].Split('|')[4]), int.Parse(listing.Split(';')[i].Split('|')[5]), listing.Split(';')[i].Split('|')[6], myBoolParser.Parse(listing.Split(';')[i].Split('|')[7])));
            }
            return EZH_Planning_Horaire_Manager.listPlanningHoraire;
        }

        /// <summary>
        /// `from` is written as a bare date, which still admits slots starting at any time on that
        /// day.
        /// </summary>
        public static float GetTotalHoursWorkedForDaysPeriodInclusiveAndEmployee(DateTime from, DateTime to, Employee emp)
        {
            // The sum comes with a '.' decimal and is read as such whatever the culture.
            string total = SQLQuery.FnExecSelectQueryOneRecordReturn("SELECT SUM(  HoursWorked ) FROM EZH_Planning_Horaire WHERE DateTimeStop<='" + to.ToString("yyyy-MM-dd 23:59:59") + "' AND DateTimeStart>='" + from.ToString("yyyy-MM-dd") + "' AND DBIDEmp='" + EscapeSqlValue(emp.getDBID()) + "' ; ");
            // An empty answer gives 0 instead of letting float.Parse throw.
            if (total == "")
            {
                return 0f;
            }
            return float.Parse(total, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Deletes every slot of every employee, POS and date.
        /// </summary>
        internal static void ResetHours()
        {
            SQLQuery.FnExecDeleteQuery("DELETE FROM `EZH_Planning_Horaire`  ; ");
        }

        /// <summary>
        /// Same sum narrowed to one POS, with an explicit 00:00:00 on the start day.
        /// </summary>
        internal static float GetTotalHoursWorkedForDaysPeriodInclusiveAndEmployeeAndPOS(DateTime dateStart, DateTime dateStop, Employee employe, int POS)
        {
            string total = SQLQuery.FnExecSelectQueryOneRecordReturn("SELECT SUM(  HoursWorked ) FROM EZH_Planning_Horaire WHERE DateTimeStop<='" + dateStop.ToString("yyyy-MM-dd 23:59:59") + "' AND DateTimeStart>='" + dateStart.ToString("yyyy-MM-dd 00:00:00") + "' AND DBIDEmp='" + EscapeSqlValue(employe.getDBID()) + "' AND IDMainPOS='" + POS.ToString() + "' ; ");
            if (total == "")
            {
                return 0f;
            }
            return float.Parse(total, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Counts only slots stored with HSHHours '1', that is, those inserted with the flag set to
        /// true.
        /// </summary>
        internal static float GetTotalHoursHSHWorkedForDaysPeriodInclusiveAndEmployeeAndPOS(DateTime dateStart, DateTime dateStop, Employee employe, int POS)
        {
            string total = SQLQuery.FnExecSelectQueryOneRecordReturn("SELECT SUM(  HoursWorked ) FROM EZH_Planning_Horaire WHERE HSHHours='1' AND    DateTimeStop<='" + dateStop.ToString("yyyy-MM-dd 23:59:59") + "' AND DateTimeStart>='" + dateStart.ToString("yyyy-MM-dd 00:00:00") + "' AND DBIDEmp='" + EscapeSqlValue(employe.getDBID()) + "' AND IDMainPOS='" + POS.ToString() + "' ; ");
            if (total == "")
            {
                return 0f;
            }
            return float.Parse(total, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Sum for one POS across all employees.
        /// </summary>
        internal static float GetTotalHoursWorkedForDaysPeriodInclusiveAndPOS(DateTime dateStart, DateTime dateStop, int POS)
        {
            string total = SQLQuery.FnExecSelectQueryOneRecordReturn("SELECT SUM(  HoursWorked ) FROM EZH_Planning_Horaire WHERE DateTimeStop<='" + dateStop.ToString("yyyy-MM-dd 23:59:59") + "' AND DateTimeStart>='" + dateStart.ToString("yyyy-MM-dd") + "'  AND IDMainPOS='" + POS.ToString() + "' ; ");
            if (total == "")
            {
                return 0f;
            }
            return float.Parse(total, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Doubles each backslash, then each single quote: ab'c\ becomes ab''c\\; null becomes an
        /// empty string through Convert.ToString.
        /// </summary>
        private static string EscapeSqlValue(object value)
        {
            return Convert.ToString(value).Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// Shared by all fetch methods, which clear and refill it; because it is public, callers
        /// holding it see each refill.
        /// </summary>
        public static List<EZH_Planning_Horaire> listPlanningHoraire = new List<EZH_Planning_Horaire>();
    }
}
