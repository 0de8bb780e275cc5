/*
 * Exercises the relation, object dictionary and object dictionary value managers on the shared
 * connection from Cl_TestDatabase.Open. Each test creates its own dictionaries and values, and for
 * links uses a fresh object id. The relation save calls take a list to add and a list to delete,
 * with the empty None list passed for the side not used. After every step the data is read back to
 * check it.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using elmeTia.Dictionary.Dictionary.Business;
using elmeTia.Dictionary.Dictionary.Entity;
using elmeTia.Dictionary.Dictionary.Utilities;
using elmeTia.Utilities;
using Xunit;

namespace elmeTia.Dictionary.Tests
{
    public class RelationTests
    {
        /// <summary>
        /// Passed to the save calls as the add or delete list when there is nothing on that side;
        /// the tests never add to it, so it stays empty.
        /// </summary>
        private static readonly List<ClE_Relation> None = new List<ClE_Relation>();

        [Fact]
        public void DictionaryAndValueRelationsAreSavedListedAndDeleted()
        {
            SqlConnection vrnConnection = Cl_TestDatabase.Open();
            ClE_Dictionary vrnSizeGroups = Cl_TestDatabase.NewDictionary(DictionaryType.SizeGroup);
            ClE_Dictionary vrnSizes = Cl_TestDatabase.NewDictionary(DictionaryType.Size);
            ClE_Dictionary vrnDimensions = Cl_TestDatabase.NewDictionary(DictionaryType.Dimension);

            ClM_Relation.SaveDictionaryRelations(vrnConnection, new List<ClE_Relation>
            {
                new ClE_Relation { MasterId = vrnSizeGroups.Id, ChildId = vrnSizes.Id, Number = 1 },
                new ClE_Relation { MasterId = vrnSizeGroups.Id, ChildId = vrnDimensions.Id, Number = 2 }
            }, None);
            // Both children come back under the master, in the order they were saved.
            List<ClE_Relation> vrnRelations = ClM_Relation.GetDictionaryRelationList(vrnConnection, vrnSizeGroups.Id);
            Assert.Equal(new[] { vrnSizes.Id, vrnDimensions.Id }, vrnRelations.Select(r => r.ChildId));
            // Number is compared as bytes, which is why the expected array is byte[].
            Assert.Equal(new byte[] { 1, 2 }, vrnRelations.Select(r => r.Number));

            // Passing the read-back relation as the delete list removes it, leaving only the
            // dimension child.
            ClM_Relation.SaveDictionaryRelations(vrnConnection, None, new List<ClE_Relation> { vrnRelations[0] });
            Assert.Equal(new[] { vrnDimensions.Id }, ClM_Relation.GetDictionaryRelationList(vrnConnection, vrnSizeGroups.Id).Select(r => r.ChildId));

            ClE_Value vrnGroup = Cl_TestDatabase.NewValue(vrnSizeGroups, "Rozmiary damskie");
            ClE_Value vrnSize = Cl_TestDatabase.NewValue(vrnSizes, "38");
            // A value relation is saved between the group value and the size value, with no Number
            // set.
            ClM_Relation.SaveValueRelations(vrnConnection, new List<ClE_Relation> { new ClE_Relation { MasterId = vrnGroup.Id, ChildId = vrnSize.Id } }, None);
            // GetValueRelation returns a single relation for the master value, not a list.
            ClE_Relation vrnValueRelation = ClM_Relation.GetValueRelation(vrnConnection, vrnGroup.Id);
            Assert.Equal(vrnSize.Id, vrnValueRelation.ChildId);

            ClM_Relation.SaveValueRelations(vrnConnection, None, new List<ClE_Relation> { vrnValueRelation });
            // After the delete, GetValueRelation still returns an entity, but with Id 0. That zero
            // is how the test sees that no relation is left.
            Assert.Equal(0, ClM_Relation.GetValueRelation(vrnConnection, vrnGroup.Id).Id);
        }
    }

    public class ObjectDictionaryTests
    {
        [Fact]
        public void ObjectDictionaryIsSavedListedCheckedAndDeleted()
        {
            SqlConnection vrnConnection = Cl_TestDatabase.Open();
            ClE_Dictionary vrnSizes = Cl_TestDatabase.NewDictionary(DictionaryType.Size);
            int vrnObjectId = Cl_TestDatabase.NewId();
            // Before any link exists, the fresh dictionary is reported as not in use by an object.
            Assert.False(ClM_ObjectDictionary.CheckObjectDictionaryExists(vrnConnection, vrnSizes.Id));

            ClE_ObjectDictionary vrnLink = new ClE_ObjectDictionary { DictionaryId = vrnSizes.Id, ObjectId = vrnObjectId, Number = 3, Required = true };
            vrnLink.Id = ClM_ObjectDictionary.SaveObjectDictionary(vrnConnection, vrnLink);

            // Single also asserts that the fresh object id has exactly one link.
            ClE_ObjectDictionary vrnListed = ClM_ObjectDictionary.GetObjectDictionaryList(vrnConnection, vrnObjectId, E_ObjectType.None).Single();
            // Number reads back as a byte, so the expected 3 is cast to match in the object
            // comparison.
            Assert.Equal(new object[] { vrnLink.Id, vrnSizes.Id, (byte)3, true }, new object[] { vrnListed.Id, vrnListed.DictionaryId, vrnListed.Number, vrnListed.Required });
            Assert.True(ClM_ObjectDictionary.CheckObjectDictionaryExists(vrnConnection, vrnSizes.Id));

            ClM_ObjectDictionary.DeleteObjectDictionary(vrnConnection, vrnLink.Id);

            Assert.Empty(ClM_ObjectDictionary.GetObjectDictionaryList(vrnConnection, vrnObjectId, E_ObjectType.None));
        }

        [Fact]
        public void ObjectDictionaryValueIsSavedListedByDictionaryTypeAndDeleted()
        {
            SqlConnection vrnConnection = Cl_TestDatabase.Open();
            ClE_Dictionary vrnColors = Cl_TestDatabase.NewDictionary(DictionaryType.Color);
            ClE_Value vrnRed = Cl_TestDatabase.NewValue(vrnColors, "Czerwony");
            int vrnObjectId = Cl_TestDatabase.NewId();

            // Only the first dictionary and value pair is set, so the second pair is expected back
            // as 0.
            ClE_ObjectDictionaryValue vrnValue = new ClE_ObjectDictionaryValue { DictionaryId1 = vrnColors.Id, ValueId1 = vrnRed.Id, ObjectId = vrnObjectId, Value = "lakier" };
            vrnValue.Id = ClM_ObjectDictionaryValue.SaveObjectDictionaryValue(vrnConnection, vrnValue);

            ClE_ObjectDictionaryValue vrnListed = ClM_ObjectDictionaryValue.GetObjectDictionaryValueList(vrnConnection, vrnObjectId, E_ObjectType.None, DictionaryType.Color).Single();
            Assert.Equal(new object[] { vrnValue.Id, vrnColors.Id, vrnRed.Id, 0, 0, "lakier" },
                         new object[] { vrnListed.Id, vrnListed.DictionaryId1, vrnListed.ValueId1, vrnListed.DictionaryId2, vrnListed.ValueId2, vrnListed.Value });
            // Filtering by the brand type excludes the color entry. Without a type filter, the
            // entry is listed exactly once.
            Assert.Empty(ClM_ObjectDictionaryValue.GetObjectDictionaryValueList(vrnConnection, vrnObjectId, E_ObjectType.None, DictionaryType.Brand));
            Assert.Single(ClM_ObjectDictionaryValue.GetObjectDictionaryValueList(vrnConnection, vrnObjectId, E_ObjectType.None));

            ClM_ObjectDictionaryValue.DeleteObjectDictionaryValue(vrnConnection, vrnValue.Id);

            // After the delete, the object has no entries at all, even without a type filter.
            Assert.Empty(ClM_ObjectDictionaryValue.GetObjectDictionaryValueList(vrnConnection, vrnObjectId, E_ObjectType.None));
        }
    }
}
