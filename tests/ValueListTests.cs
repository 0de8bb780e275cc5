/*
 * Puts the value-list control on a shown form against a test database and drives it the way a user
 * would: clicking its buttons, double-clicking grid rows and answering dialogs and message boxes
 * through test hooks. Each test creates its own dictionaries and values, so rows left by other
 * tests don't change what the grid shows. The rows are read back from the binding source behind
 * the grid named "grcValue", and saved edits are checked by reading the database directly.
 */
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using elmeTia.Dictionary.Dictionary.Business;
using elmeTia.Dictionary.Dictionary.Entity;
using elmeTia.Dictionary.Dictionary.Utilities;
using elmeTia.Dictionary.Dictionary.View;
using Xunit;

namespace elmeTia.Dictionary.Tests
{
    /// <summary>
    /// UC_ValueList on a form, as a host program shows it.
    /// </summary>
    public class ValueListTests
    {
        /// <summary>
        /// Sizes the form to the control and shows it, so the control is created and loads its rows
        /// before any assertion reads the grid.
        /// </summary>
        private static Form Show(UC_ValueList vrpList)
        {
            Form vrnForm = new Form { ClientSize = vrpList.Size };
            vrnForm.Controls.Add(vrpList);
            vrnForm.Show();
            return vrnForm;
        }

        /// <summary>
        /// The binding source behind the value grid, found by its control name through the shared
        /// helper.
        /// </summary>
        private static BindingSource Rows(Control vrpParent)
        {
            return ValueFormTests.Rows(vrpParent, "grcValue");
        }

        /// <summary>
        /// Ids of the bound rows in the order the grid holds them.
        /// </summary>
        private static int[] Ids(Control vrpParent)
        {
            return Rows(vrpParent).Cast<ClE_Value>().Select(v => v.Id).ToArray();
        }

        [Fact]
        public void ValueListLoadsTheValuesOfTheDictionaryOfItsTypeAndProgram()
        {
            Cl_TestDatabase.Open();
            // A fresh program id means this is the only Brand dictionary of that program, so the
            // list can't pick up another one.
            int vrnProgramId = Cl_TestDatabase.NewId();
            ClE_Dictionary vrnBrands = Cl_TestDatabase.NewDictionary(DictionaryType.Brand, false, vrnProgramId);
            ClE_Value vrnAlfa = Cl_TestDatabase.NewValue(vrnBrands, "Alfa");
            ClE_Value vrnBeta = Cl_TestDatabase.NewValue(vrnBrands, "Beta", false);

            using (Form vrnForm = Show(new UC_ValueList(vrnProgramId, DictionaryType.Brand)))
            {
                // Beta is saved as inactive and still appears, so this list shows inactive values
                // as well as active ones.
                Assert.Equal(new[] { vrnAlfa.Id, vrnBeta.Id }, Ids(vrnForm));
            }
        }

        [Fact]
        public void ValueListAddsAndEditsThroughTheValueFormAndDoubleClickEditsARow()
        {
            Cl_TestDatabase.Open();
            ClE_Dictionary vrnBrands = Cl_TestDatabase.NewDictionary(DictionaryType.Brand);
            string vrnSymbol = Cl_TestDatabase.NewSymbol();

            using (Form vrnForm = Show(new UC_ValueList(1, vrnBrands)))
            {
                // The handler is registered before the click so that it fills in and confirms the
                // save dialog as soon as Add opens it.
                Cl_Dialogs.WhenShown<Frm_ValueSave>(vrnValue =>
                {
                    ValueFormTests.Find<TextBox>(vrnValue, "txtSymbol").Text = vrnSymbol;
                    ValueFormTests.Find<TextBox>(vrnValue, "txtName").Text = "Gamma";
                    ValueFormTests.Find<Button>(vrnValue, "btnOk").PerformClick();
                });
                ValueFormTests.Find<Button>(vrnForm, "btnAdd").PerformClick();
                Assert.Equal(new[] { "Gamma" }, Rows(vrnForm).Cast<ClE_Value>().Select(v => v.Name));

                // The first row's rectangle gives a point inside the only row; adding 5 to both
                // coordinates keeps the click off the row's border.
                GridControl vrnGrid = ValueFormTests.Find<GridControl>(vrnForm, "grcValue");
                System.Drawing.Rectangle vrnCell = vrnGrid.GetRowDisplayRectangle(0, false);
                Cl_Dialogs.WhenShown<Frm_ValueSave>(vrnValue =>
                {
                    ValueFormTests.Find<TextBox>(vrnValue, "txtName").Text = "Gamma 2";
                    ValueFormTests.Find<Button>(vrnValue, "btnOk").PerformClick();
                });
                DoubleClick(vrnGrid, vrnCell.X + 5, vrnCell.Y + 5);

                // Below the rows a double-click opens nothing.
                bool vrnOpened = false;
                using (Cl_Dialogs.WhenShown<Frm_ValueSave>(vrnValue => vrnOpened = true))
                {
                    // Height - 5 puts the point near the grid's bottom edge, well below the single
                    // row, where no row is hit.
                    DoubleClick(vrnGrid, vrnCell.X + 5, vrnGrid.Height - 5);
                }
                Assert.False(vrnOpened);
            }
            // Read after the form is disposed, so the check sees what reached the database: the
            // symbol from the add and the name from the double-click edit.
            ClE_Value vrnSaved = ClM_Value.GetValueList(Cl_TestDatabase.Open(), vrnBrands.Id).Single();
            Assert.Equal(new object[] { vrnSymbol, "Gamma 2" }, new object[] { vrnSaved.Symbol, vrnSaved.Name });
        }

