/*
 * Holds one dictionary's settings as a plain object. Both constructors call SetDefault, so no
 * string property starts as null, and the typed constructor then sets Type.
 */
using elmeTia.Dictionary.Dictionary.Utilities;
using System;
using System.Collections.Generic;

namespace elmeTia.Dictionary.Dictionary.Entity
{
    public class ClE_Dictionary
    {
        public ClE_Dictionary() {
            SetDefault();
        }

        /// <summary>
        /// Type is assigned after SetDefault because SetDefault resets it to DictionaryType.None.
        /// Swapping the two lines would lose the argument.
        /// </summary>
        public ClE_Dictionary(DictionaryType vrpDictionaryType)
        {
            SetDefault(); 
            Type = vrpDictionaryType;
        }

        /// <summary>
        /// Sets the starting state: Id 0 and empty strings. Active and SimpleRelation start true,
        /// Translated starts false.
        /// </summary>
        private void SetDefault()
        {
            Id = 0;
            Symbol = string.Empty;
            Name = string.Empty;
            Description = string.Empty;
            Active = true;
            Translated = false;
            SimpleRelation = true;
            Type = DictionaryType.None;
        }

        #region Propiedades

        public int Id { get; set; }
        public string Symbol { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public DictionaryType Type { get; set; }
        public bool Translated { get; set; }
        public bool SimpleRelation { get; set; }
        public bool Active { get; set; }

        #endregion
    }
}
