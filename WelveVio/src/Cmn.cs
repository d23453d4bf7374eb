/*
 * Static helpers for version text, account-number formatting and checks on an SQLite database
 * file. A database path flows from verifyDbVersion through getDbVersion to sqliteTableExist, and
 * each of these opens its own short-lived connection. checkIfNewerDbVersion compares a version
 * read that way with Globals.CurrentVersion.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.Tracing;
using System.Linq;
using System.Reflection;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Windows;
using System.Data.SQLite;

namespace WelveVio
{
	public class Cmn
	{
        public static string getVersion( Assembly assembly )
        {
            FileVersionInfo version = FileVersionInfo.GetVersionInfo(assembly.Location);
            string ver = Globals.AppRelType + version.FileMajorPart + "." + version.FileMinorPart + "." + version.FileBuildPart + "." + version.FilePrivatePart;
            return( ver );
        }

        public static string formatAccountNr( string accountStr)
        {
            // Dots and spaces are stripped first, so "1234 56 78901" and "1234.56.78901" both
            // reduce to "12345678901"; a null argument throws here.
            string accStr = accountStr.Trim().Replace( ".", String.Empty );
            accStr = accStr.Trim().Replace( " ", String.Empty );
            if (accStr.Length != 11)
            {
                // Input that is not 11 characters after stripping, or is not numeric, comes back
                // unchanged and untrimmed.
                return( accountStr );
            }
            long accountLong = 0;
            if( long.TryParse( accStr, out accountLong ) )
            {
                // Escaped dots print literally and the zero placeholders pad, so "01234567890"
                // parses to 1234567890 yet still prints as "0123.45.67890".
                return String.Format("{0:0000\\.00\\.00000}", accountLong);
            }
            return( accountStr );
        }

        public static bool sqliteTableExist(string table, string dbFile)
        {
            // Initializes the native SQLite provider before the first connection; getDbVersion
            // gets this by calling here before opening its own connection.
            SQLitePCL.Batteries.Init();
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + dbFile + "; Version=3; Read Only=False; Enlist=False;"))
            {
                conn.Open();
                using (SQLiteCommand cmd = new SQLiteCommand(conn))
                {
                    cmd.CommandText = "SELECT name FROM sqlite_master WHERE type='table' AND name=@table;";
                    cmd.Parameters.AddWithValue("@table", table);
                    if (cmd.ExecuteScalar() != null)
                    {
                        return true;
                    }
                }
            };
            return false;
        }


        public static string getDbVersion(string dbFile)
        {
            // Checked first so the SELECT never runs on a file without an Info table; that case
            // and an Info table with no rows both give an empty string.
            if (!sqliteTableExist("Info", dbFile))
            {
                return String.Empty;
            }

            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + dbFile + "; Version=3; Read Only=False; Enlist=False;"))
            {
                conn.Open();
                using (SQLiteCommand cmd = new SQLiteCommand(conn))
                {
                    cmd.CommandText = "SELECT versjon FROM Info;";
                    // ExecuteScalar reads only the first column of the first row, so only the
                    // first Info row counts.
                    string dbVersion = (string)cmd.ExecuteScalar();
                    if (dbVersion != null)
                    {
                        return dbVersion;
                    }
                }
            }
            return string.Empty;
        }

        public static bool verifyDbVersion(string dbFile, List<string> validVersions, out string version )
        {
            // Assigned before any return, so callers see the version that was found even when the
            // result is false.
            version = getDbVersion(dbFile);
            if( String.IsNullOrEmpty( version ) )
            {
                return false;
            }
            if( !validVersions.Contains( version ) )
            {
                return false;
            }
            return true;
        }

        public static bool checkIfNewerDbVersion(string dbVersion)
        {
            if( String.IsNullOrEmpty( dbVersion ) )
            {
                return false;
            }

            // System.Version compares parts numerically, so a current "2.3.1" against a stored
            // "2.10.0" gives true because 3 < 10; each string needs at least two parts or the
            // constructor throws.
            Version current = new Version(Globals.CurrentVersion);
            if (current.CompareTo(new Version(dbVersion)) < 0)
            {
                return true;
            }
            return false;
        }

	};
}