        /// <summary>
        /// OnMouseDoubleClick is protected on Control, so it is called through reflection; this
        /// raises the grid's double-click handling at the given client point with the left button,
        /// a click count of 2 and no wheel delta.
        /// </summary>
        private static void DoubleClick(GridControl vrpGrid, int vrpX, int vrpY)
        {
            typeof(Control).GetMethod("OnMouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(vrpGrid, new object[] { new MouseEventArgs(MouseButtons.Left, 2, vrpX, vrpY, 0) });
        }

        [Fact]
        public void ValueListDeletesOnlyAfterYesAndReportsAValueInUse()
        {
            Cl_TestDatabase.Open();
            ClE_Dictionary vrnColors = Cl_TestDatabase.NewDictionary(DictionaryType.Color);
            ClE_Value vrnRed = Cl_TestDatabase.NewValue(vrnColors, "czerwony");
            ClE_Value vrnGreen = Cl_TestDatabase.NewValue(vrnColors, "zielony");
            // Assigning red to a BrandColor dictionary puts it in use, which is what makes the
            // final delete fail.
            ClM_Value.SaveDictionaryValues(Cl_TestDatabase.Open(), Cl_TestDatabase.NewDictionary(DictionaryType.BrandColor).Id,
                new System.Collections.Generic.List<ClE_Value> { vrnRed }, new System.Collections.Generic.List<ClE_Value>());
            Cl_RecordedMessages vrnMessages = Cl_RecordedMessages.Install();

            using (Form vrnForm = Show(new UC_ValueList(1, vrnColors)))
            {
                Button vrnDelete = ValueFormTests.Find<Button>(vrnForm, "btnDelete");
                // Position 1 selects green, the second row.
                Rows(vrnForm).Position = 1;
                // The recorded message hook answers the delete confirmation with No, so nothing
                // may be removed.
                vrnMessages.Answer = false;
                vrnDelete.PerformClick();
                Assert.Equal(new[] { vrnRed.Id, vrnGreen.Id }, Ids(vrnForm));

                vrnMessages.Answer = true;
                vrnDelete.PerformClick();
                Assert.Equal(new[] { vrnRed.Id }, Ids(vrnForm));

                // After green is removed, red is the only row and so the current one; deleting it
                // fails because it is in use.
                vrnDelete.PerformClick();
                Assert.Equal(new[] { vrnRed.Id }, Ids(vrnForm));
                // The user sees the in-use message, not the raw database error.
                Assert.Equal(new[] { "Wartość jest używana i nie może zostać usunięta." }, vrnMessages.Errors);
            }
        }

        [Fact]
        public void ValueListShowsTheErrorOfADeleteThatFailsForAnotherReason()
        {
            Cl_TestDatabase.Open();
            ClE_Dictionary vrnColors = Cl_TestDatabase.NewDictionary(DictionaryType.Color);
            ClE_Value vrnRed = Cl_TestDatabase.NewValue(vrnColors, "czerwony");
            Cl_RecordedMessages vrnMessages = Cl_RecordedMessages.Install();

            // Another session is assigning the value, and this one waits for its lock only briefly.
            using (SqlConnection vrnOther = new SqlConnection(Cl_TestDatabase.ConnectionString))
            using (Form vrnForm = Show(new UC_ValueList(1, vrnColors)))
            {
                vrnOther.Open();
                using (SqlTransaction vrnTransaction = vrnOther.BeginTransaction())
                {
                    // The open transaction leaves the assignment uncommitted, so the other session
                    // still holds the lock on red.
                    ClM_Value.SaveDictionaryValue(vrnOther, vrnTransaction, Cl_TestDatabase.NewDictionary(DictionaryType.BrandColor).Id, vrnRed.Id);
                    // Limits lock waits to 300 ms, so the delete fails quickly instead of blocking
                    // behind the other session.
                    Cl_TestDatabase.Execute("SET lock_timeout = 300");
                    try
                    {
                        ValueFormTests.Find<Button>(vrnForm, "btnDelete").PerformClick();
                    }
                    finally
                    {
                        // Runs in finally so the reset happens even if the click throws.
                        Cl_TestDatabase.Execute("RESET lock_timeout");
                    }
                }
                // The failed delete leaves red in the grid, and disposing the transaction without
                // a commit drops the other session's assignment.
                Assert.Equal(new[] { vrnRed.Id }, Ids(vrnForm));
            }
            // Exactly one error is recorded, and it carries the database's lock timeout text.
            Assert.Contains("lock timeout", Assert.Single(vrnMessages.Errors));
        }

        [Fact]
        public void ValueListReportsThatNoValueIsSelected()
        {
            Cl_TestDatabase.Open();
            Cl_RecordedMessages vrnMessages = Cl_RecordedMessages.Install();

            // The new dictionary has no values, so the grid has no current row when Edit is
            // clicked.
            using (Form vrnForm = Show(new UC_ValueList(1, Cl_TestDatabase.NewDictionary(DictionaryType.Color))))
            {
                ValueFormTests.Find<Button>(vrnForm, "btnEdit").PerformClick();
            }

            Assert.Equal(new[] { "Nie zaznaczono żadnej wartości." }, vrnMessages.Errors);
        }
    }
}
