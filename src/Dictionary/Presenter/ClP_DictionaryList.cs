/*
 * Passes requests from a dictionary-list view to the dictionary business layer over the shared
 * Cl_Connection.Connection. When that connection is null, each data call is skipped silently, so
 * the view keeps its previous data.
 */
using elmeTia.Dictionary.Dictionary.Business;
using elmeTia.Dictionary.Dictionary.Entity;
using elmeTia.Utilities;
using elmeTia.Dictionary.Dictionary.Interface;
using System.Data.SqlClient;
using System.Windows.Forms;
using elmeTia.Dictionary.Dictionary.View;

namespace elmeTia.Dictionary.Dictionary.Presenter
{
    /// <summary>
    /// Klasa presnter dla I_DictionaryList
    /// </summary>
    class ClP_DictionaryList
    {
        /// <summary>
        /// The view supplies the dictionary type, program id and selected dictionary that each call
        /// reads, and it receives the loaded list.
        /// </summary>
        private I_DictionaryList vrcView;

        #region Konstruktor

        public ClP_DictionaryList(I_DictionaryList vrpView)
        {
            this.vrcView = vrpView;
        }

        #endregion

        public void LoadDictionaryDataSource()
        {
            if (Cl_Connection.Connection != null)
            {
                vrcView.DictionaryDataSource = ClM_Dictionary.GetDictionaryList(Cl_Connection.Connection, 0, this.vrcView.DictionaryType, this.vrcView.ProgramId);
            }
        }

        public void DeleteDictionary()
        {
            if (Cl_Connection.Connection  != null)
            {
                // SelectedDictionary is read only when a connection exists, and nothing is
                // reloaded after the delete, so the caller must refresh the list itself.
                ClM_Dictionary.DeleteDictionary(Cl_Connection.Connection, this.vrcView.SelectedDictionary.Id);
            }
        }

        /// <summary>
        /// Metoda pokazuje formularz służący do dodania wpisów do słownika
        /// </summary>
        public void SetValues()
        {
            // The value-list form gets the view's program id and selected dictionary, and it is
            // disposed as soon as the modal dialog closes.
            using (Frm_ValueList vrnForm = new Frm_ValueList(this.vrcView.ProgramId, this.vrcView.SelectedDictionary))
            {
                vrnForm.ShowDialog();
            }
        }
    }
}
