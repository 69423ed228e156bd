/*
 * Reads and writes one row of the record table through the Access helper and the hlConnStr
 * connection string, and names the columns of the record and hl tables as static string
 * properties. GetRecord selects eight columns in a fixed order, and SetRecord writes them back by
 * position in that same order. A table returned by GetRecord and edited in place can therefore be
 * passed straight to SetRecord for the same index.
 */
using System;

using System.Data;
using static DataAccess.Database;
partial class BlackMarket
{
    public class DB
    {
        /// <summary>
        /// Returns the selected rows with Money through Room as columns 0 to 7, or null with
        /// errMessage filled when the query fails. The key is compared as quoted text, so index 3
        /// produces WHERE [Index]='3'.
        /// </summary>
        public static DataTable GetRecord(int index,out string errMessage)
        {
            string sSql = "SELECT [" + Record.Money +
                "],[" + Record.Day +
                "],[" + Record.Loan +
                "],[" + Record.Healthy +
                "],[" + Record.Repute +
                "],[" + Record.RoomLen +
                "],[" + Record.MoosdauBack +
                "],[" + Record.Room +
                "] FROM " + Record.TableName +
                " WHERE [" + Record.Index + "]='" + index.ToString() + "'";
            DataTable dt;
            if (!Access.ExecSql(hlConnStr, sSql, out  dt, out errMessage))
                return null;
            return dt;
        }

        /// <summary>
        /// Expects dt to hold at least one row with the eight values at columns 0 to 7 in
        /// GetRecord's order, and writes only Rows[0]. Each value is trimmed and has its single
        /// quotes doubled so it stays inside its quoted SQL literal. Returns false with errMessage
        /// set when the update fails.
        /// </summary>
        public static bool SetRecord(DataTable dt, int index, out string errMessage)
        {
            string sSql = "UPDATE " + Record.TableName +
                " SET [" + Record.Money + "]='" + dt.Rows[0][0].ToString().Trim().Replace("'", "''") +
                "',[" + Record.Day + "]='" + dt.Rows[0][1].ToString().Trim().Replace("'", "''") +
                "',[" + Record.Loan + "]='" + dt.Rows[0][2].ToString().Trim().Replace("'", "''") +
                "',[" + Record.Healthy + "]='" + dt.Rows[0][3].ToString().Trim().Replace("'", "''") +
                "',[" + Record.Repute + "]='" + dt.Rows[0][4].ToString().Trim().Replace("'", "''") +
                "',[" + Record.RoomLen + "]='" + dt.Rows[0][5].ToString().Trim().Replace("'", "''") +
                "',[" + Record.MoosdauBack + "]='" + dt.Rows[0][6].ToString().Trim().Replace("'", "''") +
                "',[" + Record.Room + "]='" + dt.Rows[0][7].ToString().Trim().Replace("'", "''") +
                "' WHERE [" + Record.Index + "]='" + index.ToString() + "'";
            // The overload without a DataTable out runs the UPDATE as a statement that returns no
            // rows.
            if (!Access.ExecSql(hlConnStr, sSql, out errMessage))
                return false;
            return true;
        }

        /// <summary>
        /// Column names of the record table; every bracketed column in the two queries above is
        /// taken from these properties, so renaming a column means changing only its property.
        /// </summary>
        public class Record
        {
            public static string TableName
            {
                get { return "record"; }
            }
            public static string Index
            {
                get { return "Index"; }
            }
            public static string Money
            {
                get { return "Money"; }
            }
            public static string Day
            {
                get { return "day"; }
            }
            public static string Loan
            {
                get { return "Loan"; }
            }
            public static string Healthy
            {
                get { return "Healthy"; }
            }
            public static string Repute
            {
                get { return "Repute"; }
            }
            public static string RoomLen
            {
                get { return "roomLen"; }
            }
            public static string MoosdauBack
            {
                get { return "moosdauBack"; }
            }
            public static string Room
            {
                get { return "room"; }
            }
        }

        /// <summary>
        /// Column and table names of the hl score table, kept beside Record as plain static
        /// strings.
        /// </summary>
        public class Hl
        {
            public static string TableName
            {
                get { return "hl"; }
            }
            public static string Place
            {
                get { return "Place"; }
            }
            public static string Name
            {
                get { return "Name"; }
            }
            public static string Cash
            {
                get { return "Cash"; }
            }
            public static string Judge
            {
                get { return "Judge"; }
            }
        }


    }
}
