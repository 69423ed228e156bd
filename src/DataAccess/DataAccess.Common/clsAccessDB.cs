/*
 * Runs one SQL statement against an OLE DB data source inside its own transaction and reports the
 * outcome through a bool and an sErr string, not by throwing. Each overload opens a connection
 * from the given connection string, begins a transaction, runs the statement, and then commits on
 * success or rolls back on failure. The first overload fills a new DataTable with the result rows.
 * The second runs the statement without reading rows. On false, sErr holds the exception message;
 * on true, it holds a count as text.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace DataAccess
{
    public partial class Database
    {
        public class Access
        {
            public static bool ExecSql(string sConn, string sql, out DataTable dt, out string sErr)
            {
                // Both outputs are set before any work, so if opening the connection fails, the
                // caller still gets an empty table and an empty string.
                dt = new DataTable();
                sErr = "";
                using (OleDbConnection objConn = new OleDbConnection(sConn))
                {
                    try
                    {
                        objConn.Open();
                    }
                    catch (OleDbException exc)
                    {
                        sErr = exc.Message;
                        return false;
                    }
                    catch (Exception exc)
                    {
                        sErr = exc.Message;
                        return false;
                    }
                    OleDbTransaction myTrans = objConn.BeginTransaction();
                    OleDbCommand myCommand = new OleDbCommand();
                    OleDbDataAdapter da = new OleDbDataAdapter();
                    myCommand.Connection = objConn;
                    myCommand.CommandText = sql;
                    // The command must be enlisted in the transaction, because OLE DB refuses to
                    // run a command on a connection with a pending local transaction unless the
                    // command belongs to it.
                    myCommand.Transaction = myTrans;
                    da.SelectCommand = myCommand;
                    try
                    {
                        // On success, sErr holds the number of rows that Fill added: a query
                        // returning 3 rows leaves sErr as "3" and dt with 3 rows.
                        sErr = da.Fill(dt).ToString();
                        da.Dispose();
                        myTrans.Commit();

                    }
                    catch (OleDbException exc)
                    {
                        // A failure during the fill or the commit rolls back and returns false,
                        // and the using block then closes the connection.
                        myTrans.Rollback();
                        sErr = exc.Message;
                        return false;
                    }
                    catch (Exception exc)
                    {
                        myTrans.Rollback();
                        sErr = exc.Message;
                        return false;
                    }
                }
                return true;
            }
            public static bool ExecSql(string sConn, string sql, out string sErr)
            {
                sErr = "";
                using (OleDbConnection objConn = new OleDbConnection(sConn))
                {
                    try
                    {
                        objConn.Open();
                    }
                    catch (OleDbException exc)
                    {
                        sErr = exc.Message;
                        return false;
                    }
                    catch (Exception exc)
                    {
                        sErr = exc.Message;
                        return false;
                    }
                    OleDbTransaction myTrans = objConn.BeginTransaction();
                    OleDbCommand myCommand = new OleDbCommand();

                    myCommand.Connection = objConn;
                    myCommand.CommandText = sql;
                    myCommand.Transaction = myTrans;

                    try
                    {
                        // On success, sErr holds the count that ExecuteNonQuery reports: an UPDATE
                        // that touches 2 rows leaves sErr as "2".
                        sErr = myCommand.ExecuteNonQuery().ToString();

                        myTrans.Commit();

                    }
                    catch (OleDbException exc)
                    {
                        myTrans.Rollback();
                        sErr = exc.Message;
                        return false;
                    }
                    catch (Exception exc)
                    {
                        myTrans.Rollback();
                        sErr = exc.Message;
                        return false;
                    }
                }
                return true;
            }

        }
    }
}
