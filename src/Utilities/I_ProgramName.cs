namespace elmeTia.Utilities
{
    /// <summary>
    /// Nazwa programu.
    /// </summary>
    public interface I_ProgramName
    {
        string ProgramName { get; }
    }
}
