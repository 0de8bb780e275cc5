/*
 * Calls the value data methods directly on a test database connection: saving, reading, checking
 * symbols, listing, deleting, and assigning values of one dictionary to another. Each test builds
 * its own dictionaries, and Ours keeps only the values of a given dictionary, so values left by
 * other tests in the same database don't affect the assertions.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using elmeTia.Dictionary.Dictionary.Business;
using elmeTia.Dictionary.Dictionary.Entity;
using elmeTia.Dictionary.Dictionary.Utilities;
using Xunit;

namespace elmeTia.Dictionary.Tests
{
    public class ValueTests
    {
        /// <summary>
        /// Passed where nothing is to be added or removed in an assignment call.
        /// </summary>
        private static readonly List<ClE_Value> None = new List<ClE_Value>();

        [Fact]
        public void ValueIsSavedReadCheckedListedAndDeleted()
        {
            SqlConnection vrnConnection = Cl_TestDatabase.Open();
            ClE_Dictionary vrnColors = Cl_TestDatabase.NewDictionary(DictionaryType.Color);
            ClE_Value vrnValue = new ClE_Value(vrnColors.Id) { Symbol = Cl_TestDatabase.NewSymbol(), Name = "Czerwony", Text1 = "FF0000", Int1 = 5 };

            // The first save inserts and returns the new id; once Id is set, the next save updates
            // that row and returns the same id.
            vrnValue.Id = ClM_Value.SaveValue(vrnConnection, vrnValue);
            vrnValue.Name = "Czerwień";
            Assert.Equal(vrnValue.Id, ClM_Value.SaveValue(vrnConnection, vrnValue));

            ClE_Value vrnRead = ClM_Value.GetValue(vrnConnection, vrnValue.Id);
            // Active reads back as true though the test never set it.
            Assert.Equal(new object[] { vrnValue.Symbol, "Czerwień", vrnColors.Id, "FF0000", 5, true },
                         new object[] { vrnRead.Symbol, vrnRead.Name, vrnRead.DictionaryId, vrnRead.Text1, vrnRead.Int1, vrnRead.Active });
            Assert.Equal(new[] { vrnValue.Id }, ClM_Value.GetValueList(vrnConnection, vrnColors.Id).Select(v => v.Id));
            // The symbol may be used by the value itself, not by another value of the dictionary.
            Assert.True(ClM_Value.CheckValueSymbol(vrnConnection, vrnColors.Id, vrnValue.Id, vrnValue.Symbol));
            // Id 0 matches no saved value, so the symbol counts as taken by another value and the
            // check fails.
            Assert.False(ClM_Value.CheckValueSymbol(vrnConnection, vrnColors.Id, 0, vrnValue.Symbol));

            ClM_Value.DeleteValue(vrnConnection, vrnValue.Id);

            Assert.Empty(ClM_Value.GetValueList(vrnConnection, vrnColors.Id));
        }

        [Fact]
        public void ActiveOnlyListLeavesInactiveValuesOut()
        {
            SqlConnection vrnConnection = Cl_TestDatabase.Open();
            ClE_Dictionary vrnColors = Cl_TestDatabase.NewDictionary(DictionaryType.Color);
            ClE_Value vrnActive = Cl_TestDatabase.NewValue(vrnColors, "Zielony");
            ClE_Value vrnInactive = Cl_TestDatabase.NewValue(vrnColors, "Stary zielony", false);

            // With the third argument true, the inactive value is left out.
            Assert.Equal(new[] { vrnActive.Id }, ClM_Value.GetValueList(vrnConnection, vrnColors.Id, true).Select(v => v.Id));
            Assert.Equal(new[] { vrnActive.Id, vrnInactive.Id }, ClM_Value.GetValueList(vrnConnection, vrnColors.Id).Select(v => v.Id));
        }

        [Fact]
        public void ValuesAreAssignedToADictionaryAndRemoved()
        {
            SqlConnection vrnConnection = Cl_TestDatabase.Open();
            ClE_Dictionary vrnColors = Cl_TestDatabase.NewDictionary(DictionaryType.Color);
            ClE_Value vrnRed = Cl_TestDatabase.NewValue(vrnColors, "Czerwony");
            ClE_Value vrnGreen = Cl_TestDatabase.NewValue(vrnColors, "Zielony");
            ClE_Dictionary vrnBrandColors = Cl_TestDatabase.NewDictionary(DictionaryType.BrandColor);

            // The first call assigns red and green, and the second removes green, so only red
            // stays assigned.
            ClM_Value.SaveDictionaryValues(vrnConnection, vrnBrandColors.Id, new List<ClE_Value> { vrnRed, vrnGreen }, None);
            ClM_Value.SaveDictionaryValues(vrnConnection, vrnBrandColors.Id, None, new List<ClE_Value> { vrnGreen });

            // True lists the Color values assigned to the dictionary. False lists the Color values
            // that are not assigned, which is green here. Ours filters out values of other Color
            // dictionaries in the database.
            Assert.Equal(new[] { vrnRed.Id }, Ours(ClM_Value.GetDictionaryValueList(vrnConnection, vrnBrandColors.Id, DictionaryType.Color, true), vrnColors));
            Assert.Equal(new[] { vrnGreen.Id }, Ours(ClM_Value.GetDictionaryValueList(vrnConnection, vrnBrandColors.Id, DictionaryType.Color, false), vrnColors));
            // Only Color values were assigned, so asking for Brand values returns nothing.
            Assert.Empty(ClM_Value.GetDictionaryValueList(vrnConnection, vrnBrandColors.Id, DictionaryType.Brand, true));
        }

        [Fact]
        public void AFailedStepRollsTheWholeAssignmentBack()
        {
            SqlConnection vrnConnection = Cl_TestDatabase.Open();
            ClE_Dictionary vrnColors = Cl_TestDatabase.NewDictionary(DictionaryType.Color);
            ClE_Value vrnRed = Cl_TestDatabase.NewValue(vrnColors, "Czerwony");
            ClE_Value vrnGreen = Cl_TestDatabase.NewValue(vrnColors, "Zielony");
            ClE_Dictionary vrnBrandColors = Cl_TestDatabase.NewDictionary(DictionaryType.BrandColor);
            ClM_Value.SaveDictionaryValues(vrnConnection, vrnBrandColors.Id, new List<ClE_Value> { vrnRed }, None);

            // Removing red and assigning green succeed, then a value that does not exist fails.
            Assert.Throws<SqlException>(() => ClM_Value.SaveDictionaryValues(vrnConnection, vrnBrandColors.Id,
                new List<ClE_Value> { vrnGreen, new ClE_Value { Id = -1 } }, new List<ClE_Value> { vrnRed }));

            // Red is still assigned after the failure, so the earlier removal was undone along
            // with the rest of the call.
            Assert.Equal(new[] { vrnRed.Id }, Ours(ClM_Value.GetDictionaryValueList(vrnConnection, vrnBrandColors.Id, DictionaryType.Color, true), vrnColors));
        }

        [Fact]
        public void DeletingAValueInUseFailsWithSqlException()
        {
            SqlConnection vrnConnection = Cl_TestDatabase.Open();
            ClE_Dictionary vrnColors = Cl_TestDatabase.NewDictionary(DictionaryType.Color);
            ClE_Value vrnRed = Cl_TestDatabase.NewValue(vrnColors, "Czerwony");
            ClM_Value.SaveDictionaryValues(vrnConnection, Cl_TestDatabase.NewDictionary(DictionaryType.BrandColor).Id, new List<ClE_Value> { vrnRed }, None);

            // The assignment made above blocks the delete, so the database raises an error.
            Assert.Throws<SqlException>(() => ClM_Value.DeleteValue(vrnConnection, vrnRed.Id));
            // The value can still be read, so the failed delete removed nothing.
            Assert.Equal(vrnRed.Id, ClM_Value.GetValue(vrnConnection, vrnRed.Id).Id);
        }

        /// <summary>
        /// Ids of the listed values that belong to the given dictionary, in list order.
        /// </summary>
        private static IEnumerable<int> Ours(List<ClE_Value> vrpValues, ClE_Dictionary vrpDictionary)
        {
            return vrpValues.Where(v => v.DictionaryId == vrpDictionary.Id).Select(v => v.Id);
        }
    }
}
