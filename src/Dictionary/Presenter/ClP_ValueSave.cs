/*
 * Links a value-editing view to the data layer. Each method reads the value or dictionary from the
 * view and calls ClM_ data methods on the shared Cl_Connection.Connection. Every method first
 * checks that this connection is not null. If it is null, the method does nothing or returns false
 * or an empty list. Save writes the returned id back onto the view's value, and the translation
 * methods use that id.
 */
using elmeTia.Dictionary.Dictionary.Business;
using elmeTia.Dictionary.Dictionary.Interface;
using elmeTia.Translation.Business;
using elmeTia.Translation.Entity;
using elmeTia.Utilities;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace elmeTia.Dictionary.Dictionary.Presenter
{
    class ClP_ValueSave
    {
        #region Inicializacion
        /// <summary>
        /// Keeps the view reference for the presenter's lifetime. Every method reads the view's
        /// current Value and Dictionary when it is called.
        /// </summary>
        I_ValueSave vrcView;

        public ClP_ValueSave(I_ValueSave vrpView)
        {
            vrcView = vrpView;
        }
        #endregion

        #region Metodos

        public void Save()
        {
            if (Cl_Connection.Connection != null)
            {
                // Stores the id returned by SaveValue on the view's value. Later calls that use
                // Value.Id therefore see it.
                vrcView.Value.Id = ClM_Value.SaveValue(Cl_Connection.Connection, vrcView.Value);
            }
        }

        public bool CheckValueSymbol(string vrpSymbol)
        {
            if (Cl_Connection.Connection != null)
                return ClM_Value.CheckValueSymbol(Cl_Connection.Connection, vrcView.Dictionary.Id, vrcView.Value.Id, vrpSymbol);
            else
                return false;
        }

        public List<ClE_Translation> LoadTranslationDataSource()
        {
            if (Cl_Connection.Connection != null)
            {
                return ClM_DictionaryValueTranslation.GetValueTranslationList(Cl_Connection.Connection, vrcView.Value.Id);
            }
            else
            {
                return new List<ClE_Translation>();
            }
        }

        public void SaveTranslation(List<ClE_Translation> vrpTranslationDataSource)
        {
            if (Cl_Connection.Connection != null)
            {
                // Opens one transaction on the shared connection. All translations are saved
                // through it, so they are committed together or rolled back together.
                using (SqlTransaction trcTransaction = Cl_Connection.Connection.BeginTransaction())
                {
                    try
                    {
                        foreach (ClE_Translation trcTranslation in vrpTranslationDataSource)
                        {
                            // Overwrites each item's ObjectId and Symbol with the current value's
                            // Id and Symbol before saving, whatever those fields held before. An
                            // empty list just commits an empty transaction.
                            trcTranslation.ObjectId = vrcView.Value.Id;
                            trcTranslation.Symbol = vrcView.Value.Symbol;
                            ClM_DictionaryValueTranslation.SaveValueTranslation(Cl_Connection.Connection, trcTransaction, trcTranslation);
                        }
                        trcTransaction.Commit();
                    }
                    catch (Exception trpError)
                    {
                        // If any save fails, the whole batch is rolled back and the exception is
                        // rethrown to the caller. The using block then disposes the transaction.
                        trcTransaction.Rollback();
                        throw (trpError);
                    }
                }
            }
        }

        #endregion
    }
}
