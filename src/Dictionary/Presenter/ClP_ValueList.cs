/*
 * Loads, deletes and resolves dictionary values for a value-list view through ClM_Value and
 * ClM_Dictionary. LoadValueDataSource reads the view's Dictionary.Id, so when Dictionary is unset,
 * GetDictionary must run first to fill it from the dictionary type and program id. Each call is
 * skipped when the shared connection is null.
 */
using elmeTia.Dictionary.Dictionary.Business;
using elmeTia.Dictionary.Dictionary.Entity;
using elmeTia.Dictionary.Dictionary.Interface;
using elmeTia.Utilities;
using elmeTia.Dictionary.Dictionary.View;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace elmeTia.Dictionary.Dictionary.Presenter
{
    /// <summary>
    /// Klasa presenter dla I_ValueList
    /// </summary>
    class ClP_ValueList
    {
        private I_ValueList vrcView;

        #region Konstruktor

        public ClP_ValueList(I_ValueList vrpView)
        {
            this.vrcView = vrpView;
        }

        #endregion

        public void LoadValueDataSource()
        {
            if (Cl_Connection.Connection != null)
            {
                vrcView.ValueDataSource = ClM_Value.GetValueList(Cl_Connection.Connection, this.vrcView.Dictionary.Id, false);
            }
        }

        public void DeleteValue()
        {
            if (Cl_Connection.Connection != null)
            {
                // In UC_ValueList, SelectedValue throws when no row is current, so this delete
                // needs a selection.
                ClM_Value.DeleteValue(Cl_Connection.Connection, this.vrcView.SelectedValue.Id);
            }
        }

        public void GetDictionary()
        {
            if (Cl_Connection.Connection != null)
            {
                this.vrcView.Dictionary = ClM_Dictionary.GetDictionary(Cl_Connection.Connection, 0, this.vrcView.DictionaryType, this.vrcView.ProgramId);
            }
        }

        public void SetValue()
        {
        }
    }
}
