/*
 * Gives the module's display name, read from the Dictionary string resource.
 */
using elmeTia.Dictionary.Properties;
using elmeTia.Utilities;

namespace elmeTia.Dictionary.Dictionary.Utilities
{
    public class Cl_ProgramName : I_ProgramName
    {        
        public string ProgramName 
        {
            get
            {
                return Resources.Dictionary;
            }
        }
    }
}
