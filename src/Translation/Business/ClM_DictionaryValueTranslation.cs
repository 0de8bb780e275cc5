/*
 * Reads and writes dictionary-value translations through two stored procedures on a connection the
 * caller has already opened; neither method opens or closes it. Reading runs the list procedure
 * for one value id and maps each row to a translation, leaving constructor defaults where a column
 * is null. Saving sends one translation together with the current user and returns the id that the
 * procedure writes back. Saving runs inside the caller's transaction, so several saves commit or
 * roll back together.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using elmeTia.Translation.Entity;
using elmeTia.Utilities;

namespace elmeTia.Translation.Business
{
    /// <summary>
    /// Klasa operacyjna dla tłumaczeń wartości słowników.
    /// </summary>
    public static class ClM_DictionaryValueTranslation
    {
        /// <summary>
        /// Zwraca tłumaczenia wartości: jeden wiersz na każdy język (wartości słowników typu
        /// Language), z nazwą pustą, gdy wartość nie ma jeszcze tłumaczenia na ten język.
        /// </summary>
        /// <param name="vrpConnection">Otwarte połączenie z bazą danych MS SQL.</param>
        /// <param name="vrpValueId">ID wartości.</param>
        public static List<ClE_Translation> GetValueTranslationList(SqlConnection vrpConnection, Int32 vrpValueId)
        {
            List<ClE_Translation> rclTranslationList = new List<ClE_Translation>();
            // A new object is created for each row, so every list entry is a distinct instance.
            ClE_Translation rclTranslation = null;

            SqlCommand rclSqlCommand = new SqlCommand("sp_dic_ValueTranslationList");
            rclSqlCommand.CommandType = CommandType.StoredProcedure;

            SqlParameter rclValueIdParameter = new SqlParameter("@xv_id", SqlDbType.Int);
            rclValueIdParameter.Direction = ParameterDirection.Input;
            rclSqlCommand.Parameters.Add(rclValueIdParameter);

            // No transaction is set here, so SqlClient throws if the connection has a pending
            // local transaction when this runs.
            rclSqlCommand.Connection = vrpConnection;
            rclValueIdParameter.Value = vrpValueId;

            using(SqlDataReader rclSqlDataReader = rclSqlCommand.ExecuteReader())
            {
                while(rclSqlDataReader.Read())
                {
                    // The constructor starts with empty strings and zero ids, so a null column
                    // gives "" or 0 rather than null. For example, a language without a
                    // translation row gives Id 0 and Name "", which SaveValueTranslation later
                    // inserts.
                    rclTranslation = new ClE_Translation();

                    if(rclSqlDataReader["xt_id"] != DBNull.Value) rclTranslation.Id = Convert.ToInt32(rclSqlDataReader["xt_id"]);
                    if(rclSqlDataReader["xt_objectid"] != DBNull.Value) rclTranslation.ObjectId = Convert.ToInt32(rclSqlDataReader["xt_objectid"]);
                    if(rclSqlDataReader["xt_symbol"] != DBNull.Value) rclTranslation.Symbol = Convert.ToString(rclSqlDataReader["xt_symbol"]);
                    if(rclSqlDataReader["xt_langid"] != DBNull.Value) rclTranslation.LanguageId = Convert.ToInt32(rclSqlDataReader["xt_langid"]);
                    if(rclSqlDataReader["xt_lang"] != DBNull.Value) rclTranslation.Language = Convert.ToString(rclSqlDataReader["xt_lang"]);
                    if(rclSqlDataReader["xt_name"] != DBNull.Value) rclTranslation.Name = Convert.ToString(rclSqlDataReader["xt_name"]);

                    rclTranslationList.Add(rclTranslation);
                }
                rclSqlDataReader.Close();
            }

            return rclTranslationList;
        }

        /// <summary>
        /// Zapisuje tłumaczenie wartości w transakcji wywołującego. Tłumaczenie z ID większym od 0
        /// jest zmieniane, pozostałe są dodawane.
        /// </summary>
        /// <param name="vrpConnection">Otwarte połączenie z bazą danych MS SQL.</param>
        /// <param name="vrpTransaction">Otwarta transakcja tego połączenia.</param>
        /// <param name="vrpTranslation">Tłumaczenie do zapisu.</param>
        /// <returns>Zwraca ID zapisanego tłumaczenia.</returns>
        public static Int32 SaveValueTranslation(SqlConnection vrpConnection, SqlTransaction vrpTransaction, ClE_Translation vrpTranslation)
        {
            SqlCommand rclSqlCommand = new SqlCommand("sp_dic_ValueTranslationSave");
            rclSqlCommand.CommandType = CommandType.StoredProcedure;

            // Input and output: it sends the current id and receives the id that the procedure
            // writes back, which is the new id after an insert.
            SqlParameter rclIdParameter = new SqlParameter("@xt_id", SqlDbType.Int);
            rclIdParameter.Direction = ParameterDirection.InputOutput;

            SqlParameter rclObjectIdParameter = new SqlParameter("@xt_objectid", SqlDbType.Int);
            rclObjectIdParameter.Direction = ParameterDirection.Input;

            SqlParameter rclLanguageIdParameter = new SqlParameter("@xt_langid", SqlDbType.Int);
            rclLanguageIdParameter.Direction = ParameterDirection.Input;

            // With a Size set, SqlClient cuts a longer input value to that length, so symbols are
            // sent as at most 30 characters and names as at most 100.
            SqlParameter rclSymbolParameter = new SqlParameter("@xt_symbol", SqlDbType.VarChar, 30);
            rclSymbolParameter.Direction = ParameterDirection.Input;

            SqlParameter rclNameParameter = new SqlParameter("@xt_name", SqlDbType.VarChar, 100);
            rclNameParameter.Direction = ParameterDirection.Input;

            SqlParameter rclEditParameter = new SqlParameter("@edit", SqlDbType.Bit);
            rclEditParameter.Direction = ParameterDirection.Input;

            SqlParameter rclUserIdParameter = new SqlParameter("@us_id", SqlDbType.Int);
            rclUserIdParameter.Direction = ParameterDirection.Input;

            SqlParameter rclUserFullNameParameter = new SqlParameter("@usname", SqlDbType.VarChar, 100);
            rclUserFullNameParameter.Direction = ParameterDirection.Input;

            rclSqlCommand.Parameters.Add(rclIdParameter);
            rclSqlCommand.Parameters.Add(rclObjectIdParameter);
            rclSqlCommand.Parameters.Add(rclLanguageIdParameter);
            rclSqlCommand.Parameters.Add(rclSymbolParameter);
            rclSqlCommand.Parameters.Add(rclNameParameter);
            rclSqlCommand.Parameters.Add(rclEditParameter);
            rclSqlCommand.Parameters.Add(rclUserIdParameter);
            rclSqlCommand.Parameters.Add(rclUserFullNameParameter);

            rclSqlCommand.Connection = vrpConnection;
            // The transaction must belong to this connection, or SqlClient throws when the command
            // executes.
            rclSqlCommand.Transaction = vrpTransaction;
            // The constructor makes Symbol and Name non-empty strings, but if either has been set
            // to null the parameter has no value, and SqlClient then sends it as not supplied
            // rather than as NULL.
            rclIdParameter.Value = vrpTranslation.Id;
            rclObjectIdParameter.Value = vrpTranslation.ObjectId;
            rclLanguageIdParameter.Value = vrpTranslation.LanguageId;
            rclSymbolParameter.Value = vrpTranslation.Symbol;
            rclNameParameter.Value = vrpTranslation.Name;
            // Example: Id 5 sends true and changes row 5; Id 0 sends false, so the row is added.
            rclEditParameter.Value = vrpTranslation.Id > 0;
            // Cl_ProgramProperties.User must be set before saving; a null user throws here, before
            // anything is sent.
            rclUserIdParameter.Value = Cl_ProgramProperties.User.Id;
            rclUserFullNameParameter.Value = Cl_ProgramProperties.User.FullName;

            rclSqlCommand.ExecuteNonQuery();

            // The translation object's Id is not updated here. The caller has to store the
            // returned id, or saving the same object again would add it a second time.
            return Convert.ToInt32(rclIdParameter.Value);
        }
    }
}
