/*
 * Loads, saves and deletes the links between an object and dictionaries, where an object is
 * identified by an id and an E_ObjectType. Each method runs one stored procedure on the connection
 * the caller passes in, and none of them opens or closes it, so it must already be open.
 * GetObjectDictionaryList turns each result row into a ClE_ObjectDictionary. SaveObjectDictionary
 * sends one entity back and returns its id, so a new link's id is known only after that call. The
 * two delete overloads differ only in whether the command joins a caller's transaction, and every
 * write passes Cl_ProgramProperties.User.Id as @us_id.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using elmeTia.Translation;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using elmeTia.Dictionary.Dictionary.Entity;
using elmeTia.Utilities;
using elmeTia.Dictionary.Dictionary.Utilities;

namespace elmeTia.Dictionary.Dictionary.Business
{
    public class ClM_ObjectDictionary
    {
        /// <summary>
        /// Returns one entity per row the procedure yields for the given object id and type, or an
        /// empty list when it yields none. A column holding NULL is skipped, so the matching
        /// property keeps whatever value the new entity starts with. No transaction is set on the
        /// command, so SqlClient refuses to run it on a connection that has a pending local
        /// transaction.
        /// </summary>
        public static List<ClE_ObjectDictionary> GetObjectDictionaryList(SqlConnection vrpConnection, int vrpObjectId, E_ObjectType vrpObjectType)
        {
            List<ClE_ObjectDictionary> lrlObjectDictionaryList = new List<ClE_ObjectDictionary>();
            SqlCommand lslCommand = new SqlCommand("sp_obj_ObjectDictionaryList");
            lslCommand.CommandType = CommandType.StoredProcedure;
            SqlParameter lslParameterObjectId = new SqlParameter("@od_obid", SqlDbType.Int);
            lslParameterObjectId.Direction = ParameterDirection.Input;
            SqlParameter lslParameterObjectType = new SqlParameter("@od_obtype", SqlDbType.TinyInt);
            lslParameterObjectType.Direction = ParameterDirection.Input;
            lslCommand.Parameters.Add(lslParameterObjectId);
            lslCommand.Parameters.Add(lslParameterObjectType);
            lslCommand.Connection = vrpConnection;
            lslParameterObjectId.Value = vrpObjectId;
            // The enum is narrowed to a byte to match the TinyInt parameter; an underlying value
            // above 255 throws OverflowException here, before the procedure runs.
            lslParameterObjectType.Value = Convert.ToByte(vrpObjectType);
            using (SqlDataReader lslDataReader = lslCommand.ExecuteReader())
            {
                while (lslDataReader.Read())
                {
                    ClE_ObjectDictionary lslObjectDictionary = new ClE_ObjectDictionary();
                    if (lslDataReader["od_id"] != DBNull.Value)
                    {
                        lslObjectDictionary.Id = Convert.ToInt32(lslDataReader["od_id"]);
                    }
                    if (lslDataReader["od_xd_id"] != DBNull.Value)
                    {
                        lslObjectDictionary.DictionaryId = Convert.ToInt32(lslDataReader["od_xd_id"]);
                    }
                    if (lslDataReader["od_obid"] != DBNull.Value)
                    {
                        lslObjectDictionary.ObjectId = Convert.ToInt32(lslDataReader["od_obid"]);
                    }
                    if (lslDataReader["od_obtype"] != DBNull.Value)
                    {
                        // The stored byte is cast to E_ObjectType without checking that the enum
                        // defines it, so an unknown code still yields an enum value.
                        lslObjectDictionary.ObjectType = (E_ObjectType)Convert.ToByte(lslDataReader["od_obtype"]);
                    }
                    if (lslDataReader["od_number"] != DBNull.Value)
                    {
                        // Convert.ToByte throws OverflowException for a stored number outside 0 to
                        // 255, which aborts the whole read.
                        lslObjectDictionary.Number = Convert.ToByte(lslDataReader["od_number"]);
                    }
                    if (lslDataReader["od_required"] != DBNull.Value)
                    {
                        lslObjectDictionary.Required = Convert.ToBoolean(lslDataReader["od_required"]);
                    }
                    lrlObjectDictionaryList.Add(lslObjectDictionary);
                }
                lslDataReader.Close();
            }
            return lrlObjectDictionaryList;
        }

        public static int SaveObjectDictionary(SqlConnection vrpConnection, ClE_ObjectDictionary vrpObjectDictionary)
        {
            SqlCommand lslCommand = new SqlCommand("sp_obj_ObjectDictionarySave");
            lslCommand.CommandType = CommandType.StoredProcedure;
            SqlParameter lslParameterId = new SqlParameter("@od_id", SqlDbType.Int);
            lslParameterId.Direction = ParameterDirection.InputOutput;
            SqlParameter lslParameterDictionaryId = new SqlParameter("@od_xd_id", SqlDbType.Int);
            lslParameterDictionaryId.Direction = ParameterDirection.Input;
            SqlParameter lslParameterObjectId = new SqlParameter("@od_obid", SqlDbType.Int);
            lslParameterObjectId.Direction = ParameterDirection.Input;
            SqlParameter lslParameterObjectType = new SqlParameter("@od_obtype", SqlDbType.TinyInt);
            lslParameterObjectType.Direction = ParameterDirection.Input;
            SqlParameter lslParameterNumber = new SqlParameter("@od_number", SqlDbType.TinyInt);
            lslParameterNumber.Direction = ParameterDirection.Input;
            SqlParameter lslParameterRequired = new SqlParameter("@od_required", SqlDbType.Int);
            lslParameterRequired.Direction = ParameterDirection.Input;
            SqlParameter lslParameterEdit = new SqlParameter("@edit", SqlDbType.Bit);
            lslParameterEdit.Direction = ParameterDirection.Input;
            SqlParameter lslParameterUser = new SqlParameter("@us_id", SqlDbType.Int);
            lslParameterUser.Direction = ParameterDirection.Input;
            // The parameters are added in a different order from their declaration. With
            // CommandType.StoredProcedure, SqlClient passes them by name, so only the names must
            // match the procedure.
            lslCommand.Parameters.Add(lslParameterId);
            lslCommand.Parameters.Add(lslParameterObjectId);
            lslCommand.Parameters.Add(lslParameterObjectType);
            lslCommand.Parameters.Add(lslParameterDictionaryId);
            lslCommand.Parameters.Add(lslParameterNumber);
            lslCommand.Parameters.Add(lslParameterRequired);
            lslCommand.Parameters.Add(lslParameterEdit);
            lslCommand.Parameters.Add(lslParameterUser);
            lslCommand.Connection = vrpConnection;
            lslParameterId.Value = vrpObjectDictionary.Id;
            lslParameterObjectId.Value = vrpObjectDictionary.ObjectId;
            lslParameterObjectType.Value = vrpObjectDictionary.ObjectType;
            lslParameterDictionaryId.Value = vrpObjectDictionary.DictionaryId;
            lslParameterNumber.Value = vrpObjectDictionary.Number;
            lslParameterRequired.Value = vrpObjectDictionary.Required;
            lslParameterEdit.Value = vrpObjectDictionary.Id > 0;
            lslParameterUser.Value = Cl_ProgramProperties.User.Id;
            lslCommand.ExecuteNonQuery();
            // If the procedure leaves @od_id NULL, Convert.ToInt32 of DBNull throws
            // InvalidCastException instead of returning a number.
            return Convert.ToInt32(lslParameterId.Value);
        }

        /// <summary>
        /// Runs the delete outside any transaction, so it takes effect on its own as soon as the
        /// procedure finishes; the overload below groups it with other changes.
        /// </summary>
        public static void DeleteObjectDictionary(SqlConnection vrpConnection, int vrpId)
        {
            SqlCommand lslCommand = new SqlCommand("sp_obj_ObjectDictionaryDelete");
            lslCommand.CommandType = CommandType.StoredProcedure;
            SqlParameter lslParameterId = new SqlParameter("@od_id", SqlDbType.Int);
            lslParameterId.Direction = ParameterDirection.Input;
            SqlParameter lslParameterUser = new SqlParameter("@us_id", SqlDbType.Int);
            lslParameterUser.Direction = ParameterDirection.Input;
            lslCommand.Parameters.Add(lslParameterId);
            lslCommand.Parameters.Add(lslParameterUser);
            lslCommand.Connection = vrpConnection;
            lslParameterId.Value = vrpId;
            lslParameterUser.Value = Cl_ProgramProperties.User.Id;
            lslCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Same call as the overload above, but enlisted in the caller's transaction, which must
        /// belong to vrpConnection. The delete is then committed or rolled back together with that
        /// transaction.
        /// </summary>
        public static void DeleteObjectDictionary(SqlConnection vrpConnection, SqlTransaction vrpTransaction, int vrpId)
        {
            SqlCommand lslCommand = new SqlCommand("sp_obj_ObjectDictionaryDelete");
            lslCommand.CommandType = CommandType.StoredProcedure;
            SqlParameter lslParameterId = new SqlParameter("@od_id", SqlDbType.Int);
            lslParameterId.Direction = ParameterDirection.Input;
            SqlParameter lslParameterUser = new SqlParameter("@us_id", SqlDbType.Int);
            lslParameterUser.Direction = ParameterDirection.Input;
            lslCommand.Parameters.Add(lslParameterId);
            lslCommand.Parameters.Add(lslParameterUser);
            lslCommand.Connection = vrpConnection;
            lslCommand.Transaction = vrpTransaction;
            lslParameterId.Value = vrpId;
            lslParameterUser.Value = Cl_ProgramProperties.User.Id;
            lslCommand.ExecuteNonQuery();
        }

        public static bool CheckObjectDictionaryExists(SqlConnection vrpConnection, int vrpDictionaryId)
        {
            SqlCommand lslCommand = new SqlCommand("sp_obj_ObjectDictionaryCheck");
            lslCommand.CommandType = CommandType.StoredProcedure;
            SqlParameter lslParameterDictionaryId = new SqlParameter("@xd_id", SqlDbType.Int);
            lslParameterDictionaryId.Direction = ParameterDirection.Input;
            SqlParameter lslParameterExists = new SqlParameter("@exists", SqlDbType.Bit);
            lslParameterExists.Direction = ParameterDirection.Output;
            lslCommand.Parameters.Add(lslParameterDictionaryId);
            lslCommand.Parameters.Add(lslParameterExists);
            lslCommand.Connection = vrpConnection;
            lslParameterDictionaryId.Value = vrpDictionaryId;
            lslCommand.ExecuteNonQuery();
            // An @exists that the procedure leaves unset comes back as DBNull, which
            // Convert.ToBoolean rejects with InvalidCastException rather than reading it as false.
            return Convert.ToBoolean(lslParameterExists.Value);
        }
    }
}
