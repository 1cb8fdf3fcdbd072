/*
 * Inserts one week of planning slots for two employees through EZH_Planning_Horaire_Manager, then
 * checks its lists, rates, hour totals and resets against that data. Slot places each slot by a
 * day offset and hours counted from Monday 7 December 2026. LoadWeek reloads the Employee and slot
 * tables with seven slots, one of them on the following Monday, and Slots counts the rows left
 * after each reset. Hours worked come from each slot's hours string, not from its start and stop
 * times.
 */
using System;
using System.Collections.Generic;
using Common.Resources.Common;
using Common.Resources.Managers;
using Common.Resources.Objects;
using Xunit;

namespace Common.Tests
{
    /// <summary>
    /// Staff planning. Marie works at outlets 1 and 2, Luc at outlet 2, in the week of
    /// Monday 7 December 2026.
    /// </summary>
    public class PlanningTests
    {
        private static readonly Employee Marie = new Employee("1", "E1", "Marie", "Dupont");
        private static readonly Employee Luc = new Employee("2", "E2", "Luc", "Lambert");
        private static readonly DateTime Monday = new DateTime(2026, 12, 7);
        private static readonly DateTime Sunday = new DateTime(2026, 12, 13);

        private static EZH_Planning_Horaire Slot(string employee, int outlet, int day, int startHour, int stopHour, string hours, bool hsh)
        {
            // Hours over 24 roll into the next day, so a stopHour of 25 ends at 01:00. The hours
            // string is stored as given: a slot from 18 to 23 with '5,5' reads back as 5.50.
            return new EZH_Planning_Horaire("", employee, Monday.AddDays(day).AddHours(startHour), Monday.AddDays(day).AddHours(stopHour), 1, outlet, hours, hsh);
        }

        private static void LoadWeek()
        {
            // The Tuesday slot is later read back as ID 2, so these two single inserts must be the
            // first rows after the load.
            TestDb.Load(new[] { "Employee", "EZH_Planning_Horaire" }, "INSERT INTO Employee (ID, Rate) VALUES (1, 14.25), (2, 12.5)");
            EZH_Planning_Horaire_Manager.InsertPlanningInDB(Slot("1", 1, 0, 8, 12, "4", false));
            EZH_Planning_Horaire_Manager.InsertPlanningInDB(Slot("1", 1, 1, 18, 23, "5,5", true));
            // The last slot, on day 7, lies outside every Monday-to-Sunday period and so survives
            // ResetHoursForPeriod.
            Assert.True(EZH_Planning_Horaire_Manager.InsertListPlanningInDB(new List<EZH_Planning_Horaire>
            {
                Slot("1", 2, 2, 9, 13, "4", false),
                Slot("1", 1, 6, 10, 14, "4", false),
                Slot("2", 2, 0, 11, 15, "4", false),
                Slot("2", 2, 6, 17, 21, "4,5", true),
                Slot("1", 1, 7, 8, 12, "4", false),
            }));
        }

        private static int Slots()
        {
            return SQLQuery.FnExecSelectCount("SELECT COUNT(*) FROM EZH_Planning_Horaire");
        }

