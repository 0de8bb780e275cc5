using System.Windows.Forms;
using elmeTia.Dictionary.Dictionary.Utilities;
using elmeTia.Dictionary.Dictionary.View;
using elmeTia.Dictionary.ExtendedOwnField.View;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace elmeTia.Dictionary.Tests
{
    /// <summary>
    /// The lookups refuse to load, with the presenter's message, until what they list is set.
    /// </summary>
    public class LookUpEditTests
    {
        private static Cl_RecordedMessages ShowOnForm(Control vrpEdit)
        {
            Cl_RecordedMessages vrnMessages = Cl_RecordedMessages.Install();
            using (Form vrnForm = new Form())
            {
                vrnForm.Controls.Add(vrpEdit);
                vrnForm.Show();
                Application.DoEvents();
            }
            return vrnMessages;
        }

        [Fact]
        public void DictionaryLookUpRefusesWithoutProgramId()
        {
            Cl_RecordedMessages vrnMessages = ShowOnForm(new Cl_DictionaryLookUpEdit { DictionaryType = DictionaryType.Color });

            Assert.Equal(new[] { "Należy ustawić program ID w LookUpEdit słownika." }, vrnMessages.Errors);
        }

        [Fact]
        public void DictionaryLookUpRefusesWithoutDictionaryType()
        {
            Cl_RecordedMessages vrnMessages = ShowOnForm(new Cl_DictionaryLookUpEdit { ProgramId = 1 });

            Assert.Equal(new[] { "Należy ustawić typ słownika w LookUpEdit słownika." }, vrnMessages.Errors);
        }

        [Fact]
        public void ExtendedOwnFieldLookUpRefusesObjectTypeNone()
        {
            Cl_RecordedMessages vrnMessages = ShowOnForm(new Cl_ExtendedOwnFieldLookUpEdit());

            Assert.Equal(new[] { "Należy wybrać typ obiektu pola rozszerzonego" }, vrnMessages.Errors);
        }
    }
}
