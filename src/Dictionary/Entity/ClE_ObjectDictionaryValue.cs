/*
 * Holds a text value attached to an object and keyed by two dictionary/value id pairs. The
 * constructor resets every property through SetDefault.
 */
using elmeTia.Utilities;
using System;
using System.Collections.Generic;

namespace elmeTia.Dictionary.Dictionary.Entity
{
    public class ClE_ObjectDictionaryValue
    {
        public ClE_ObjectDictionaryValue()
        {
            SetDefault();
        }

        private void SetDefault()
        {
            Id = 0;
            DictionaryId1 = 0;
            ValueId1 = 0;
            DictionaryId2 = 0;
            ValueId2 = 0;
            ObjectId = 0;
            ObjectType = E_ObjectType.None;
            // Value starts as an empty string rather than null, so it can be read safely before it
            // is assigned.
            Value = "";
            ToRemove = false;
        }

        public int Id { get; set; }
        /// <summary>
        /// The pairs DictionaryId1/ValueId1 and DictionaryId2/ValueId2 each start at 0.
        /// </summary>
        public int DictionaryId1 { get; set; }
        public int ValueId1 { get; set; }
        public int DictionaryId2 { get; set; }
        public int ValueId2 { get; set; }
        public int ObjectId { get; set; }
        public E_ObjectType ObjectType { get; set; }
        public String Value { get; set; }
        public bool ToRemove { get; set; }
    }
}
