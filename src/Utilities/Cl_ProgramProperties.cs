namespace elmeTia.Utilities
{
    /// <summary>
    /// Właściwości programu ustawiane przez program, który używa słowników.
    /// </summary>
    public static class Cl_ProgramProperties
    {
        /// <summary>
        /// Zalogowany użytkownik, zapisywany przy każdej zmianie danych.
        /// </summary>
        public static ClE_User User { get; set; }

        /// <summary>
        /// Użytkownik systemowy, zapisywany przy zmianie flagi.
        /// </summary>
        public static ClE_User SystemUser { get; set; }
    }

    /// <summary>
    /// Użytkownik programu.
    /// </summary>
    public class ClE_User
    {
        public int Id { get; set; }
        public string FullName { get; set; }
    }
}
