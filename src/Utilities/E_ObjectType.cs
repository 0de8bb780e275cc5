namespace elmeTia.Utilities
{
    /// <summary>
    /// Typ obiektu, do którego należy wartość lub słownik; zapisywany jako tinyint.
    /// </summary>
    public enum E_ObjectType
    {
        None = 0
    }
}
