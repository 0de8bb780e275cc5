/*
 * Reads the program name through the I_ProgramName interface and expects the text that
 * Cl_ProgramName takes from its resources.
 */
using elmeTia.Dictionary.Dictionary.Utilities;
using elmeTia.Utilities;
using Xunit;

namespace elmeTia.Dictionary.Tests
{
    public class ProgramNameTests
    {
        [Fact]
        public void ProgramNameComesFromTheResources()
        {
            I_ProgramName vrnProgramName = new Cl_ProgramName();

            Assert.Equal("Słowniki", vrnProgramName.ProgramName);
        }
    }
}