        [Fact]
        public void StaffPlanning()
        {
            LoadWeek();
            Assert.Equal("2026-12-08 18:00:00|2026-12-08 23:00:00|5.50|1;", SQLQuery.FnExecSelectQuery("SELECT DateTimeStart, DateTimeStop, HoursWorked, HSHHours FROM EZH_Planning_Horaire WHERE ID = 2"));

            Assert.Equal(6, EZH_Planning_Horaire_Manager.GetListPlanningHoraireForDaysPeriod(Monday, Sunday).Count);
            List<EZH_Planning_Horaire> outlet1 = EZH_Planning_Horaire_Manager.GetListPlanningHoraireForDaysPeriodAndPOS(Monday, Sunday, "1");
            Assert.Equal(new[] { 1, 1, 1 }, outlet1.ConvertAll(s => s.IDMainPOS));
            Assert.Equal(new[] { false, true, false }, outlet1.ConvertAll(s => s.HSHHours));
            // This list's end date is exclusive, so Sunday + 1 is needed to reach Sunday. It gives
            // employee 1's Monday, Tuesday, Wednesday and Sunday slots, without the next-Monday
            // one.
            Assert.Equal(4, EZH_Planning_Horaire_Manager.GetListPlanningHoraireForDaysPeriodAndEmpID(Monday, Sunday.AddDays(1), "1").Count);

            List<EZH_Planning_Horaire> withRate = EZH_Planning_Horaire_Manager.GetListPlanningHoraireForDaysPeriodWithCurrentRate(Monday, Sunday);
            Assert.Equal(6, withRate.Count);
            // Each slot carries its employee's Rate: 14.25 for employee 1 and 12.5 for employee 2.
            Assert.All(withRate, s => Assert.Equal(s.DBIDEmp == "1" ? 14.25f : 12.5f, s.rate));
            List<EZH_Planning_Horaire> luc = EZH_Planning_Horaire_Manager.GetListPlanningHoraireForDBIDEmp("2");
            Assert.Equal(new[] { "2", "2" }, luc.ConvertAll(s => s.DBIDEmp));

            // Employee 1 totals 4 + 5.5 + 4 + 4 = 17.5, in either culture.
            Assert.Equal(17.5f, EZH_Planning_Horaire_Manager.GetTotalHoursWorkedForDaysPeriodInclusiveAndEmployee(Monday, Sunday, Marie));
            TestDb.InCulture("en-US", () => Assert.Equal(17.5f, EZH_Planning_Horaire_Manager.GetTotalHoursWorkedForDaysPeriodInclusiveAndEmployee(Monday, Sunday, Marie)));
            // At outlet 1 the total is 4 + 5.5 + 4 = 13.5, of which the HSH slot gives 5.5.
            Assert.Equal(13.5f, EZH_Planning_Horaire_Manager.GetTotalHoursWorkedForDaysPeriodInclusiveAndEmployeeAndPOS(Monday, Sunday, Marie, 1));
            Assert.Equal(5.5f, EZH_Planning_Horaire_Manager.GetTotalHoursHSHWorkedForDaysPeriodInclusiveAndEmployeeAndPOS(Monday, Sunday, Marie, 1));
            // Outlet 2 totals 4 + 4 + 4.5 = 12.5, and an outlet without slots gives 0.
            Assert.Equal(12.5f, EZH_Planning_Horaire_Manager.GetTotalHoursWorkedForDaysPeriodInclusiveAndPOS(Monday, Sunday, 2));
            Assert.Equal(0f, EZH_Planning_Horaire_Manager.GetTotalHoursWorkedForDaysPeriodInclusiveAndPOS(Monday, Sunday, 9));

            // Each count depends on the earlier resets. Tuesday at outlet 1 takes it from 7 to 6,
            // then employee 2's week leaves 4 and outlet 2's Wednesday slot leaves 3. Employee 1's
            // Monday and Sunday slots leave 1, the next-Monday slot, and the last reset removes
            // all.
            EZH_Planning_Horaire_Manager.ResetHoursForDayAndPOS(Monday.AddDays(1), 1);
            Assert.Equal(6, Slots());
            EZH_Planning_Horaire_Manager.ResetHoursForWeekAndEmp(Monday, Luc);
            Assert.Equal(4, Slots());
            EZH_Planning_Horaire_Manager.ResetHoursForPeriodAndPOS(Monday, Sunday, 2);
            Assert.Equal(3, Slots());
            EZH_Planning_Horaire_Manager.ResetHoursForPeriod(Monday, Sunday);
            Assert.Equal(1, Slots());
            EZH_Planning_Horaire_Manager.ResetHours();
            Assert.Equal(0, Slots());
        }

        [Fact]
        public void PeriodBoundsOfTheListsAndTotals()
        {
            TestDb.Load(new[] { "Employee", "EZH_Planning_Horaire" }, "INSERT INTO Employee (ID, Rate) VALUES (1, 14.25)");
            // The three slots run Monday 00:00–04:00, Sunday 19:00–23:00, and Sunday 22:00 to
            // 01:00 the next Monday.
            EZH_Planning_Horaire_Manager.InsertPlanningInDB(Slot("1", 1, 0, 0, 4, "4", false));
            EZH_Planning_Horaire_Manager.InsertPlanningInDB(Slot("1", 1, 6, 19, 23, "4", false));
            EZH_Planning_Horaire_Manager.InsertPlanningInDB(Slot("1", 1, 6, 22, 25, "3", false));

            // Inclusive periods start at midnight of the first day and end at 23:59:59 of the last.
            Assert.Equal(2, EZH_Planning_Horaire_Manager.GetListPlanningHoraireForDaysPeriod(Monday, Sunday).Count);
            Assert.Equal(2, EZH_Planning_Horaire_Manager.GetListPlanningHoraireForDaysPeriodAndPOS(Monday, Sunday, 1).Count);
            // The slot ending past midnight is left out, so the total is 4 + 4 = 8, without its 3
            // hours.
            Assert.Equal(8f, EZH_Planning_Horaire_Manager.GetTotalHoursWorkedForDaysPeriodInclusiveAndEmployeeAndPOS(Monday, Sunday, Marie, 1));
            Assert.Equal(8f, EZH_Planning_Horaire_Manager.GetTotalHoursWorkedForDaysPeriodInclusiveAndEmployee(Monday, Sunday, Marie));
            Assert.Equal(8f, EZH_Planning_Horaire_Manager.GetTotalHoursWorkedForDaysPeriodInclusiveAndPOS(Monday, Sunday, 1));
            // The employee's list ends before midnight of its end date.
            Assert.Single(EZH_Planning_Horaire_Manager.GetListPlanningHoraireForDaysPeriodAndEmpID(Monday, Sunday, "1"));
            // Sunday + 1 brings in the Sunday 19:00 slot, but the one stopping at 01:00 Monday
            // still stays out.
            Assert.Equal(2, EZH_Planning_Horaire_Manager.GetListPlanningHoraireForDaysPeriodAndEmpID(Monday, Sunday.AddDays(1), "1").Count);
        }
    }
}
