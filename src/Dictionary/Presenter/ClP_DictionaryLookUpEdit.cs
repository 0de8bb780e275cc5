/*
 * Fills a lookup editor with the values of one dictionary, building on the generic ClP_BaseLookUp
 * for ClE_Value. The editor shows each value's Name and stores its Id. LoadDataSource first finds
 * the dictionary from the view's program id and dictionary type, then loads that dictionary's
 * values into the view.
 */
using elmeTia.Controls.BaseLookUp.Presenter;
using elmeTia.Dictionary.Dictionary.Business;
using elmeTia.Dictionary.Dictionary.Interface;
using elmeTia.Dictionary.Dictionary.Entity;
using elmeTia.Utilities;
using System.Linq.Expressions;
using System.Reflection;

namespace elmeTia.Dictionary.Dictionary.Presenter
{
    /// <summary>
    /// Klasa presenter dla I_DictionaryLookUpEdit
    /// </summary>
    public class ClP_DictionaryLookUpEdit : ClP_BaseLookUp<ClE_Value>
    {
        #region Konstruktor

        public ClP_DictionaryLookUpEdit(I_DictionaryLookUpEdit vrpView)
            : base(vrpView)
        {
            // Name is the only column added here, so the drop-down list shows just the value
            // names.
            base.AddColumn(base.GetProperty(e => e.Name), "Wartość");
        }

        #endregion

        #region Properties

        protected override PropertyInfo DisplayMember
        {
            get { return base.GetProperty(e => e.Name); }
        }

        protected override PropertyInfo ValueMember
        {
            get { return base.GetProperty(e => e.Id); }
        }

        protected override string NullText
        {
            get { return "Wybierz wartość"; }
        }

        private I_DictionaryLookUpEdit View
        {
            get
            {
                // The base class holds vrcView, and this cast gives null if that view is not an
                // I_DictionaryLookUpEdit.
                return this.vrcView as I_DictionaryLookUpEdit;
            }
        }

        /// <summary>
        /// Metoda zwraca typ słownika.
        /// </summary>
        private int DictionaryType
        {
            // A nonzero DictionaryTypeId wins over the enum DictionaryType. For example, an id of
            // 7 gives 7 whatever the enum is, while an id of 0 with an enum worth 3 gives 3. A
            // result of zero means neither one is set.
            get
            {
                int vrnDictionaryType = 0;
                if (this.View.DictionaryTypeId != 0)
                {
                    vrnDictionaryType = this.View.DictionaryTypeId;
                }
                else if ((int)this.View.DictionaryType != 0)
                {
                    vrnDictionaryType = (int)this.View.DictionaryType;
                }
                return vrnDictionaryType;
            }
        }
        #endregion

        #region I_LookUp

        public override void LoadDataSource()
        {
            // Both checks throw before any database call, so a lookup placed without its program
            // id or dictionary type fails as soon as it loads.
            if (this.View.ProgramId == 0)
            {
                throw new System.ArgumentException("Należy ustawić program ID w LookUpEdit słownika.");
            }
            if (this.DictionaryType == 0)
            {
                throw new System.ArgumentException("Należy ustawić typ słownika w LookUpEdit słownika.");
            }
            ClE_Dictionary vrnDictionary = ClM_Dictionary.GetDictionary(Cl_Connection.Connection, 0, this.DictionaryType, this.View.ProgramId);
            // This call passes true as the third argument, where ClP_ValueList passes false for
            // the same dictionary's list.
            this.View.DataSource = ClM_Value.GetValueList(Cl_Connection.Connection, vrnDictionary.Id, true);
        }

        #endregion
    }
}
