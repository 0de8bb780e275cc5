/*
 * Shows each lookup edit on a throwaway form so that its load runs, then checks the recorded
 * errors and the DataSource list it was filled with. The assembly-wide CollectionBehavior
 * attribute runs all test classes one at a time. The tests need this because Cl_Message.Messages
 * and Cl_Connection.Connection are static and shared by every test.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using elmeTia.Dictionary.Dictionary.Entity;
using elmeTia.Dictionary.Dictionary.Utilities;
using elmeTia.Dictionary.Dictionary.View;
using elmeTia.Dictionary.ExtendedOwnField.Entity;
using elmeTia.Dictionary.ExtendedOwnField.Utilities;
using elmeTia.Dictionary.ExtendedOwnField.View;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace elmeTia.Dictionary.Tests
{
    /// <summary>
    /// The lookups list what their properties choose, and refuse to load, with the presenter's
    /// message, until it is set.
    /// </summary>
    public class LookUpEditTests
    {
        /// <summary>
        /// Installs a fresh recorder first, so only this edit's messages are captured. DoEvents
        /// lets pending window messages run while the form is shown, and the form is then disposed.
        /// Callers read the edit's DataSource afterwards.
        /// </summary>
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
            // ProgramId is left at its default, so the refusal names the missing program id.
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
            // No ObjectType is set, so the edit keeps its default object type, which this test
            // expects to be refused.
            Cl_RecordedMessages vrnMessages = ShowOnForm(new Cl_ExtendedOwnFieldLookUpEdit());

            Assert.Equal(new[] { "Należy wybrać typ obiektu pola rozszerzonego" }, vrnMessages.Errors);
        }
    
        [Fact]
        public void DictionaryLookUpListsActiveValuesOfTheDictionaryChosenByTypeIdBeforeType()
        {
            Cl_TestDatabase.Open();
            int vrnProgramId = Cl_TestDatabase.NewId();
            ClE_Dictionary vrnColors = Cl_TestDatabase.NewDictionary(DictionaryType.Color, false, vrnProgramId);
            ClE_Value vrnRed = Cl_TestDatabase.NewValue(vrnColors, "czerwony");
            Cl_TestDatabase.NewValue(vrnColors, "szary", false);
            Cl_TestDatabase.NewValue(Cl_TestDatabase.NewDictionary(DictionaryType.Brand, false, vrnProgramId), "Alfa");
            // DictionaryType and DictionaryTypeId name different types. Only the active color
            // value is listed, so the id wins and inactive values are left out.
            Cl_DictionaryLookUpEdit vrnEdit = new Cl_DictionaryLookUpEdit { ProgramId = vrnProgramId, DictionaryType = DictionaryType.Brand, DictionaryTypeId = (int)DictionaryType.Color };

            Assert.Empty(ShowOnForm(vrnEdit).Errors);
            Assert.Equal(new[] { vrnRed.Id }, ((List<ClE_Value>)vrnEdit.Properties.DataSource).Select(v => v.Id));
        }

        [Fact]
        public void ExtendedOwnFieldLookUpListsTheFieldsOfItsObjectAndFieldType()
        {
            // No Open call is needed here, because NewExtendedField goes through Execute, which
            // opens the connection itself.
            int vrnTaxId = ExtendedFieldAndFlagTests.NewExtendedField("NIP", "NIP", E_ExtendedOwnFieldObjectType.Kontrahent, E_ExtendedOwnFieldType.Text);
            ExtendedFieldAndFlagTests.NewExtendedField("OD", "Klient od", E_ExtendedOwnFieldObjectType.Kontrahent, E_ExtendedOwnFieldType.Date);
            Cl_ExtendedOwnFieldLookUpEdit vrnEdit = new Cl_ExtendedOwnFieldLookUpEdit { ObjectType = E_ExtendedOwnFieldObjectType.Kontrahent, FieldType = E_ExtendedOwnFieldType.Text };

            Assert.Empty(ShowOnForm(vrnEdit).Errors);
            Assert.Equal(new[] { vrnTaxId }, ((List<ClE_ExtendedOwnField>)vrnEdit.Properties.DataSource).Select(f => f.Id));
        }
    }
}
