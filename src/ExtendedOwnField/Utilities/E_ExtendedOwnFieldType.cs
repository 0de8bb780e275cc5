namespace elmeTia.Dictionary.ExtendedOwnField.Utilities
{
    /// <summary>
    /// Kind of a user-defined extra field. Any is zero, so a default-initialised value reads as
    /// Any.
    /// </summary>
    public enum E_ExtendedOwnFieldType
    {
        /// <summary>
        /// Wszystko
        /// </summary>
        Any = 0,

        /// <summary>
        /// Data
        /// </summary>
        Date = 1,

        /// <summary>
        /// Liczba całkowita
        /// </summary>
        Number = 2,

        /// <summary>
        /// Tekst
        /// </summary>
        Text = 3,

        /// <summary>
        /// kwota
        /// </summary>
        Amount = 4,

        /// <summary>
        /// Słownik 
        /// </summary>
        Dictionary = 5,

        /// <summary>
        /// Kwerenda SQL
        /// </summary>
        SQLCommand = 6,

        /// <summary>
        /// Flaga
        /// </summary>
        Flag = 7
    }
}
