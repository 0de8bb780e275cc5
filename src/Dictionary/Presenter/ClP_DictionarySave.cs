/*
 * Saves a dictionary and checks its symbol for the save view, using the shared connection. When
 * the connection is null, Save does nothing and CheckDictionarySymbol returns false.
 */
using elmeTia.Dictionary.Dictionary.Business;
using elmeTia.Dictionary.Dictionary.Entity;
using elmeTia.Dictionary.Dictionary.Interface;
using elmeTia.Utilities;

namespace elmeTia.Dictionary.Dictionary.Presenter
{
    /// <summary>
    /// Klasa presener dla I_DictionarySave
    /// </summary>
    class ClP_DictionarySave
    {
        private I_DictionarySave vrcView;

        #region Konstruktor

        public ClP_DictionarySave(I_DictionarySave vrpView)
        {
            this.vrcView = vrpView;
        }
        
        #endregion

        public void Save()
        {
            if (Cl_Connection.Connection != null)
            {
                ClM_Dictionary.SaveDictionary(Cl_Connection.Connection, vrcView.Dictionary, vrcView.ProgramId);
            }
        }

        public bool CheckDictionarySymbol(string vrpSymbol)
        {
            bool vrnResult = false;
            if (Cl_Connection.Connection != null)
            {
                // The check pairs the edited dictionary's own Id and Type with the candidate
                // symbol. What a true result means is decided by ClM_Dictionary.
                vrnResult = ClM_Dictionary.CheckDictionarySymbol(Cl_Connection.Connection, 
                                                                 this.vrcView.Dictionary.Id, 
                                                                 this.vrcView.Dictionary.Type,
                                                                 vrpSymbol);
            }
            return vrnResult;
        }
    }
}
