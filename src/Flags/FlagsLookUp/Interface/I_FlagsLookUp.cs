/*
 * A list contract over ClE_Flag items that adds a readable, settable flag group.
 */
using elmeTia.Controls.BaseForms.Interface;
using elmeTia.Dictionary.Flags.Entity;
using elmeTia.Dictionary.Flags.Utilities;

namespace elmeTia.Dictionary.Flags.FlagsLookUp.Interface
{
    public interface I_FlagsLookUp : I_BaseList<ClE_Flag>
    {
        E_FlagGroups FlagGroup { get; set; }
    }
}
