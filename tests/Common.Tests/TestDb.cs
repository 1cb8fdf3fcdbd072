using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using Common.Resources.Common;
using Xunit;

// The tests share one database.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Common.Tests
{
    internal static class TestDb
    {
        /// <summary>
        /// The outlets' tablets run in fr-BE: a comma decimal.
        /// </summary>
        [ModuleInitializer]
        internal static void UseOutletCulture()
        {
            CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("fr-BE");
        }

        /// <summary>
        /// Runs the action with another culture, as on a tablet set to another language.
        /// </summary>
        internal static void InCulture(string name, Action action)
        {
            CultureInfo outlet = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo(name);
            try
            {
                action();
            }
            finally
            {
                CultureInfo.CurrentCulture = outlet;
            }
        }

        /// <summary>
        /// Empties the tables, then runs the statements.
        /// </summary>
        internal static void Load(string[] tables, params string[] statements)
        {
            foreach (string table in tables)
            {
                Assert.True(SQLQuery.FnExecDeleteQuery("TRUNCATE TABLE " + table));
            }
            foreach (string statement in statements)
            {
                Assert.True(SQLQuery.FnExecInsertQuery(statement), statement);
            }
        }
    }
}
