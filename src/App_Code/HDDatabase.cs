/*
 * Runs a parameterized SQL query against the SQLite database named by the "app" connection string
 * and returns every result row in a DataTable.
 */
using System.Configuration;
using System.Data;
using Mono.Data.Sqlite;

public class HDDatabase
{
    public DataTable GetDataTable(string sql, params object[] values)
    {
        using (SqliteConnection connection = new SqliteConnection(ConfigurationManager.ConnectionStrings["app"].ConnectionString))
        using (SqliteCommand command = new SqliteCommand(sql, connection))
        {
            for (int i = 0; i < values.Length; i++)
            {
                // Values bind by position, so the first is @p0 and the second @p1, and the SQL
                // must name its placeholders that way.
                command.Parameters.AddWithValue("@p" + i, values[i]);
            }
            DataTable dt = new DataTable();
            new SqliteDataAdapter(command).Fill(dt);
            return dt;
        }
    }
}
