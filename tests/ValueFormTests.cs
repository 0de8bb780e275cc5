/*
 * Fills the value save form as a user would and checks what it writes to the database. Find and
 * Rows are also used by the other form tests.
 */
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using elmeTia.Dictionary.Dictionary.Business;
using elmeTia.Dictionary.Dictionary.Entity;
using elmeTia.Dictionary.Dictionary.Utilities;
using elmeTia.Dictionary.Dictionary.View;
using elmeTia.Translation.Business;
using elmeTia.Translation.Entity;
using Xunit;

namespace elmeTia.Dictionary.Tests
{
    public class ValueFormTests
    {
        /// <summary>
        /// Searches all nested controls by name. Single throws unless exactly one control has that
        /// name, and the cast throws if the control is of another type.
        /// </summary>
        internal static T Find<T>(Control vrpParent, string vrpName) where T : Control
        {
            return (T)vrpParent.Controls.Find(vrpName, true).Single();
        }

        /// <summary>
        /// The rows of a grid: the binding source behind it.
        /// </summary>
        internal static BindingSource Rows(Control vrpParent, string vrpGrid)
        {
            // The grid's DataSource is cast to BindingSource, so a grid bound any other way throws
            // InvalidCastException here.
            return (BindingSource)Find<GridControl>(vrpParent, vrpGrid).DataSource;
        }

        [Fact]
        public void ValueFormSavesANewValueWithItsTranslation()
        {
            Cl_TestDatabase.Open();
            // A language value is created before the form opens, so the translation grid has a row
            // for it. The colors dictionary is created as translated so that the form edits
            // translations.
            ClE_Value vrnEnglish = Cl_TestDatabase.NewValue(Cl_TestDatabase.NewDictionary(DictionaryType.Language), "angielski");
            ClE_Dictionary vrnColors = Cl_TestDatabase.NewDictionary(DictionaryType.Color, true);
            ClE_Value vrnValue = new ClE_Value(vrnColors.Id);
            string vrnSymbol = Cl_TestDatabase.NewSymbol();

            using (Frm_ValueSave vrnForm = new Frm_ValueSave(vrnColors, vrnValue))
            {
                vrnForm.Show();
                Find<TextBox>(vrnForm, "txtSymbol").Text = vrnSymbol;
                Find<TextBox>(vrnForm, "txtName").Text = "Czerwony";
                // Setting Name on the bound entity puts the English name into the row as if it had
                // been typed in the grid.
                Rows(vrnForm, "grcTranslation").Cast<ClE_Translation>().Single(t => t.LanguageId == vrnEnglish.Id).Name = "Red";
                Find<Button>(vrnForm, "btnOk").PerformClick();

                Assert.Equal(DialogResult.OK, vrnForm.DialogResult);
            }

            // vrnValue.Id is read after the save, so the test relies on the form writing the new
            // id back into the entity it was given.
            ClE_Value vrnSaved = ClM_Value.GetValue(Cl_TestDatabase.Open(), vrnValue.Id);
            Assert.Equal(new object[] { vrnSymbol, "Czerwony", vrnColors.Id }, new object[] { vrnSaved.Symbol, vrnSaved.Name, vrnSaved.DictionaryId });
            ClE_Translation vrnTranslation = ClM_DictionaryValueTranslation.GetValueTranslationList(Cl_TestDatabase.Open(), vrnValue.Id).Single(t => t.LanguageId == vrnEnglish.Id);
            // The saved translation carries the typed name and the value's own symbol.
            Assert.Equal(new object[] { "Red", vrnSymbol }, new object[] { vrnTranslation.Name, vrnTranslation.Symbol });
        }
    
        [Fact]
        public void ValueFormRefusesAChangedSymbolThatAnotherValueHas()
        {
            Cl_TestDatabase.Open();
            ClE_Dictionary vrnColors = Cl_TestDatabase.NewDictionary(DictionaryType.Color);
            ClE_Value vrnRed = Cl_TestDatabase.NewValue(vrnColors, "czerwony");
            ClE_Value vrnGreen = Cl_TestDatabase.NewValue(vrnColors, "zielony");
            Cl_RecordedMessages vrnMessages = Cl_RecordedMessages.Install();

            using (Frm_ValueSave vrnForm = new Frm_ValueSave(vrnColors, vrnGreen))
            {
                vrnForm.Show();
                // Green's symbol is changed to red's. The save must be refused, with one error
                // recorded, and the database keeps green's own symbol.
                Find<TextBox>(vrnForm, "txtSymbol").Text = vrnRed.Symbol;
                Find<Button>(vrnForm, "btnOk").PerformClick();

                Assert.NotEqual(DialogResult.OK, vrnForm.DialogResult);
            }

            Assert.Equal(new[] { "Wartość o tym symbolu już istnieje w słowniku." }, vrnMessages.Errors);
            Assert.NotEqual(vrnRed.Symbol, ClM_Value.GetValue(Cl_TestDatabase.Open(), vrnGreen.Id).Symbol);
        }
    }
}
