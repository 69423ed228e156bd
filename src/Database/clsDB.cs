/*
 * Runs SQL text and stored procedures against SQL Server, and builds SELECT, INSERT, UPDATE and
 * DELETE statement strings. Each Exec method opens its own SqlConnection, starts a local
 * transaction, runs one command through a SqlDataAdapter (when a DataTable is wanted) or
 * ExecuteNonQuery, commits on success and rolls back when running throws. Errors from opening or
 * running come back as a false return with the exception text in errMessage. On success errMessage
 * holds a row count as text, so callers must test the bool and not errMessage. GetID uses the
 * DataTable ExecSql to read existing keys and produce the next prefixed, zero-padded one, and the
 * nested builders keep only string fragments that ToString assembles.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace DataAccess
{
    public partial class Database
    {
        #region public static bool ExecSql(string connString, string sql, out DataTable dt, out string errMessage)
        /// <summary>
        /// Fills dt from a query. Opening and running each have their own try, and boolResult
        /// carries an open failure forward so the run step is skipped. dt is never null on return,
        /// and after an open failure it is still the empty table created first.
        /// </summary>
        public static bool ExecSql(string connString, string sql, out DataTable dt, out string errMessage)
        {
            dt = new DataTable();
            errMessage = "";
            bool boolResult = true;
            // The using block disposes, and so closes, the connection on every path out of the
            // method, failures included.
            using (SqlConnection objConn = new SqlConnection(connString))
            {
                try
                {
                    objConn.Open();
                }
                catch (SqlException exc)
                {
                    errMessage = exc.Message;
                    boolResult = false;
                }
                catch (Exception exc)
                {
                    errMessage = exc.Message;
                    boolResult = false;
                }

                if (boolResult)
                {
                    // The transaction wraps even a plain SELECT, so a batch in sql that also
                    // writes is committed or rolled back as one unit.
                    SqlTransaction myTrans = objConn.BeginTransaction();
                    SqlCommand myCommand = new SqlCommand();
                    SqlDataAdapter da = new SqlDataAdapter();
                    myCommand.Connection = objConn;
                    myCommand.CommandText = sql;
                    // SqlCommand refuses to execute on a connection with a pending local
                    // transaction unless the command is enlisted in it, so this assignment is
                    // required once BeginTransaction has run.
                    myCommand.Transaction = myTrans;
                    da.SelectCommand = myCommand;
                    try
                    {
                        // Fill returns the number of rows added to dt, and that count as text
                        // becomes errMessage on success, for example "3" for three rows.
                        errMessage = da.Fill(dt).ToString();
                        da.Dispose();
                        // Commit comes after Fill so that an exception from the query skips it and
                        // reaches the Rollback in a catch.
                        myTrans.Commit();
                    }
                    catch (SqlException exc)
                    {
                        myTrans.Rollback();
                        errMessage = exc.Message;
                        boolResult = false;
                    }
                    catch (Exception exc)
                    {
                        myTrans.Rollback();
                        errMessage = exc.Message;
                        boolResult = false;
                    }
                }
            }
            return boolResult;
        }
        #endregion

        #region public static bool ExecSql(string connString, string sql, out string errMessage)

        /// <summary>
        /// Runs sql with ExecuteNonQuery inside a transaction. Unlike the DataTable overload it
        /// returns false directly from each catch, and the using block still disposes the
        /// connection on those early returns.
        /// </summary>
        public static bool ExecSql(string connString, string sql, out string errMessage)
        {
            errMessage = "";
            using (SqlConnection objConn = new SqlConnection(connString))
            {
                try
                {
                    objConn.Open();
                }
                catch (SqlException exc)
                {
                    errMessage = exc.Message;
                    return false;
                }
                catch (Exception exc)
                {
                    errMessage = exc.Message;
                    return false;
                }
                // Reached only after Open succeeded, because both open catches return.
                SqlTransaction myTrans = objConn.BeginTransaction();
                SqlCommand myCommand = new SqlCommand();

                myCommand.Connection = objConn;
                myCommand.CommandText = sql;
                myCommand.Transaction = myTrans;

                try
                {
                    // ExecuteNonQuery returns the rows affected by INSERT, UPDATE and DELETE and
                    // -1 for other statements, so errMessage can be "-1" on a successful call.
                    errMessage = myCommand.ExecuteNonQuery().ToString();

                    myTrans.Commit();
                }
                catch (SqlException exc)
                {
                    myTrans.Rollback();
                    errMessage = exc.Message;
                    return false;
                }
                catch (Exception exc)
                {
                    myTrans.Rollback();
                    errMessage = exc.Message;
                    return false;
                }
                return true;
            }
        }

        #endregion

        #region public static string GetID(string connStr, string tableName, string colName,string preFix, int len)
        /// <summary>
        /// GetID() method reads the highest existing id with the prefix and returns the next one.
        /// </summary>
        /// <param name="connStr">连接字符串</param>
        /// <param name="tableName">表名</param>
        /// <param name="colName">列名</param>
        /// <param name="preFix">前缀</param>
        /// <param name="len">数字组成的ID长度</param>
        /// <returns>auto generated id that's length is the preFix length plus len</returns>
        public static string GetID(string connStr, string tableName, string colName,string preFix, int len)
        {
            string sSql,sErr;
            DataTable dt;
            string sId,sSuffix;
            // Doubles single quotes so a prefix such as O'B stays inside one SQL string literal.
            // tableName and colName are concatenated unchanged, so they must be plain identifiers.
            string sPrefixLiteral = (preFix ?? "").Replace("'", "''");
            // Example: table T, column Code, prefix A gives SELECT Code FROM T WHERE Code LIKE
            // 'A%' ORDER BY Code. LIKE still treats % and _ inside the prefix as wildcards.
            sSql = "SELECT " + colName + " FROM " + tableName + " WHERE " + colName + " LIKE '" + sPrefixLiteral + "%' ORDER BY " + colName;
            bool bRes = ExecSql(connStr, sSql, out dt, out sErr);
            // A failed read is reported through the returned string itself, so callers detect
            // errors by the Err: prefix rather than by an exception.
            if (!bRes)
                return "Err:" + sErr;
            // Starting the maximum at -1 makes an empty match produce 0 after the +1 below: prefix
            // A with len 3 on an empty table gives A000.
            if(dt.Rows.Count<1)
                sId="-1";
            else
            {
                sId = "-1";
                // Rows arrive in text order, where A10 sorts before A9, so every row is scanned
                // for the numeric maximum instead of taking the last row.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Trims the value and removes exactly preFix.Length leading characters, so
                    // with prefix A the key A007 leaves 007, which converts to 7.
                    string sNum = dt.Rows[i][0].ToString().Trim().Remove(0, preFix.Length);
                    // A matching key whose remainder StringTool.IsInt rejects stops the scan and
                    // returns an Err: message instead of an ID.
                    if (!StringTool.IsInt(sNum))
                        return "Err: Prefix is not valid. After prefix is not a numerical value.";
                    // Both sides are converted on each pass, so sId keeps the text of the largest
                    // numeric suffix seen so far.
                    if (Convert.ToInt32(sNum) > Convert.ToInt32(sId))
                        sId = sNum;
                }
            }
            // A format string of len zeros pads the number to at least len digits. Wider numbers
            // are not cut: with len 3 the value 1000 stays 1000.
            sSuffix = "";
            for (int i = 0; i < len; i++)
                sSuffix += "0";
            // Worked case: keys A001 and A007 with prefix A and len 3 leave sId as 007; 7 + 1 = 8,
            // 8.ToString("000") is 008, and the result is A008.
            return preFix + (Convert.ToInt32(sId) + 1).ToString(sSuffix);
        }
        #endregion

        #region ExecStoredProcedure
        /// <summary>
        /// Execute a store procedure with a table
        /// </summary>
        /// <param name="connString">连接字符串</param>
        /// <param name="spName">Store Procedure Name</param>
        /// <param name="dt">output param, return a Table</param>
        /// <param name="errMessage">the returned error message</param>
        /// <returns>true if excutes successfully</returns>
        public static bool ExecStoredProcedure(string connString, string spName, out DataTable dt, out string errMessage)
        {
            // Follows the same open, transaction, Fill and commit sequence as the DataTable
            // ExecSql, with spName in place of statement text.
            dt = new DataTable();
            errMessage = "";
            bool boolResult = true;
            using (SqlConnection objConn = new SqlConnection(connString))
            {
                try
                {
                    objConn.Open();
                }
                catch (SqlException exc)
                {
                    errMessage = exc.Message;
                    boolResult = false;
                }
                catch (Exception exc)
                {
                    errMessage = exc.Message;
                    boolResult = false;
                }

                if (boolResult)
                {
                    SqlTransaction myTrans = objConn.BeginTransaction();
                    SqlCommand myCommand = new SqlCommand();
                    SqlDataAdapter da = new SqlDataAdapter();
                    myCommand.Connection = objConn;
                    myCommand.CommandText = spName;
                    // CommandType.StoredProcedure sends spName as a procedure name rather than as
                    // SQL text. No parameters are attached, so the procedure must need none or
                    // have defaults for all of them.
                    myCommand.CommandType = CommandType.StoredProcedure;
                    myCommand.Transaction = myTrans;
                    da.SelectCommand = myCommand;
                    try
                    {
                        // As in ExecSql, the count of rows added to dt becomes errMessage on
                        // success.
                        errMessage = da.Fill(dt).ToString();
                        da.Dispose();
                        myTrans.Commit();
                    }
                    catch (SqlException exc)
                    {
                        myTrans.Rollback();
                        errMessage = exc.Message;
                        boolResult = false;
                    }
                    catch (Exception exc)
                    {
                        myTrans.Rollback();
                        errMessage = exc.Message;
                        boolResult = false;
                    }
                }
            }
            return boolResult;
        }

        /// <summary>
        /// Execute a store procedure
        /// </summary>
        /// <param name="connString">连接字符串</param>
        /// <param name="spName">Store Procedure Name</param>
        /// <param name="errMessage">the returned error message</param>
        /// <returns>true if excutes successfully</returns>
        public static bool ExecStoredProcedure(string connString, string spName, out string errMessage)
        {
            // Non-query counterpart: the procedure runs through ExecuteNonQuery, and the
            // boolResult flag rather than an early return carries an open failure past the
            // transaction block.
            errMessage = "";
            bool boolResult = true;
            using (SqlConnection objConn = new SqlConnection(connString))
            {
                try
                {
                    objConn.Open();
                }
                catch (SqlException exc)
                {
                    errMessage = exc.Message;
                    boolResult = false;
                }
                catch (Exception exc)
                {
                    errMessage = exc.Message;
                    boolResult = false;
                }

                if (boolResult)
                {
                    SqlTransaction myTrans = objConn.BeginTransaction();
                    SqlCommand myCommand = new SqlCommand();
                    myCommand.Connection = objConn;
                    myCommand.CommandText = spName;
                    myCommand.CommandType = CommandType.StoredProcedure;
                    myCommand.Transaction = myTrans;

                    try
                    {
                        // The returned count depends on what the procedure does and on whether it
                        // sets NOCOUNT, so it can be -1 even when the call succeeds.
                        errMessage = myCommand.ExecuteNonQuery().ToString();
                        myCommand.Dispose();
                        myTrans.Commit();
                    }
                    catch (SqlException exc)
                    {
                        myTrans.Rollback();
                        errMessage = exc.Message;
                        boolResult = false;
                    }
                    catch (Exception exc)
                    {
                        myTrans.Rollback();
                        errMessage = exc.Message;
                        boolResult = false;
                    }
                }
            }
            return boolResult;
        }

        /// <summary>
        /// Execute a store procedure with params
        /// </summary>
        /// <param name="connString">连接字符串</param>
        /// <param name="spName">Store Procedure Name</param>
        /// <param name="parameters">Params IList<SqlParameter></param>
        /// <param name="dt">output param, return a Table</param>
        /// <param name="errMessage">the returned error message</param>
        /// <returns>true if excutes successfully</returns>
        public static bool ExecStoredProcedure(string connString, string spName, IList<SqlParameter> parameters, out DataTable dt, out string errMessage)
        {
            // Same sequence as the parameterless DataTable overload, with the caller's parameters
            // attached to the command before it runs.
            dt = new DataTable();
            errMessage = "";
            bool boolResult = true;
            using (SqlConnection objConn = new SqlConnection(connString))
            {
                try
                {
                    objConn.Open();
                }
                catch (SqlException exc)
                {
                    errMessage = exc.Message;
                    boolResult = false;
                }
                catch (Exception exc)
                {
                    errMessage = exc.Message;
                    boolResult = false;
                }

                if (boolResult)
                {
                    SqlTransaction myTrans = objConn.BeginTransaction();
                    SqlCommand myCommand = new SqlCommand();
                    SqlDataAdapter da = new SqlDataAdapter();
                    myCommand.Connection = objConn;
                    myCommand.CommandText = spName;
                    myCommand.CommandType = CommandType.StoredProcedure;
                    // A null parameters list throws here, outside every try, so it surfaces as an
                    // exception rather than a false return.
                    for (int i = 0; i < parameters.Count; i++)
                    {
                        // A null SqlValue is replaced with an empty string on the caller's own
                        // parameter object, so the caller sees that change after the call.
                        if (parameters[i].SqlValue == null)
                            parameters[i].SqlValue = "";
                        // The caller's SqlParameter objects are added themselves, not copies, so
                        // none of them may already belong to another command's parameter
                        // collection.
                        myCommand.Parameters.Add(parameters[i]);
                    }
                    myCommand.Transaction = myTrans;
                    da.SelectCommand = myCommand;
                    try
                    {
                        errMessage = da.Fill(dt).ToString();
                        da.Dispose();
                        myTrans.Commit();
                    }
                    catch (SqlException exc)
                    {
                        myTrans.Rollback();
                        errMessage = exc.Message;
                        boolResult = false;
                    }
                    catch (Exception exc)
                    {
                        myTrans.Rollback();
                        errMessage = exc.Message;
                        boolResult = false;
                    }
                }
            }

            return boolResult;
        }

        /// <summary>
        /// Execute a store procedure with params
        /// </summary>
        /// <param name="connString">连接字符串</param>
        /// <param name="spName">Store Procedure Name</param>
        /// <param name="parameters">Params IList<SqlParameter></param>
        /// <param name="dt">output param, return a Table</param>
        /// <param name="errMessage">the returned error message</param>
        /// <param name="outParams">outupt params</param>
        /// <returns>true if excutes successfully</returns>
        public static bool ExecStoredProcedure(string connString, string spName, IList<SqlParameter> parameters, out DataTable dt, out string errMessage, out IList<SqlParameter> outParams)
        {
            // outParams starts as an empty list, so it is non-null on every return path, including
            // an open failure.
            dt = new DataTable();
            errMessage = "";
            outParams = new List<SqlParameter>();
            bool boolResult = true;
            using (SqlConnection objConn = new SqlConnection(connString))
            {
                try
                {
                    objConn.Open();
                }
                catch (SqlException exc)
                {
                    errMessage = exc.Message;
                    boolResult = false;
                }
                catch (Exception exc)
                {
                    errMessage = exc.Message;
                    boolResult = false;
                }

                if (boolResult)
                {
                    SqlTransaction myTrans = objConn.BeginTransaction();
                    SqlCommand myCommand = new SqlCommand();
                    SqlDataAdapter da = new SqlDataAdapter();
                    myCommand.Connection = objConn;
                    myCommand.CommandText = spName;
                    myCommand.CommandType = CommandType.StoredProcedure;
                    // Same null-to-empty-string rule and the same by-reference attachment of the
                    // caller's parameters as in the previous overload.
                    for (int i = 0; i < parameters.Count; i++)
                    {
                        if (parameters[i].SqlValue == null)
                            parameters[i].SqlValue = "";
                        myCommand.Parameters.Add(parameters[i]);
                    }
                    myCommand.Transaction = myTrans;
                    da.SelectCommand = myCommand;
                    try
                    {
                        errMessage = da.Fill(dt).ToString();
                        // Output values are written onto the parameter objects once the command
                        // has run, so this scan comes after Fill. Only Direction Output is
                        // gathered, so InputOutput and ReturnValue parameters are left out of
                        // outParams.
                        for (int i = 0; i < parameters.Count; i++)
                        {
                            if (parameters[i].Direction == ParameterDirection.Output)
                                outParams.Add(parameters[i]);
                        }
                        da.Dispose();
                        myTrans.Commit();
                    }
                    catch (SqlException exc)
                    {
                        myTrans.Rollback();
                        errMessage = exc.Message;
                        boolResult = false;
                    }
                    catch (Exception exc)
                    {
                        myTrans.Rollback();
                        errMessage = exc.Message;
                        boolResult = false;
                    }
                }
            }

            return boolResult;
        }

        /// <summary>
        /// Execute a store procedure with params
        /// </summary>
        /// <param name="connString">连接字符串</param>
        /// <param name="spName">Store Procedure Name</param>
        /// <param name="parameters">Params IList<SqlParameter></param>
        /// <param name="errMessage">the returned error message</param>
        /// <returns>true if excutes successfully</returns>
        public static bool ExecStoredProcedure(string connString, string spName, IList<SqlParameter> parameters, out string errMessage)
        {
            // ExecuteNonQuery version of the parameter overload: the caller's parameters are
            // attached with the same null handling, and errMessage gets the affected-row count on
            // success.
            errMessage = "";
            bool boolResult = true;
            using (SqlConnection objConn = new SqlConnection(connString))
            {
                try
                {
                    objConn.Open();
                }
                catch (SqlException exc)
                {
                    errMessage = exc.Message;
                    boolResult = false;
                }
                catch (Exception exc)
                {
                    errMessage = exc.Message;
                    boolResult = false;
                }

                if (boolResult)
                {
                    SqlTransaction myTrans = objConn.BeginTransaction();
                    SqlCommand myCommand = new SqlCommand();
                    myCommand.Connection = objConn;
                    myCommand.CommandText = spName;
                    myCommand.CommandType = CommandType.StoredProcedure;

                    // A null list throws here outside the try blocks, as in the other parameter
                    // overloads.
                    for (int i = 0; i < parameters.Count; i++)
                    {
                        if (parameters[i].SqlValue == null)
                            parameters[i].SqlValue = "";
                        myCommand.Parameters.Add(parameters[i]);
                    }
                    myCommand.Transaction = myTrans;

                    try
                    {
                        // The count follows ExecuteNonQuery's rules, so a procedure that only
                        // reads or sets NOCOUNT can report -1 on success.
                        errMessage = myCommand.ExecuteNonQuery().ToString();
                        myCommand.Dispose();
                        myTrans.Commit();
                    }
                    catch (SqlException exc)
                    {
                        myTrans.Rollback();
                        errMessage = exc.Message;
                        boolResult = false;
                    }
                    catch (Exception exc)
                    {
                        myTrans.Rollback();
                        errMessage = exc.Message;
                        boolResult = false;
                    }
                }
            }
            return boolResult;
        }

        /// <summary>
        /// Execute a store procedure with params
        /// </summary>
        /// <param name="connString">连接字符串</param>
        /// <param name="spName">Store Procedure Name</param>
        /// <param name="parameters">Params IList<SqlParameter></param>
        /// <param name="errMessage">the returned error message</param>
        /// <param name="outParams">outupt params</param>
        /// <returns>true if excutes successfully</returns>
        public static bool ExecStoredProcedure(string connString, string spName, IList<SqlParameter> parameters, out string errMessage, out IList<SqlParameter> outParams)
        {
            errMessage = "";
            // outParams is created first so that it is an empty list, not null, whenever the call
            // fails.
            outParams = new List<SqlParameter>();
            bool boolResult = true;
            using (SqlConnection objConn = new SqlConnection(connString))
            {
                try
                {
                    objConn.Open();
                }
                catch (SqlException exc)
                {
                    errMessage = exc.Message;
                    boolResult = false;
                }
                catch (Exception exc)
                {
                    errMessage = exc.Message;
                    boolResult = false;
                }

                if (boolResult)
                {
                    SqlTransaction myTrans = objConn.BeginTransaction();
                    SqlCommand myCommand = new SqlCommand();
                    myCommand.Connection = objConn;
                    myCommand.CommandText = spName;
                    myCommand.CommandType = CommandType.StoredProcedure;

                    for (int i = 0; i < parameters.Count; i++)
                    {
                        if (parameters[i].SqlValue == null)
                            parameters[i].SqlValue = "";
                        myCommand.Parameters.Add(parameters[i]);
                    }
                    myCommand.Transaction = myTrans;

                    try
                    {
                        errMessage = myCommand.ExecuteNonQuery().ToString();
                        // The list holds the same SqlParameter objects the caller passed in, so
                        // their Value properties can be read from either reference.
                        for (int i = 0; i < parameters.Count; i++)
                        {
                            if (parameters[i].Direction == ParameterDirection.Output)
                                outParams.Add(parameters[i]);
                        }
                        myCommand.Dispose();
                        myTrans.Commit();
                    }
                    catch (SqlException exc)
                    {
                        myTrans.Rollback();
                        errMessage = exc.Message;
                        boolResult = false;
                    }
                    catch (Exception exc)
                    {
                        myTrans.Rollback();
                        errMessage = exc.Message;
                        boolResult = false;
                    }
                }
            }
            return boolResult;
        }
        #endregion

        #region SQL语句生成器
        /// <summary>
        /// Groups the statement builders. Each one is used by calling its clause methods and then
        /// ToString, and none of them quote table names, column names or condition text.
        /// </summary>
        public sealed class BuildSql
        {
            #region select statement builds
            /// <summary>
            /// Keeps each clause as a ready-made fragment with its own leading space, so ToString
            /// only has to join them.
            /// </summary>
            public class SelectBuilder
            {
                /// <summary>
                /// All fragments start empty, and ToString treats an empty m_Select or m_From as a
                /// sign that Select or From was never called.
                /// </summary>
                private string m_Select;
                private string m_From;
                private string m_Where;
                private string m_InnerJoin;
                private string m_LeftOuterJoin;
                private string m_RightOuterJoin;

                public SelectBuilder()
                {
                    m_Select = "";
                    m_From = "";
                    m_Where = "";
                    m_InnerJoin = "";
                    m_LeftOuterJoin = "";
                    m_RightOuterJoin = "";
                }

                /// <summary>
                /// Replaces any earlier column list and joins names with commas and no spaces: [a,
                /// b] gives " SELECT a,b". A null or empty list throws, so m_Select is never just a
                /// bare SELECT.
                /// </summary>
                public void Select(IList<string> columns)
                {
                    if (columns == null || columns.Count < 1)
                        throw new Exception("selected columns could not be zero.");
                    m_Select = " SELECT ";
                    for (int i = 0; i < columns.Count; i++)
                    {
                        if (i == columns.Count - 1)
                            m_Select += columns[i];
                        else
                            m_Select += columns[i] + ",";
                    }
                }

                public void From(string tableName)
                {
                    m_From = " FROM " + tableName;
                }

                /// <summary>
                /// Replaces the previous condition, so several conditions must be combined with AND
                /// in one string. The condition goes in as written, with any literals already
                /// quoted by the caller.
                /// </summary>
                public void Where(string condition)
                {
                    m_Where = " WHERE " + condition;
                }

                /// <summary>
                /// Joins accumulate with +=, so several calls add several INNER JOIN clauses in
                /// call order.
                /// </summary>
                public void InnerJoin(string tableName, string condition)
                {
                    m_InnerJoin += " INNER JOIN " + tableName + " ON " + condition;
                }

                public void LeftOuterJoin(string tableName, string condition)
                {
                    m_LeftOuterJoin += " LEFT OUTER JOIN " + tableName + " ON " + condition;
                }

                public void RightOuterJoin(string tableName, string condition)
                {
                    m_RightOuterJoin += " RIGHT OUTER JOIN " + tableName + " ON " + condition;
                }

                /// <summary>
                /// Order is fixed: all inner joins, then all left joins, then all right joins,
                /// whatever order they were called in, and WHERE last. Example: Select([a]),
                /// From(T), Where(x=1) gives " SELECT a FROM T WHERE x=1".
                /// </summary>
                public override string ToString()
                {
                    if (m_Select == "" || m_From == "")
                        throw new Exception("select or from must be excuted before tostring method.");
                    return m_Select + m_From + m_InnerJoin + m_LeftOuterJoin + m_RightOuterJoin + m_Where;
                }
            }
            #endregion

            #region insert statement builds
            /// <summary>
            /// Builds a single-row INSERT in which every value becomes a quoted string literal.
            /// </summary>
            public class InsertBuilder
            {
                private string m_Insert;
                public InsertBuilder()
                {
                    m_Insert = "";
                }

                /// <summary>
                /// Both lists must be non-empty and the same length, matched by position, and a
                /// later call replaces the whole statement.
                /// </summary>
                public void Insert(string tableName, IList<string> columns, IList<string> values)
                {
                    if (columns == null || columns.Count < 1 || values == null || values.Count < 1)
                        throw new Exception("columns can't be null collection");
                    if (columns.Count != values.Count)
                        throw new Exception("columns and values must have the same count.");

                    m_Insert = " INSERT INTO " + tableName + "(";
                    for (int i = 0; i < columns.Count; i++)
                    {
                        if (i == columns.Count - 1)
                            m_Insert += columns[i] + ")";
                        else
                            m_Insert += columns[i] + ",";
                    }

                    m_Insert += " VALUES(";
                    for (int i = 0; i < values.Count; i++)
                    {
                        // Null becomes '' and each single quote is doubled: table T, columns [c1,
                        // c2], values [O'Neil, 5] yield " INSERT INTO T(c1,c2)
                        // VALUES('O''Neil','5')". Numbers are sent as string literals too, so
                        // conversion is left to the database.
                        string sValue = (values[i] ?? "").Replace("'", "''");
                        if (i == values.Count - 1)
                            m_Insert += "'" + sValue + "')";
                        else
                            m_Insert += "'" + sValue + "',";
                    }
                }

                /// <summary>
                /// Throws until Insert has produced a statement.
                /// </summary>
                public override string ToString()
                {
                    if (m_Insert == "")
                        throw new Exception("Insert method must be called before ToString method called.");
                    return m_Insert;
                }
            }
            #endregion

            #region update statement builds
            /// <summary>
            /// As in InsertBuilder, values become escaped, quoted literals, and the table and
            /// column names go in as given.
            /// </summary>
            public class UpdateBuilder
            {
                private string m_Update;
                private string m_Where;

                public UpdateBuilder()
                {
                    m_Update = "";
                    m_Where = "";
                }

                public void Update(string tableName, IList<string> columns, IList<string> values)
                {
                    if (columns == null || columns.Count < 1 || values == null || values.Count < 1)
                        throw new Exception("columns can't be null collection");
                    if (columns.Count != values.Count)
                        throw new Exception("columns and values must have the same count.");

                    m_Update = " UPDATE " + tableName + " SET ";
                    for (int i = 0; i < columns.Count; i++)
                    {
                        // Example: table T, columns [a, b], values [x, it's] give " UPDATE T SET
                        // a='x',b='it''s'".
                        string sValue = (values[i] ?? "").Replace("'", "''");
                        if (i == columns.Count - 1)
                            m_Update += columns[i] + "='" + sValue + "'";
                        else
                            m_Update += columns[i] + "='" + sValue + "',";
                    }
                }

                /// <summary>
                /// Replaces any earlier condition, which goes in unchanged.
                /// </summary>
                public void Where(string condition)
                {
                    m_Where = " WHERE " + condition;
                }

                /// <summary>
                /// No state check here: without Update the result is only the WHERE fragment or an
                /// empty string, and without Where the UPDATE applies to every row of the table.
                /// </summary>
                public override string ToString()
                {
                    return m_Update + m_Where;
                }
            }
            #endregion

            #region delete statement builds
            /// <summary>
            /// Holds the DELETE target and an optional WHERE fragment.
            /// </summary>
            public class DeleteBuilder
            {
                private string m_Delete;
                private string m_Where;

                public DeleteBuilder()
                {
                    m_Delete = "";
                    m_Where = "";
                }

                public void Delete(string tableName)
                {
                    m_Delete = " DELETE FROM " + tableName;
                }

                public void Where(string condition)
                {
                    m_Where = " WHERE " + condition;
                }

                /// <summary>
                /// Like UpdateBuilder.ToString, this does not check its state. Leaving out Where
                /// gives " DELETE FROM T", which removes all rows.
                /// </summary>
                public override string ToString()
                {
                    return m_Delete + m_Where;
                }
            }
            #endregion
        }
        #endregion
    }
}
