using System;
using System.Globalization;
using System.Text;
using MySqlConnector;

namespace Common.Resources.Common
{
    /// <summary>
    /// Runs SQL on the database, one connection per call. Rows come back as text: values joined by
    /// '|', each row followed by ';'. Values given after the SQL are bound in order to its '?'.
    /// Callers write LIKE's '%' as "__%__" in the SQL text; it is turned into '%' before running.
    /// </summary>
    public static class SQLQuery
    {
        /// <summary>
        /// Opens a connection, binds the values and hands the command to work; on a failure the
        /// server's message goes to the console and failure gives the answer.
        /// </summary>
        private static T Run<T>(string sql, object[] values, Func<MySqlCommand, T> work, Func<Exception, T> failure)
        {
            try
            {
                using (MySqlConnection connection = new MySqlConnection(settingMgr.getDBConnectionString()))
                {
                    connection.Open();
                    MySqlCommand command = new MySqlCommand(sql.Replace("__%__", "%"), connection);
                    foreach (object value in values)
                    {
                        command.Parameters.Add(new MySqlParameter { Value = value });
                    }
                    return work(command);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return failure(ex);
            }
        }

        /// <summary>
        /// A value as MariaDB writes it as text: NULL is "", numbers have a '.' decimal.
        /// </summary>
        private static string ToText(object value)
        {
            if (value is DateTime)
            {
                return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            }
            if (value is TimeSpan)
            {
                return ((TimeSpan)value).ToString(@"hh\:mm\:ss");
            }
            if (value is bool)
            {
                return myBoolParser.Parse((bool)value).ToString();
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public static string FnExecSelectQuery(string sql, params object[] values)
        {
            return Run(sql, values, command =>
            {
                StringBuilder rows = new StringBuilder();
                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            rows.Append(i == 0 ? "" : "|").Append(ToText(reader.GetValue(i)));
                        }
                        rows.Append(';');
                    }
                }
                return rows.ToString();
            }, ex => "");
        }

        /// <summary>
        /// The first value of the first row, "" when there is none, and a text beginning "Error"
        /// when the query fails.
        /// </summary>
        public static string FnExecSelectQueryOneRecordReturn(string sql, params object[] values)
        {
            return Run(sql, values, command =>
            {
                object value = command.ExecuteScalar();
                return value == null ? "" : ToText(value);
            }, ex => "Error: " + ex.Message);
        }

        public static int FnExecSelectCount(string sql, params object[] values)
        {
            return Run(sql, values, command => Convert.ToInt32(command.ExecuteScalar()), ex => -1);
        }

        public static int FnExecInsertQueryREturnID(string sql, params object[] values)
        {
            return Run(sql, values, command =>
            {
                command.ExecuteNonQuery();
                return (int)command.LastInsertedId;
            }, ex => -1);
        }

        /// <summary>
        /// True when the statement ran, whatever the number of rows it touched.
        /// </summary>
        public static bool FnExecInsertQuery(string sql, params object[] values)
        {
            return Run(sql, values, command => command.ExecuteNonQuery() >= 0, ex => false);
        }

        public static bool FnExecUpdateQuery(string sql, params object[] values)
        {
            return FnExecInsertQuery(sql, values);
        }

        public static bool FnExecDeleteQuery(string sql, params object[] values)
        {
            return FnExecInsertQuery(sql, values);
        }
    }
}
