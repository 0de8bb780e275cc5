/*
 * Holds a relation between a master id and a child id, plus a byte Number. The constructor sets
 * all of them to zero through SetDefault.
 */
using System.Collections.Generic;

namespace elmeTia.Dictionary.Dictionary.Entity
{
    public class ClE_Relation
    {
        public ClE_Relation()
        {
            SetDefault();
        }

        private void SetDefault()
        {
            Id = 0;
            MasterId = 0;
            ChildId = 0;
            Number = 0;
        }

        #region Propiedades

        public int Id { get; set; }

        public int MasterId { get; set; }

        public int ChildId { get; set; }

        /// <summary>
        /// As a byte, Number is limited to the range 0 to 255.
        /// </summary>
        public byte Number { get; set; }

        #endregion
    }
}
