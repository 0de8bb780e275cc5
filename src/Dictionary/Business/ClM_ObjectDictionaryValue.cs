/*
 * Reads, saves and deletes the values stored for an object, where an object is identified by an id
 * and an E_ObjectType. Each value row carries a free text value plus up to two dictionary/value id
 * pairs. Reading runs one stored procedure and maps its rows to ClE_ObjectDictionaryValue objects;
 * the overload without a DictionaryType forwards DictionaryType.None. Saving sends one entity,
 * turns unset ids into SQL NULL and returns the id the procedure leaves in @odv_id. Every write
 * passes Cl_ProgramProperties.User.Id as @us_id, and the connection must be open, since nothing
 * here opens or closes it.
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
    public class ClM_ObjectDictionaryValue
    {
        /// <summary>
        /// Returns one entity per row the procedure yields for the object id, object type and
        /// dictionary type, or an empty list when it yields none. NULL columns are skipped, so the
        /// entity keeps its starting value for each such property. For example, a row whose second
        /// pair is NULL leaves DictionaryId2 and ValueId2 as the new entity starts them.
        /// </summary>
        public static List<ClE_ObjectDictionaryValue> GetObjectDictionaryValueList(SqlConnection vrpConnection, int vrpObjectId, E_ObjectType vrpObjectType, DictionaryType vrpDictionaryType)
        {
            List<ClE_ObjectDictionaryValue> lrlObjectDictionaryValueList = new List<ClE_ObjectDictionaryValue>();
            SqlCommand lslCommand = new SqlCommand("sp_obj_ObjectDictionaryValueList");
            lslCommand.CommandType = CommandType.StoredProcedure;
            SqlParameter lslParameterObjectId = new SqlParameter("@odv_obid", SqlDbType.Int);
            lslParameterObjectId.Direction = ParameterDirection.Input;
            SqlParameter lslParameterObjectType = new SqlParameter("@odv_obtype", SqlDbType.TinyInt);
            lslParameterObjectType.Direction = ParameterDirection.Input;
            SqlParameter lslParameterDictionaryType = new SqlParameter("@xd_type", SqlDbType.Int);
            lslParameterDictionaryType.Direction = ParameterDirection.Input;
            lslCommand.Parameters.Add(lslParameterObjectId);
            lslCommand.Parameters.Add(lslParameterObjectType);
            lslCommand.Parameters.Add(lslParameterDictionaryType);
            lslCommand.Connection = vrpConnection;
            lslParameterObjectId.Value = vrpObjectId;
            // This plain cast does not check range, unlike the Convert.ToByte used in the object
            // dictionary list. In the default unchecked context, an underlying value of 300 would
            // be sent as 44.
            lslParameterObjectType.Value = (byte)vrpObjectType;
            lslParameterDictionaryType.Value = vrpDictionaryType;
            using (SqlDataReader lslDataReader = lslCommand.ExecuteReader())
            {
                while (lslDataReader.Read())
                {
                    ClE_ObjectDictionaryValue lslObjectDictionaryValue = new ClE_ObjectDictionaryValue();
                    if (lslDataReader["odv_id"] != DBNull.Value)
                    {
                        lslObjectDictionaryValue.Id = Convert.ToInt32(lslDataReader["odv_id"]);
                    }
                    if (lslDataReader["odv_xd_id1"] != DBNull.Value)
                    {
                        lslObjectDictionaryValue.DictionaryId1 = Convert.ToInt32(lslDataReader["odv_xd_id1"]);
                    }
                    if (lslDataReader["odv_xv_id1"] != DBNull.Value)
                    {
                        lslObjectDictionaryValue.ValueId1 = Convert.ToInt32(lslDataReader["odv_xv_id1"]);
                    }
                    if (lslDataReader["odv_xd_id2"] != DBNull.Value)
                    {
                        lslObjectDictionaryValue.DictionaryId2 = Convert.ToInt32(lslDataReader["odv_xd_id2"]);
                    }
                    if (lslDataReader["odv_xv_id2"] != DBNull.Value)
                    {
                        lslObjectDictionaryValue.ValueId2 = Convert.ToInt32(lslDataReader["odv_xv_id2"]);
                    }
                    if (lslDataReader["odv_obid"] != DBNull.Value)
                    {
                        lslObjectDictionaryValue.ObjectId = Convert.ToInt32(lslDataReader["odv_obid"]);
                    }
                    if (lslDataReader["odv_obtype"] != DBNull.Value)
                    {
                        lslObjectDictionaryValue.ObjectType = (E_ObjectType)Convert.ToByte(lslDataReader["odv_obtype"]);
                    }
                    if (lslDataReader["odv_value"] != DBNull.Value)
                    {
                        // The text is taken as is through ToString, with no trimming; a NULL
                        // column leaves Value at its starting value.
                        lslObjectDictionaryValue.Value = lslDataReader["odv_value"].ToString();
                    }
                    lrlObjectDictionaryValueList.Add(lslObjectDictionaryValue);
                }
                lslDataReader.Close();
            }
            return lrlObjectDictionaryValueList;
        }

        public static List<ClE_ObjectDictionaryValue> GetObjectDictionaryValueList(SqlConnection vrpConnection, int vrpObjectId, E_ObjectType vrpObjectType)
        {
            return GetObjectDictionaryValueList(vrpConnection, vrpObjectId, vrpObjectType, DictionaryType.None);
        }

        public static int SaveObjectDictionaryValue(SqlConnection vrpConnection, ClE_ObjectDictionaryValue vrpObjectDictionaryValue)
        {
            SqlCommand lslCommand = new SqlCommand("sp_obj_ObjectDictionaryValueSave");
            lslCommand.CommandType = CommandType.StoredProcedure;
            SqlParameter lslParameterId = new SqlParameter("@odv_id", SqlDbType.Int);
            lslParameterId.Direction = ParameterDirection.InputOutput;
            SqlParameter lslParameterDictionaryId1 = new SqlParameter("@odv_xd_id1", SqlDbType.Int);
            lslParameterDictionaryId1.Direction = ParameterDirection.Input;
            SqlParameter lslParameterValueId1 = new SqlParameter("@odv_xv_id1", SqlDbType.Int);
            lslParameterValueId1.Direction = ParameterDirection.Input;
            SqlParameter lslParameterDictionaryId2 = new SqlParameter("@odv_xd_id2", SqlDbType.Int);
            lslParameterDictionaryId2.Direction = ParameterDirection.Input;
            SqlParameter lslParameterValueId2 = new SqlParameter("@odv_xv_id2", SqlDbType.Int);
            lslParameterValueId2.Direction = ParameterDirection.Input;
            SqlParameter lslParameterObjectId = new SqlParameter("@odv_obid", SqlDbType.Int);
            lslParameterObjectId.Direction = ParameterDirection.Input;
            SqlParameter lslParameterObjectType = new SqlParameter("@odv_obtype", SqlDbType.TinyInt);
            lslParameterObjectType.Direction = ParameterDirection.Input;
            SqlParameter lslParameterValue = new SqlParameter("@odv_value", SqlDbType.VarChar);
            lslParameterValue.Direction = ParameterDirection.Input;
            SqlParameter lslParameterEdit = new SqlParameter("@edit", SqlDbType.Bit);
            lslParameterEdit.Direction = ParameterDirection.Input;
            SqlParameter lslParameterUser = new SqlParameter("@us_id", SqlDbType.Int);
            lslParameterUser.Direction = ParameterDirection.Input;
            lslCommand.Parameters.Add(lslParameterId);
            lslCommand.Parameters.Add(lslParameterDictionaryId1);
            lslCommand.Parameters.Add(lslParameterValueId1);
            lslCommand.Parameters.Add(lslParameterDictionaryId2);
            lslCommand.Parameters.Add(lslParameterValueId2);
            lslCommand.Parameters.Add(lslParameterObjectId);
            lslCommand.Parameters.Add(lslParameterObjectType);
            lslCommand.Parameters.Add(lslParameterValue);
            lslCommand.Parameters.Add(lslParameterEdit);
            lslCommand.Parameters.Add(lslParameterUser);
            lslCommand.Connection = vrpConnection;
            lslParameterId.Value = vrpObjectDictionaryValue.Id;
            lslParameterObjectId.Value = vrpObjectDictionaryValue.ObjectId;
            lslParameterObjectType.Value = vrpObjectDictionaryValue.ObjectType;
            // Zero or a negative id marks an empty slot. For example, an entity with DictionaryId1
            // 5, ValueId1 12 and both second ids 0 is sent as 5, 12, NULL, NULL. The four checks
            // are independent, so one pair can be sent half NULL.
            if (vrpObjectDictionaryValue.DictionaryId1 > 0)
                lslParameterDictionaryId1.Value = vrpObjectDictionaryValue.DictionaryId1;
            else
                lslParameterDictionaryId1.Value = DBNull.Value;
            if (vrpObjectDictionaryValue.ValueId1 > 0)
                lslParameterValueId1.Value = vrpObjectDictionaryValue.ValueId1;
            else
                lslParameterValueId1.Value = DBNull.Value;
            if (vrpObjectDictionaryValue.DictionaryId2 > 0)
                lslParameterDictionaryId2.Value = vrpObjectDictionaryValue.DictionaryId2;
            else
                lslParameterDictionaryId2.Value = DBNull.Value;
            if (vrpObjectDictionaryValue.ValueId2 > 0)
                lslParameterValueId2.Value = vrpObjectDictionaryValue.ValueId2;
            else
                lslParameterValueId2.Value = DBNull.Value;
            // The VarChar parameter has no fixed size, so SqlClient sizes it from the string it is
            // given.
            lslParameterValue.Value = vrpObjectDictionaryValue.Value;
            lslParameterEdit.Value = vrpObjectDictionaryValue.Id > 0;
            lslParameterUser.Value = Cl_ProgramProperties.User.Id;
            lslCommand.ExecuteNonQuery();
            // A NULL left in @odv_id makes Convert.ToInt32 throw InvalidCastException instead of
            // returning an id.
            return Convert.ToInt32(lslParameterId.Value);
        }

        /// <summary>
        /// Deletes one value row by id as a standalone command outside any transaction, so it takes
        /// effect on its own.
        /// </summary>
        public static void DeleteObjectDictionaryValue(SqlConnection vrpConnection, int vrpId)
        {
            SqlCommand lslCommand = new SqlCommand("sp_obj_ObjectDictionaryValueDelete");
            lslCommand.CommandType = CommandType.StoredProcedure;
            SqlParameter lslParameterId = new SqlParameter("@odv_id", SqlDbType.Int);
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
        /// The same delete, enlisted in the caller's transaction, which must belong to
        /// vrpConnection. It commits or rolls back together with the caller's other work.
        /// </summary>
        public static void DeleteObjectDictionaryValue(SqlConnection vrpConnection, SqlTransaction vrpTransaction, int vrpId)
        {
            SqlCommand lslCommand = new SqlCommand("sp_obj_ObjectDictionaryValueDelete");
            lslCommand.CommandType = CommandType.StoredProcedure;
            SqlParameter lslParameterId = new SqlParameter("@odv_id", SqlDbType.Int);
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
    }
}
