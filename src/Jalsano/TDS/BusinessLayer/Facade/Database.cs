/*
 * Runs SQL against the application's SQLite file and returns the rows or a single count. Each call
 * opens its own connection through Open, binds its arguments through Command and disposes both
 * before returning. Open creates the file and the schema on first use.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Web;
using Mono.Data.Sqlite;

namespace Jalsano.TDS.BusinessLayer.Facade
{
    /// <summary>
    /// The application's SQLite database, App_Data/saraltds.db, made from App_Data/Schema.sql at first use.
    /// Arguments are passed to a query as @p0, @p1, ...
    /// </summary>
    internal static class Database
    {
        /// <summary>
        /// Serializes the existence check and the schema run, so two first requests cannot both
        /// create the schema.
        /// </summary>
        private static readonly object opening = new object();

        public static List<T> Query<T>(string sql, Func<IDataRecord, T> read, params object[] args)
        {
            // All rows are read into the list before the connection closes. The read delegate must
            // copy values out of the record, because the same reader moves on to the next row.
            List<T> rows = new List<T>();
            using (SqliteConnection connection = Open())
            using (SqliteCommand command = Command(connection, sql, args))
            using (IDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                    rows.Add(read(reader));
            }
            return rows;
        }

        public static long Count(string sql, params object[] args)
        {
            using (SqliteConnection connection = Open())
            using (SqliteCommand command = Command(connection, sql, args))
            {
                // A query with no rows gives null, which Convert.ToInt64 turns into 0.
                return Convert.ToInt64(command.ExecuteScalar());
            }
        }

        private static SqliteCommand Command(SqliteConnection connection, string sql, object[] args)
        {
            SqliteCommand command = connection.CreateCommand();
            command.CommandText = sql;
            // Arguments {5, "x"} become @p0 = 5 and @p1 = "x"; a query may use the same name more
            // than once.
            for (int i = 0; i < args.Length; i++)
                command.Parameters.AddWithValue("@p" + i, args[i]);
            return command;
        }

        private static SqliteConnection Open()
        {
            string folder = Path.Combine(HttpRuntime.AppDomainAppPath, "App_Data");
            string file = Path.Combine(folder, "saraltds.db");
            lock (opening)
            {
                // Checked before opening, because opening the connection creates a missing file.
                bool isNew = !File.Exists(file);
                SqliteConnection connection = new SqliteConnection("Data Source=" + file);
                connection.Open();
                if (isNew)
                {
                    // The schema runs only when the file was just created. The caller owns and
                    // disposes the returned connection.
                    using (SqliteCommand command = Command(connection, File.ReadAllText(Path.Combine(folder, "Schema.sql")), new object[0]))
                        command.ExecuteNonQuery();
                }
                return connection;
            }
        }
    }
}
