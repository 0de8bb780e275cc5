/*
 * Carries one dictionary value: its identity, its dictionary, an owning object, generic integer
 * and text slots, and flags for adding it to or removing it from its dictionary. Both constructors
 * run SetDefault first, and the second one then fills in DictionaryId.
 */
using elmeTia.Dictionary.Dictionary.Utilities;
using elmeTia.Utilities;
using System.Collections.Generic;

namespace elmeTia.Dictionary.Dictionary.Entity
{
    public class ClE_Value
    {
        public ClE_Value()
        {
            SetDefault();
        }

        /// <summary>
        /// DictionaryId is set after SetDefault because SetDefault zeroes it. In the other order,
        /// the argument would be overwritten with 0.
        /// </summary>
        public ClE_Value(int vrpDictionaryId)
        {
            SetDefault();
            DictionaryId = vrpDictionaryId;
        }

        /// <summary>
        /// Creates a new ClE_Relation for ValueRelation, so ValueRelation is never null right after
        /// construction. Strings start empty and Active starts true.
        /// </summary>
        private void SetDefault()
        {
            Id = 0;
            Symbol = string.Empty;
            Name = string.Empty;
            Description = string.Empty;
            DictionaryId = 0;
            ObjectId = 0;
            ObjectType = E_ObjectType.None;
            Active = true;
            Text1 = string.Empty;
            Text2 = string.Empty;
            Text3 = string.Empty;
            AddToDictionary = false;
            RemoveFromDictionary = false;
            ValueRelation = new ClE_Relation();
            ChildValueId = 0;
        }

        #region Propiedades

        public int Id { get; set; }
        public string Symbol { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public int DictionaryId { get; set; }
        public int ObjectId { get; set; }
        public E_ObjectType ObjectType { get; set; }
        public bool Active { get; set; }
        /// <summary>
        /// Int1 to Int6 are not set in SetDefault, so they keep the C# default of 0 for int.
        /// </summary>
        public int Int1 { get; set; }
        public int Int2 { get; set; }
        public int Int3 { get; set; }
        public int Int4 { get; set; }
        public int Int5 { get; set; }
        public int Int6 { get; set; }
        public string Text1 { get; set; }
        public string Text2 { get; set; }
        public string Text3 { get; set; }
        /// <summary>
        /// AddToDictionary and RemoveFromDictionary both start false.
        /// </summary>
        public bool AddToDictionary { get; set; }
        public bool RemoveFromDictionary { get; set; }
        public ClE_Relation ValueRelation { get; set; }
        public int ChildValueId { get; set; }  

        #endregion
    }
}
