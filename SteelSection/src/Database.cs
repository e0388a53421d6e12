using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SQLite;
using System.Collections;


namespace SteelSection
{
  /// <summary>
  /// Static helpers that read the SQLite profile catalogue; each opens and closes its own
  /// connection per call.
  /// </summary>
  public static class DataBase
  {
    /// <summary>
    /// Rebuilt on every read from StSection.InstallationPath and StSection.DatabaseFileName, so
    /// changing either static takes effect on the next query.
    /// </summary>
    public static String sConnection
    {
      get { return @"Data Source=" + System.IO.Path.Combine(StSection.InstallationPath, StSection.DatabaseFileName); }
    }

    /// <summary>
    /// Wraps a table name in double quotes and doubles any embedded quote, so a name like my"tab
    /// becomes "my""tab"; a null name yields an empty quoted identifier.
    /// </summary>
    internal static String QuoteIdentifier(String name)
    {
      return "\"" + (name ?? "").Replace("\"", "\"\"") + "\"";
    }
    
    /// <summary>
    /// Zwraca listę nazw kształtowników z podanej w przekazanym zapytaniu tabeli
    /// </summary>
    /// <param name="query">zapytanie SQL np. SELECT DISTINCT name FROM HEA ORDER by id;</param>
    /// <param name="selection">Lista zawierająca nazwy kształtowników</param>
    /// <returns>wartość logiczna, true, jeżeli nie wystąpił błąd podczas odczytu danych z bazy</returns>
    public static Boolean GetSelection(String query, ArrayList selection)
    {
      try
      {
        // Rows are buffered into a DataTable so the connection is closed before the caller's list
        // is touched.
        DataTable dataTable = new DataTable();

        using (SQLiteConnection conn = new SQLiteConnection(sConnection))
        {
          conn.Open();
          using (SQLiteCommand cmd = new SQLiteCommand(query, conn))
          using (SQLiteDataReader rdr = cmd.ExecuteReader())
            dataTable.Load(rdr);
        }
        foreach (DataRow dr in dataTable.Rows)
        {
          selection.Add(dr.ItemArray[0]);
        }
      }
      catch (Exception e)
      {
        // Any failure, including a missing file or bad SQL, is swallowed here; the caller only
        // sees false and selection may already hold some rows.
        System.Diagnostics.Debug.WriteLine(e.Message);
        return false;
      }
      return true;
    }
    
    /// <summary>
    /// Zwraca listę wszystkich tablic z bazy danych
    /// </summary>
    /// <param name="ProfileTables">Lista stąd nazwy zostaną przepisane</param>
    /// <returns>wartość logiczna, true, jeżeli nie wystąpił błąd podczas odczytu danych z bazy</returns>
    public static Boolean GetTableNames(List<String> ProfileTables) {
      // Lists every user table in name order; the catalogue uses one table per profile collection.
      String sql = "SELECT name FROM sqlite_master WHERE type = 'table'ORDER BY 1";
      try
      {
        DataTable dataTable = new DataTable();

        using (SQLiteConnection conn = new SQLiteConnection(sConnection))
        {
          conn.Open();
          using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
          using (SQLiteDataReader rdr = cmd.ExecuteReader())
            dataTable.Load(rdr);
        }

        foreach (DataRow dr in dataTable.Rows)
        {
          // Skips a bookkeeping table kept by an external admin tool, which holds no profiles.
          if (dr.ItemArray[0].ToString() != "SQLITEADMIN_QUERIES") ProfileTables.Add(dr.ItemArray[0].ToString());
        }
      }
      catch (Exception e)
      {
        System.Diagnostics.Debug.WriteLine(e.Message);
        return false;
      }
      return true;
    }

    /// <summary>
    /// Zwraca listę wszystkich typów profili (IPE, HEA, itd.)
    /// </summary>
    /// <param name="ProfileTypes">Lista stąd nazwy zostaną przepisane</param>
    /// <returns>wartość logiczna, true, jeżeli nie wystąpił błąd podczas odczytu danych z bazy</returns>
    public static Boolean GetFamilyNames(String table, List<String> ProfileTypes)
    {
      // The table name is quoted but cannot be a parameter, since SQLite binds only values, not
      // identifiers.
      String sql = "select distinct name from " + QuoteIdentifier(table) + " ORDER BY 1;";
      try
      {
        DataTable dataTable = new DataTable();

        using (SQLiteConnection conn = new SQLiteConnection(sConnection))
        {
          conn.Open();
          using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
          using (SQLiteDataReader rdr = cmd.ExecuteReader())
            dataTable.Load(rdr);
        }

        foreach (DataRow dr in dataTable.Rows)
        {
          ProfileTypes.Add(dr.ItemArray[0].ToString());
        }
      }
      catch (Exception e)
      {
        System.Diagnostics.Debug.WriteLine(e.Message);
        return false;
      }
      return true;
    }
    /// <summary>
    /// Pobiera z zakresu określonego profilu w określonej tablicy wszystkie dostępne rozmiary 
    /// </summary>
    /// <param name="table">nazwa tablicy z bazy danych profili</param>
    /// <param name="family">typ profilu (IPE, HEA itd.)</param>
    /// <param name="sections">Lista rozmiarów stąd nazwy zostaną przepisane</param>
    /// <returns>wartość logiczna, true, jeżeli nie wystąpił błąd podczas odczytu danych z bazy</returns>
    public static Boolean GetSectionsList(String table, String family, List<String> sections)
    {
      SQLiteDataAdapter oDataAdapter = null;
      DataSet oDataSet = null;
      DataTable oDataTable = null;
      using SQLiteConnection oConnection = new SQLiteConnection(sConnection);
      using SQLiteCommand oCommand = oConnection.CreateCommand();
      // The family is bound as a parameter while the table is quoted, so both accept arbitrary
      // text; the NAME column must exist.
      oCommand.CommandText = "SELECT * FROM " + QuoteIdentifier(table) + " WHERE NAME=@family";
      oCommand.Parameters.AddWithValue("@family", family);
      oDataAdapter = new SQLiteDataAdapter(oCommand);
      using SQLiteCommandBuilder oCommandBuilder = new SQLiteCommandBuilder(oDataAdapter);
      oDataSet = new DataSet();
      oDataAdapter.Fill(oDataSet);
      oDataTable = oDataSet.Tables[0];
      foreach (DataRow dr in oDataTable.Rows)
      {
        // Each returned size is the NAME_CAD column, the same key GetDT later matches against
        // StSection.Name.
        sections.Add(dr["NAME_CAD"].ToString());
      }
      return true;
    }
  }
}
