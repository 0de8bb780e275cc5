/*
 * Calls the dictionary business methods directly against the test database: save and update,
 * lookup by type and program id, listing, deletion and the symbol check. Some calls use the
 * overloads that take the connection string instead of relying on the connection that Open set up.
 */
using System.Linq;
using elmeTia.Dictionary.Dictionary.Business;
using elmeTia.Dictionary.Dictionary.Entity;
using elmeTia.Dictionary.Dictionary.Utilities;
using Xunit;

namespace elmeTia.Dictionary.Tests
{
    public class DictionaryTests
    {
        [Fact]
        public void DictionaryIsSavedFoundListedAndDeleted()
        {
            Cl_TestDatabase.Open();
            int vrnProgramId = Cl_TestDatabase.NewId();
            ClE_Dictionary vrnDictionary = new ClE_Dictionary(DictionaryType.Brand) { Symbol = Cl_TestDatabase.NewSymbol(), Name = "Marki", Description = "Marki wyrobów" };

            // Saving again with Id already set returns the same id, so the second save updates the
            // row instead of inserting one.
            vrnDictionary.Id = ClM_Dictionary.SaveDictionary(vrnDictionary, vrnProgramId);
            vrnDictionary.Name = "Marki żółte";
            vrnDictionary.Translated = true;
            Assert.Equal(vrnDictionary.Id, ClM_Dictionary.SaveDictionary(vrnDictionary, vrnProgramId));

            ClE_Dictionary vrnFound = ClM_Dictionary.GetDictionary(0, DictionaryType.Brand, vrnProgramId);
            // Active comes back true although the test never sets it.
            Assert.Equal(new object[] { vrnDictionary.Id, vrnDictionary.Symbol, "Marki żółte", "Marki wyrobów", DictionaryType.Brand, true, true },
                         new object[] { vrnFound.Id, vrnFound.Symbol, vrnFound.Name, vrnFound.Description, vrnFound.Type, vrnFound.Translated, vrnFound.Active });
            Assert.Equal(new[] { vrnDictionary.Id }, ClM_Dictionary.GetDictionaryList(Cl_TestDatabase.ConnectionString, 0, DictionaryType.Any, vrnProgramId).Select(d => d.Id));
            // Listing by the Color type cast to int finds nothing, because this program only has a
            // brand dictionary.
            Assert.Empty(ClM_Dictionary.GetDictionaryList(0, (int)DictionaryType.Color, vrnProgramId));

            ClM_Dictionary.DeleteDictionary(vrnDictionary.Id);

            Assert.Empty(ClM_Dictionary.GetDictionaryList(0, DictionaryType.Any, vrnProgramId));
        }

        [Fact]
        public void SymbolMayBeUsedOnlyWhenNoOtherDictionaryOfTheTypeHasIt()
        {
            Cl_TestDatabase.Open();
            ClE_Dictionary vrnDictionary = new ClE_Dictionary(DictionaryType.LoadingUnitType) { Symbol = Cl_TestDatabase.NewSymbol(), Name = "Jednostki" };
            vrnDictionary.Id = ClM_Dictionary.SaveDictionary(vrnDictionary, Cl_TestDatabase.NewId());

            // The check returns false when a new dictionary (id 0) would take a symbol already
            // used in its type. It returns true for the dictionary's own id, and true for another
            // type, so symbols are unique per type only.
            Assert.False(ClM_Dictionary.CheckDictionarySymbol(0, DictionaryType.LoadingUnitType, vrnDictionary.Symbol));
            Assert.True(ClM_Dictionary.CheckDictionarySymbol(vrnDictionary.Id, DictionaryType.LoadingUnitType, vrnDictionary.Symbol));
            Assert.True(ClM_Dictionary.CheckDictionarySymbol(Cl_TestDatabase.ConnectionString, 0, DictionaryType.ObradexCuttingOrderPriority, vrnDictionary.Symbol));
        }
    }
}
