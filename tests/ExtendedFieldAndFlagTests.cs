/*
 * Checks the extended own field manager and the flags manager against rows inserted with plain SQL
 * through Cl_TestDatabase.Execute, because the tests have no save call for these rows. Insert
 * statements end with a RETURNING clause whose value Execute returns as the first column.
 * Convert.ToInt32 turns that value into the new id.
 */
using System;
using System.Linq;
using elmeTia.Dictionary.ExtendedOwnField.Entity;
using elmeTia.Dictionary.ExtendedOwnField.Manager;
using elmeTia.Dictionary.ExtendedOwnField.Utilities;
using elmeTia.Dictionary.Flags.Business;
using elmeTia.Dictionary.Flags.Entity;
using elmeTia.Dictionary.Flags.Utilities;
using Xunit;

namespace elmeTia.Dictionary.Tests
{
    public class ExtendedFieldAndFlagTests
    {
        /// <summary>
        /// Inserts a field definition with its code, display name, and object and field type stored
        /// as enum ints, and returns the new id. LookUpEditTests reuses it; Execute opens the
        /// connection when needed, so callers need not call Open first.
        /// </summary>
        internal static int NewExtendedField(string vrpField, string vrpName, E_ExtendedOwnFieldObjectType vrpObjectType, E_ExtendedOwnFieldType vrpType)
        {
            return Convert.ToInt32(Cl_TestDatabase.Execute(
                "INSERT INTO pwp_OwnField (pwp_Pole, pwp_Nazwa, pwp_TypObiektu, pwp_Typ) VALUES (@p0, @p1, @p2, @p3) RETURNING pwp_Id",
                vrpField, vrpName, (int)vrpObjectType, (int)vrpType));
        }

        [Fact]
        public void ExtendedFieldsAreLoadedByObjectAndFieldTypeWithTheirStoredValues()
        {
            Cl_TestDatabase.Open();
            int vrnColorId = NewExtendedField("KOLOR", "Kolor", E_ExtendedOwnFieldObjectType.Towar, E_ExtendedOwnFieldType.Text);
            NewExtendedField("DOSTAWA", "Data dostawy", E_ExtendedOwnFieldObjectType.Towar, E_ExtendedOwnFieldType.Date);
            Cl_TestDatabase.Execute("INSERT INTO pwd_OwnFieldData (pwd_pwp_Id, pwd_IdObiektu, pwd_OwnFieldData) VALUES (@p0, @p1, @p2)", vrnColorId, 5, "czerwony");
            ClM_ExtendedOwnField vrnManager = new ClM_ExtendedOwnField();

            // Loading without a field type lists both fields of the object type. Loading with Text
            // lists only KOLOR, so the date field is filtered out.
            Assert.Equal(new[] { "Kolor", "Data dostawy" }, vrnManager.ExtendedFieldLoad(E_ExtendedOwnFieldObjectType.Towar).Select(f => f.Name));
            Assert.Equal(new[] { "KOLOR" }, vrnManager.ExtendedFieldLoad(E_ExtendedOwnFieldObjectType.Towar, E_ExtendedOwnFieldType.Text).Select(f => f.FieldName));
            ClE_ExtendedOwnField vrnField = vrnManager.ExtendedFieldGet(vrnColorId, E_ExtendedOwnFieldObjectType.Towar);
            Assert.Equal("Kolor", vrnField.Name);

            // Object 5 has the stored value for this field. Object 6 has none, and the
            // connection-string overload returns null for it.
            Assert.Equal("czerwony", vrnManager.ExtendedFieldValueGet(5, vrnField));
            Assert.Null(vrnManager.ExtendedFieldValueGet(Cl_TestDatabase.ConnectionString, 6, vrnField));
        }

        [Fact]
        public void FlagsAreReadAndChangedWithEachOutcome()
        {
            Cl_TestDatabase.Open();
            string vrnFlagSql = "INSERT INTO tb_flg_Flag (flg_Numer, flg_Text, flg_IdGrupy, flg_Domyslna) VALUES (@p0, @p1, @p2, @p3) RETURNING flg_Id";
            // Both flags go into the same group. Other flags may already exist there, so the
            // assertions below filter on these two ids.
            int vrnUrgent = Convert.ToInt32(Cl_TestDatabase.Execute(vrnFlagSql, 3, "Pilne", (int)E_FlagGroups.Payments, true));
            int vrnPaid = Convert.ToInt32(Cl_TestDatabase.Execute(vrnFlagSql, 5, "Zapłacone", (int)E_FlagGroups.Payments, false));
            int vrnObjectId = Cl_TestDatabase.NewId();
            Cl_TestDatabase.Execute("INSERT INTO tb_flg_Object (obj_Id, obj_IdGrupy) VALUES (@p0, @p1)", vrnObjectId, (int)E_FlagGroups.Payments);
            ClM_Flags vrnFlags = new ClM_Flags();

            // Flattens a flag into title, number, group id and default, so each flag compares as
            // one string across both GetFlags overloads.
            Func<ClE_Flag, string> vrnDescribe = f => f.Title + " " + f.Number + " " + f.GroupId + " " + f.Default;
            string[] vrnGroupFlags = { "Pilne 3 2 True", "Zapłacone 5 2 False" };
            Assert.Equal(vrnGroupFlags, vrnFlags.GetFlags(E_FlagGroups.Payments).Where(f => f.Id == vrnUrgent || f.Id == vrnPaid).Select(vrnDescribe));
            Assert.Equal(vrnGroupFlags, vrnFlags.GetFlags(Cl_TestDatabase.ConnectionString, E_FlagGroups.Payments).Where(f => f.Id == vrnUrgent || f.Id == vrnPaid).Select(vrnDescribe));

            // The first change with a text returns true, and the object then lists exactly the
            // urgent flag. The same change made again through the connection-string overload
            // returns false.
            Assert.True(vrnFlags.ChangeFlag(vrnObjectId, vrnUrgent, "pilne"));
            Assert.Equal(new[] { vrnUrgent + " Pilne 3 2 True" }, vrnFlags.GetObjectFlags(vrnObjectId, E_FlagGroups.Payments).Select(f => f.Id + " " + vrnDescribe(f)));
            Assert.False(vrnFlags.ChangeFlag(Cl_TestDatabase.ConnectionString, vrnObjectId, vrnUrgent));
            // An object id that was never inserted makes ChangeFlag throw
            // InvalidOperationException with the object-load message. Flag id -1 gives the
            // flag-load message instead.
            Assert.Equal("Nie udało się załadować wskazanego obiektu.",
                Assert.Throws<InvalidOperationException>(() => vrnFlags.ChangeFlag(Cl_TestDatabase.NewId(), vrnPaid)).Message);
            Assert.Equal("Nie udało się załadować flagi o wskazanym identyfikatorze.",
                Assert.Throws<InvalidOperationException>(() => vrnFlags.ChangeFlag(vrnObjectId, -1)).Message);
        }
    }
}
