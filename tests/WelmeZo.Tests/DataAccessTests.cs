/*
 * xUnit tests for DataAccess.Database calls, each run against its own StandInServer that is
 * disposed at the end. They cover ExecSql rows, row counts, errors and rollback; GetID; stored
 * procedures with and without parameters and output values; the four SQL builders; and
 * GenericTool's array conversion. On success the out string of ExecSql and ExecStoredProcedure
 * holds the row count, and on failure it holds the error message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using DataAccess;
using Xunit;

public class DataAccessTests
{
    /// <summary>
    /// Setup helper: if the statement is refused, the test fails with ExecSql's message as the
    /// assertion text.
    /// </summary>
    static void Run(StandInServer server, string sql)
    {
        string err;
        Assert.True(Database.ExecSql(server.ConnectionString, sql, out err), err);
    }

    [Fact]
    public void ExecSqlReturnsRowsAndRowCounts()
    {
        using (StandInServer server = new StandInServer())
        {
            string err;
            Run(server, "CREATE TABLE t (i INTEGER, r REAL, s TEXT)");
            // A two-row insert reports "2" in the out string.
            Assert.True(Database.ExecSql(server.ConnectionString, "INSERT INTO t VALUES (1, 2.5, '阿风'), (NULL, NULL, NULL)", out err));
            Assert.Equal("2", err);

            DataTable dt;
            Assert.True(Database.ExecSql(server.ConnectionString, "SELECT i, r, s FROM t ORDER BY i DESC", out dt, out err), err);
            Assert.Equal("2", err);
            // Integers come back as long and reals as double, hence 1L and 2.5. ORDER BY i DESC
            // puts the NULL row last, and that row is DBNull in every column.
            Assert.Equal(new object[] { 1L, 2.5, "阿风" }, dt.Rows[0].ItemArray);
            Assert.Equal(new object[] { DBNull.Value, DBNull.Value, DBNull.Value }, dt.Rows[1].ItemArray);
        }
    }

    [Fact]
    public void ExecSqlFailsWithSqlitesMessageAndRollsBack()
    {
        using (StandInServer server = new StandInServer())
        {
            string err;
            DataTable dt;
            Run(server, "CREATE TABLE t (i INTEGER NOT NULL)");
            // The first insert succeeds and the second breaks NOT NULL. The empty SELECT at the
            // end shows that the first row was rolled back together with the second.
            Assert.False(Database.ExecSql(server.ConnectionString, "INSERT INTO t VALUES (1); INSERT INTO t VALUES (NULL)", out err));
            Assert.Contains("NOT NULL constraint failed: t.i", err);
            Assert.False(Database.ExecSql(server.ConnectionString, "SELECT * FROM nosuch", out dt, out err));
            Assert.Contains("no such table: nosuch", err);
            Assert.True(Database.ExecSql(server.ConnectionString, "SELECT * FROM t", out dt, out err));
            Assert.Equal(0, dt.Rows.Count);
        }
        // Nothing is expected to answer on port 1, so the connection fails. The short Connect
        // Timeout keeps the test quick, and the failure message must still be non-empty.
        string closed = "Data Source=127.0.0.1,1;User ID=sa;Password=sa;Pooling=false;Connect Timeout=2";
        string message;
        Assert.False(Database.ExecSql(closed, "SELECT 1", out message));
        Assert.NotEqual("", message);
    }

    [Fact]
    public void GetIdGivesTheNextIdAfterTheHighestWithThePrefix()
    {
        using (StandInServer server = new StandInServer())
        {
            Run(server, "CREATE TABLE t (id TEXT)");
            // With no rows, the next id is the prefix followed by zeros padded to the width 4.
            Assert.Equal("H0000", Database.GetID(server.ConnectionString, "t", "id", "H", 4));
            Run(server, "INSERT INTO t VALUES ('H0007'), ('H0002'), ('X0100')");
            // Only ids starting with H count. The highest is H0007, so the next is H0008; X0100 is
            // ignored although its number is larger.
            Assert.Equal("H0008", Database.GetID(server.ConnectionString, "t", "id", "H", 4));
            Run(server, "INSERT INTO t VALUES ('Hxy')");
            // An id with the prefix but no number after it makes GetID return an Err: string
            // instead of throwing, and an unknown table does the same.
            Assert.Equal("Err: Prefix is not valid. After prefix is not a numerical value.", Database.GetID(server.ConnectionString, "t", "id", "H", 4));
            Assert.StartsWith("Err:", Database.GetID(server.ConnectionString, "nosuch", "id", "H", 4));
        }
    }

    [Fact]
    public void StoredProceduresRunInEveryForm()
    {
        using (StandInServer server = new StandInServer())
        {
            string conn = server.ConnectionString, err;
            DataTable dt;
            IList<SqlParameter> outParams;
            Run(server, "CREATE TABLE heroes (name TEXT, cash INTEGER)");
            Run(server, "CREATE TABLE procedures (name TEXT, body TEXT)");
            // Procedure bodies are stored as SQL text; the doubled quotes in seed become single
            // quotes inside the body.
            Run(server, "INSERT INTO procedures VALUES ('seed', 'INSERT INTO heroes VALUES (''a'', 10), (''b'', 20)'), " +
                "('all', 'SELECT name, cash FROM heroes ORDER BY cash'), " +
                "('add', 'INSERT INTO heroes VALUES (@name, @cash)'), " +
                "('richer', 'SELECT name, cash AS total FROM heroes WHERE cash > @min ORDER BY cash DESC')");

            // A procedure that changes rows reports its count in err, just as ExecSql does.
            Assert.True(Database.ExecStoredProcedure(conn, "seed", out err), err);
            Assert.Equal("2", err);
            Assert.True(Database.ExecStoredProcedure(conn, "all", out dt, out err), err);
            Assert.Equal(new[] { "a", "b" }, dt.Rows.Cast<DataRow>().Select(r => r["name"]));

            Assert.True(Database.ExecStoredProcedure(conn, "add", new List<SqlParameter> { new SqlParameter("@name", "c"), new SqlParameter("@cash", 30) }, out err), err);
            Assert.Equal("1", err);
            Assert.True(Database.ExecStoredProcedure(conn, "richer", new List<SqlParameter> { new SqlParameter("@min", 15) }, out dt, out err), err);
            // The alias total names the result column, and integer values come back as long.
            Assert.Equal(new object[] { 30L, 20L }, dt.Rows.Cast<DataRow>().Select(r => r["total"]));

            SqlParameter name = new SqlParameter("@name", SqlDbType.NVarChar, 50) { Direction = ParameterDirection.Output };
            SqlParameter total = new SqlParameter("@total", SqlDbType.Int) { Direction = ParameterDirection.Output, Value = 0 };
            // The output values match the first result row, c and 30. outParams holds only the two
            // output parameters, not @min, and @total comes back as an int.
            Assert.True(Database.ExecStoredProcedure(conn, "richer", new List<SqlParameter> { new SqlParameter("@min", 15), name, total }, out dt, out err, out outParams), err);
            Assert.Equal(2, dt.Rows.Count);
            Assert.Equal(new object[] { "c", 30 }, outParams.Select(p => p.Value));

            name = new SqlParameter("@name", SqlDbType.NVarChar, 50) { Direction = ParameterDirection.Output };
            // With @min 25 only c qualifies. This overload returns no table, but the output
            // parameter is still filled.
            Assert.True(Database.ExecStoredProcedure(conn, "richer", new List<SqlParameter> { new SqlParameter("@min", 25), name }, out err, out outParams), err);
            Assert.Equal("c", outParams.Single().Value);

            // An unknown procedure fails, and its name appears in the message.
            Assert.False(Database.ExecStoredProcedure(conn, "nosuch", out err));
            Assert.Contains("nosuch", err);
        }
    }

    [Fact]
    public void BuildersWriteTheirStatementsAndRefuseWhatIsMissing()
    {
        Database.BuildSql.SelectBuilder select = new Database.BuildSql.SelectBuilder();
        // Calling ToString before Select, and calling Select with an empty column list, both throw
        // a plain Exception.
        Assert.Throws<Exception>(() => select.ToString());
        Assert.Throws<Exception>(() => select.Select(new List<string>()));
        select.Select(new List<string> { "a.x", "b.y" });
        select.From("a");
        select.InnerJoin("b", "a.id=b.id");
        select.LeftOuterJoin("c", "a.id=c.id");
        select.RightOuterJoin("d", "a.id=d.id");
        select.Where("a.x>1");
        // Every built statement starts with a space, and the joins appear in the order they were
        // added.
        Assert.Equal(" SELECT a.x,b.y FROM a INNER JOIN b ON a.id=b.id LEFT OUTER JOIN c ON a.id=c.id RIGHT OUTER JOIN d ON a.id=d.id WHERE a.x>1", select.ToString());

        Database.BuildSql.InsertBuilder insert = new Database.BuildSql.InsertBuilder();
        Assert.Throws<Exception>(() => insert.ToString());
        Assert.Throws<Exception>(() => insert.Insert("t", null, new List<string> { "1" }));
        // A null column list, or column and value lists of different lengths, is refused.
        Assert.Throws<Exception>(() => insert.Insert("t", new List<string> { "a", "b" }, new List<string> { "1" }));
        insert.Insert("t", new List<string> { "a", "b" }, new List<string> { "it's", null });
        // Values are quoted with their single quotes doubled, and a null value becomes ''.
        Assert.Equal(" INSERT INTO t(a,b) VALUES('it''s','')", insert.ToString());

        Database.BuildSql.UpdateBuilder update = new Database.BuildSql.UpdateBuilder();
        Assert.Throws<Exception>(() => update.Update("t", new List<string> { "a" }, new List<string>()));
        update.Update("t", new List<string> { "a", "b" }, new List<string> { "1", "o'k" });
        update.Where("id=2");
        // UPDATE quotes every value, even the number 1.
        Assert.Equal(" UPDATE t SET a='1',b='o''k' WHERE id=2", update.ToString());

        Database.BuildSql.DeleteBuilder delete = new Database.BuildSql.DeleteBuilder();
        delete.Delete("t");
        delete.Where("id=2");
        Assert.Equal(" DELETE FROM t WHERE id=2", delete.ToString());
    }

    [Fact]
    public void InterfaceToArrayKeepsTheOrder()
    {
        // The list's order is kept, not sorted.
        Assert.Equal(new[] { 3, 1, 2 }, GenericTool<int>.InterfaceToArray(new List<int> { 3, 1, 2 }));
    }
}
