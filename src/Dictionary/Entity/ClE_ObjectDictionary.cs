/*
 * Describes a link between a dictionary and an object of a given E_ObjectType. Its constructor
 * resets every property to zero, None or false through SetDefault.
 */
using elmeTia.Utilities;
using System.Collections.Generic;

namespace elmeTia.Dictionary.Dictionary.Entity
{
    public class ClE_ObjectDictionary
    {
        public ClE_ObjectDictionary()
        {
            SetDefault();
        }

        private void SetDefault()
        {
            Id = 0;
            DictionaryId = 0;
            ObjectId = 0;
            ObjectType = E_ObjectType.None;
            Number = 0;
            Required = false;
            ToRemove = false;
        }

        #region Propiedades

        public int Id { get; set; }

        public int DictionaryId { get; set; }

        public int ObjectId { get; set; }

        public E_ObjectType ObjectType { get; set; }

        /// <summary>
        /// Number is a byte, so it can only hold 0 to 255.
        /// </summary>
        public byte Number { get; set; }

        public bool Required { get; set; }

        /// <summary>
        /// ToRemove starts false. It is only a flag, and nothing in this class acts on it.
        /// </summary>
        public bool ToRemove { get; set; }

        #endregion
    }
}
