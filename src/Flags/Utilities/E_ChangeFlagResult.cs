/*
 * Outcome codes for changing a flag; only Succeded is zero.
 */
namespace elmeTia.Dictionary.Flags.Utilities
{
    internal enum E_ChangeFlagResult
    {
        Succeded = 0,
        ObjectNotFound = 1,
        FlagError = 2,
        FlagIsSet = 3
    }
}
