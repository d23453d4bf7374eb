using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Data.Sqlite;
using SyneTro;

namespace SfpDbPatchLib
{
    /// <summary>
    /// Makes a database file of an older version current, in place: the tables and indexes of the
    /// current model (SyneTro.Ctx) that the file lacks are created, a table whose columns differ is
    /// rebuilt with the current columns keeping its rows in the columns both have, and Info.versjon
    /// is set to the current version (what Cmn.verifyDbVersion checks).
    /// </summary>
    public class SfpDbPatchUpdate
    {
        /// <summary>
        /// fromVersion appears only in the log line.
        /// </summary>
        public bool update(string dbFile, string fromVersion, out string log)
        {
            StringBuilder sb = new StringBuilder();
            // A unique name per call, so separate runs do not share a model file.
            string modelFile = Path.Combine(Path.GetTempPath(), "inrX_model_" + Guid.NewGuid().ToString("N") + ".db3");
            try
            {
                SQLitePCL.Batteries.Init();
                // The model file is created by the context and the context is disposed before the
                // file is attached.
                using (Ctx ctx = new Ctx(modelFile))
                {
                    ctx.Database.EnsureCreated();
                }
                using (SqliteConnection conn = new SqliteConnection("Data Source=" + dbFile))
                {
                    conn.Open();
                    exec(conn, "PRAGMA foreign_keys=OFF;");
                    exec(conn, "ATTACH DATABASE @p0 AS m;", modelFile);
                    exec(conn, "BEGIN;");
                    // Internal sqlite_ tables are skipped.
                    foreach (string[] table in query(conn, "SELECT name, sql FROM m.sqlite_master WHERE type='table' AND name NOT LIKE 'sqlite_%';"))
                    {
                        patchTable(conn, table[0], table[1], sb);
                    }
                    // Automatic indexes have null sql and are excluded; an index whose name
                    // already exists in main is left as it is, even if its definition differs.
                    foreach (string[] index in query(conn, "SELECT name, sql FROM m.sqlite_master WHERE type='index' AND sql IS NOT NULL " +
                        "AND name NOT IN (SELECT name FROM main.sqlite_master WHERE type='index');"))
                    {
                        exec(conn, index[1]);
                        sb.AppendLine("Indeks " + index[0] + " opprettet.");
                    }
                    // Still inside the transaction, so an exception before COMMIT leaves nothing
                    // committed, and closing the connection discards the open work.
                    exec(conn, "UPDATE Info SET versjon=@p0;", WelveVio.Globals.CurrentVersion);
                    sb.AppendLine("Versjon endret fra " + fromVersion + " til " + WelveVio.Globals.CurrentVersion + ".");
                    exec(conn, "COMMIT;");
                    // Comes after COMMIT because SQLite cannot detach a database during an open
                    // transaction.
                    exec(conn, "DETACH DATABASE m;");
                }
                log = sb.ToString();
                return true;
            }
            catch (Exception ex)
            {
                sb.AppendLine(ex.Message);
                log = sb.ToString();
                return false;
            }
            finally
            {
                // Runs on success and on failure.
                if (File.Exists(modelFile)) File.Delete(modelFile);
            }
        }

        /// <summary>
        /// Creates a missing table; rebuilds one whose columns differ from the model (new table,
        /// rows copied in the shared columns, old table dropped, new one renamed).
        /// </summary>
        private void patchTable(SqliteConnection conn, string table, string sql, StringBuilder sb)
        {
            List<string[]> modelCols = query(conn, "SELECT name, type, \"notnull\", dflt_value FROM pragma_table_info(@p0, 'm');", table);
            List<string> oldCols = query(conn, "SELECT name FROM pragma_table_info(@p0, 'main');", table).Select(c => c[0]).ToList();
            // No columns in main means the table does not exist there, so the model's CREATE
            // statement runs unchanged.
            if (oldCols.Count == 0)
            {
                exec(conn, sql);
                sb.AppendLine("Tabell " + table + " opprettet.");
                return;
            }
            // Same names in the same order count as unchanged; differences only in type, NOT NULL
            // or default are not detected.
            if (modelCols.Select(c => c[0]).SequenceEqual(oldCols))
            {
                return;
            }
            // The model's CREATE text is reused with only the quoted name replaced, e.g. CREATE
            // TABLE "T" (...) becomes CREATE TABLE "T_patch" (...); the +2 skips both quotes, and
            // the name must appear quoted.
            string tmp = table + "_patch";
            int at = sql.IndexOf("\"" + table + "\"");
            exec(conn, sql.Substring(0, at) + "\"" + tmp + "\"" + sql.Substring(at + table.Length + 2));
            List<string> into = new List<string>();
            List<string> from = new List<string>();
            // Example: model columns Id, navn and nr (INTEGER NOT NULL, no default) against old
            // Id, navn, x give INSERT INTO "T_patch" ("Id", "navn", "nr") SELECT "Id", "navn", 0
            // FROM main."T"; x is dropped.
            foreach (string[] col in modelCols)
            {
                if (oldCols.Contains(col[0]))
                {
                    into.Add("\"" + col[0] + "\"");
                    from.Add("\"" + col[0] + "\"");
                }
                else if (col[2] == "1" && col[3] == null)
                {
                    // A new NOT NULL column without default gets the empty value of its type.
                    into.Add("\"" + col[0] + "\"");
                    from.Add(col[1].ToUpper().Contains("TEXT") ? "''" : "0");
                }
                // A new column that is nullable or has a default is left out of the copy and so
                // takes its default or NULL.
                if (!oldCols.Contains(col[0])) sb.AppendLine("Kolonne " + table + "." + col[0] + " lagt til.");
            }
            foreach (string col in oldCols.Where(c => !modelCols.Any(m => m[0] == c)))
            {
                sb.AppendLine("Kolonne " + table + "." + col + " fjernet.");
            }
            exec(conn, "INSERT INTO \"" + tmp + "\" (" + String.Join(", ", into) + ") SELECT " + String.Join(", ", from) + " FROM main.\"" + table + "\";");
            // The old table is dropped only after its rows are copied; the rename then gives the
            // new table the original name.
            exec(conn, "DROP TABLE main.\"" + table + "\";");
            exec(conn, "ALTER TABLE main.\"" + tmp + "\" RENAME TO \"" + table + "\";");
        }

        private void exec(SqliteConnection conn, string sql, params object[] args)
        {
            using (SqliteCommand cmd = command(conn, sql, args))
            {
                cmd.ExecuteNonQuery();
            }
        }

        private List<string[]> query(SqliteConnection conn, string sql, params object[] args)
        {
            List<string[]> rows = new List<string[]>();
            using (SqliteCommand cmd = command(conn, sql, args))
            using (SqliteDataReader r = cmd.ExecuteReader())
            {
                while (r.Read())
                {
                    string[] row = new string[r.FieldCount];
                    // Each value becomes a string and NULL becomes null, so callers compare text
                    // such as "1".
                    for (int i = 0; i < r.FieldCount; i++) row[i] = r.IsDBNull(i) ? null : Convert.ToString(r.GetValue(i));
                    rows.Add(row);
                }
            }
            return rows;
        }

        private SqliteCommand command(SqliteConnection conn, string sql, object[] args)
        {
            SqliteCommand cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            // Positional arguments become @p0, @p1, … to match the placeholders in sql.
            for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, args[i]);
            return cmd;
        }
    }
}
