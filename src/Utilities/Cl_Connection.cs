using System.Data.SqlClient;

namespace elmeTia.Utilities
{
    /// <summary>
    /// Wspólne połączenie programu z bazą danych. Program otwiera je i ustawia przed użyciem
    /// słowników; null oznacza brak połączenia.
    /// </summary>
    public static class Cl_Connection
    {
        public static SqlConnection Connection { get; set; }
    }
}
