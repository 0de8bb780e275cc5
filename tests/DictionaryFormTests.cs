/*
 * Drives the dictionary forms through their named controls against the test database, reading grid
 * rows with the helpers in ValueFormTests. Each test takes a fresh program id, so the lists hold
 * only the dictionaries that test created. Messages are captured by Cl_RecordedMessages, whose
 * Answer stays true and so confirms the delete question. The value list opened from the list form
 * is handled by Cl_Dialogs.WhenShown, which has to be armed before the click that opens it.
 */
using System.Linq;
using System.Windows.Forms;
using elmeTia.Dictionary.Dictionary.Business;
using elmeTia.Dictionary.Dictionary.Entity;
using elmeTia.Dictionary.Dictionary.Utilities;
using elmeTia.Dictionary.Dictionary.View;
using Xunit;

namespace elmeTia.Dictionary.Tests
{
    public class DictionaryFormTests
    {
        [Fact]
        public void DictionaryListShowsTheProgramsDictionariesAndDeletesTheSelectedOne()
        {
            Cl_TestDatabase.Open();
            int vrnProgramId = Cl_TestDatabase.NewId();
            ClE_Dictionary vrnBrands = Cl_TestDatabase.NewDictionary(DictionaryType.Brand, false, vrnProgramId);
            ClE_Dictionary vrnColors = Cl_TestDatabase.NewDictionary(DictionaryType.Color, false, vrnProgramId);
            // Installed after the dictionaries exist and before the form is shown, so every
            // question or error the form raises is recorded instead of shown.
            Cl_RecordedMessages vrnMessages = Cl_RecordedMessages.Install();

            using (Frm_DictionaryList vrnForm = new Frm_DictionaryList(vrnProgramId, DictionaryType.Any))
            {
                vrnForm.Show();
                BindingSource vrnRows = ValueFormTests.Rows(vrnForm, "grcDictionary");
                // Listed by type: Color (2) before Brand (3).
                Assert.Equal(new[] { vrnColors.Id, vrnBrands.Id }, vrnRows.Cast<ClE_Dictionary>().Select(d => d.Id));

                // Position 1 is the second row, the brand dictionary, so the delete should leave
                // only the colors dictionary.
                vrnRows.Position = 1;
                ValueFormTests.Find<Button>(vrnForm, "btnDelete").PerformClick();

                Assert.Equal(new[] { "Czy na pewno usunąć zaznaczony element?" }, vrnMessages.Questions);
                // The grid's binding source already lacks the deleted row, without reopening the
                // form.
                Assert.Equal(new[] { vrnColors.Id }, vrnRows.Cast<ClE_Dictionary>().Select(d => d.Id));
            }
            // After the form is disposed, the database list for the program also holds only the
            // colors dictionary, so the delete reached storage and not just the grid.
            Assert.Equal(new[] { vrnColors.Id }, ClM_Dictionary.GetDictionaryList(0, DictionaryType.Any, vrnProgramId).Select(d => d.Id));
        }

        [Fact]
        public void ValuesButtonOpensTheValueListOfTheSelectedDictionary()
        {
            Cl_TestDatabase.Open();
            int vrnProgramId = Cl_TestDatabase.NewId();
            ClE_Dictionary vrnColors = Cl_TestDatabase.NewDictionary(DictionaryType.Color, false, vrnProgramId);
            ClE_Value vrnRed = Cl_TestDatabase.NewValue(vrnColors, "czerwony");
            int[] vrnShown = null;

            using (Frm_DictionaryList vrnForm = new Frm_DictionaryList(vrnProgramId, DictionaryType.Color))
            {
                vrnForm.Show();
                // Armed before the click, so its timer is already polling while the list is open.
                // The action copies the listed value ids into vrnShown and sets no DialogResult,
                // so WhenShown then closes the list. If no list shows within 5 seconds, vrnShown
                // stays null and the final assertion fails.
                Cl_Dialogs.WhenShown<Frm_ValueList>(vrnValues => vrnShown = ValueFormTests.Rows(vrnValues, "grcValue").Cast<ClE_Value>().Select(v => v.Id).ToArray());
                ValueFormTests.Find<Button>(vrnForm, "btnValues").PerformClick();
            }

            Assert.Equal(new[] { vrnRed.Id }, vrnShown);
        }

        [Fact]
        public void DictionarySaveFormSavesNewAndEditedDictionariesAndRefusesATakenSymbol()
        {
            Cl_TestDatabase.Open();
            int vrnProgramId = Cl_TestDatabase.NewId();
            string vrnSymbol = Cl_TestDatabase.NewSymbol();
            Cl_RecordedMessages vrnMessages = Cl_RecordedMessages.Install();

            // A new dictionary saves with OK, and reading it back by type and program id shows the
            // typed symbol and name.
            Assert.Equal(DialogResult.OK, Save(vrnProgramId, new ClE_Dictionary(DictionaryType.ZematOperation), vrnSymbol, "Operacje"));
            ClE_Dictionary vrnSaved = ClM_Dictionary.GetDictionary(0, DictionaryType.ZematOperation, vrnProgramId);
            Assert.Equal(new object[] { vrnSymbol, "Operacje" }, new object[] { vrnSaved.Symbol, vrnSaved.Name });

            // Saving the read-back entity under its own symbol is an edit, so that symbol does not
            // count as taken.
            Assert.Equal(DialogResult.OK, Save(vrnProgramId, vrnSaved, vrnSymbol, "Operacje cięcia"));
            Assert.Equal("Operacje cięcia", ClM_Dictionary.GetDictionary(0, DictionaryType.ZematOperation, vrnProgramId).Name);

            // A second new dictionary with the same symbol is refused: the result is not OK,
            // exactly one error is recorded, and the program still has a single dictionary.
            Assert.NotEqual(DialogResult.OK, Save(vrnProgramId, new ClE_Dictionary(DictionaryType.ZematOperation), vrnSymbol, "Kopia"));
            Assert.Equal(new[] { "Słownik o tym symbolu już istnieje." }, vrnMessages.Errors);
            Assert.Single(ClM_Dictionary.GetDictionaryList(0, DictionaryType.Any, vrnProgramId));
        }

        /// <summary>
        /// Types symbol and name into the save form, clicks OK and returns the DialogResult the
        /// form set, read before the using block disposes the form.
        /// </summary>
        private static DialogResult Save(int vrpProgramId, ClE_Dictionary vrpDictionary, string vrpSymbol, string vrpName)
        {
            using (Frm_DictionarySave vrnForm = new Frm_DictionarySave(vrpProgramId, vrpDictionary))
            {
                vrnForm.Show();
                ValueFormTests.Find<TextBox>(vrnForm, "txtSymbol").Text = vrpSymbol;
                ValueFormTests.Find<TextBox>(vrnForm, "txtName").Text = vrpName;
                ValueFormTests.Find<Button>(vrnForm, "btnOk").PerformClick();
                return vrnForm.DialogResult;
            }
        }
    }
}
