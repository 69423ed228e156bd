// Example: what a caller of the DataAccess library does with SQL Server. It writes statements with
// the BuildSql builders, runs them with Database.ExecSql, takes the next id with Database.GetID,
// calls a stored procedure with an output parameter, and turns a list into an array.
//
//   mono DataAccessExample.exe "Data Source=127.0.0.1,14330;User ID=sa;Password=sa;Pooling=false"
//
// Run against the SQL Server stand-in (stubs/SqlServer), where a stored procedure is a row of the
// table procedures (name, body), so the example writes its procedure there.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using DataAccess;

static class Program
{
    static int Main(string[] args)
    {
        string conn = args[0];
        string err;
        DataTable dt;

        Run(conn, "DROP TABLE IF EXISTS heroes");
        Run(conn, "CREATE TABLE heroes (id TEXT, name TEXT, cash INTEGER)");
        Run(conn, "CREATE TABLE IF NOT EXISTS procedures (name TEXT, body TEXT)");
        Run(conn, "DELETE FROM procedures WHERE name = 'richest'");
        Run(conn, "INSERT INTO procedures VALUES ('richest', 'SELECT name, cash FROM heroes WHERE cash >= @min ORDER BY cash DESC')");

        string[] names = GenericTool<string>.InterfaceToArray(new List<string> { "阿风", "小王", "老李" });
        foreach (string name in names)
        {
            Database.BuildSql.InsertBuilder insert = new Database.BuildSql.InsertBuilder();
            string id = Database.GetID(conn, "heroes", "id", "H", 4);
            insert.Insert("heroes", new List<string> { "id", "name", "cash" }, new List<string> { id, name, (name.Length * 1000 + id.Length).ToString() });
            Run(conn, insert.ToString());
        }

        Database.BuildSql.UpdateBuilder update = new Database.BuildSql.UpdateBuilder();
        update.Update("heroes", new List<string> { "cash" }, new List<string> { "100000000" });
        update.Where("name = '阿风'");
        Console.WriteLine(update + " -> " + Run(conn, update.ToString()) + " row(s)");

        Database.BuildSql.DeleteBuilder delete = new Database.BuildSql.DeleteBuilder();
        delete.Delete("heroes");
        delete.Where("name = '老李'");
        Console.WriteLine(delete + " -> " + Run(conn, delete.ToString()) + " row(s)");

        Database.BuildSql.SelectBuilder select = new Database.BuildSql.SelectBuilder();
        select.Select(new List<string> { "id", "name", "cash" });
        select.From("heroes");
        select.Where("cash > 0");
        if (!Database.ExecSql(conn, select.ToString(), out dt, out err))
            return Fail(err);
        Console.WriteLine(select + " -> " + err + " row(s)");
        foreach (DataRow row in dt.Rows)
            Console.WriteLine("  " + row["id"] + " " + row["name"] + " " + row["cash"]);

        Console.WriteLine("next id: " + Database.GetID(conn, "heroes", "id", "H", 4));

        SqlParameter min = new SqlParameter("@min", SqlDbType.Int) { Value = 1000 };
        SqlParameter richest = new SqlParameter("@name", SqlDbType.NVarChar, 50) { Direction = ParameterDirection.Output };
        IList<SqlParameter> outParams;
        if (!Database.ExecStoredProcedure(conn, "richest", new List<SqlParameter> { min, richest }, out dt, out err, out outParams))
            return Fail(err);
        Console.WriteLine("richest: " + dt.Rows.Count + " row(s), @name = " + outParams[0].Value);
        return 0;
    }

    static string Run(string conn, string sql)
    {
        string result;
        if (!Database.ExecSql(conn, sql, out result))
            throw new Exception(sql + ": " + result);
        return result;
    }

    static int Fail(string err)
    {
        Console.Error.WriteLine(err);
        return 1;
    }
}
