/*
 * Reads and writes two kinds of relation: links between a master and a child dictionary, which
 * carry an order number, and links between a master and a child dictionary value. Both kinds
 * travel in ClE_Relation, whose MasterId and ChildId hold dictionary ids in one case and value ids
 * in the other. Each public Save method takes a list of relations to delete and a list to save. It
 * applies both through per-row helpers inside one transaction, deletes first, so a failure
 * anywhere rolls back the whole batch. The connection must be open, and every write passes
 * Cl_ProgramProperties.User.Id as @us_id.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DevExpress.XtraEditors;
using elmeTia.Dictionary.Dictionary.Entity;
using elmeTia.Utilities;

namespace elmeTia.Dictionary.Dictionary.Business
{
    public static class ClM_Relation
    {
        /// <summary>
        /// Returns one relation per row the procedure yields for the dictionary id, or an empty
        /// list when it yields none. NULL columns are skipped, so each such property keeps its
        /// starting value. xr_number is read as a byte, so a stored number above 255 throws
        /// OverflowException.
        /// </summary>
        public static List<ClE_Relation> GetDictionaryRelationList(SqlConnection vrpConnection, int vrpDictionaryId)
        {
            List<ClE_Relation> lrlRelationList = new List<ClE_Relation>();
            // Declared outside the loop but assigned a new object for each row, so every list
            // entry is a distinct instance.
            ClE_Relation lslRelation = null;
            SqlCommand lslCommand = new SqlCommand("sp_dic_RelationList");
            lslCommand.CommandType = System.Data.CommandType.StoredProcedure;
            SqlParameter lslParameterDictionaryId = new SqlParameter("@xd_id", System.Data.SqlDbType.Int);
            lslParameterDictionaryId.Direction = System.Data.ParameterDirection.Input;
            lslCommand.Parameters.Add(lslParameterDictionaryId);
            lslCommand.Connection = vrpConnection;
            lslParameterDictionaryId.Value = vrpDictionaryId;
            using (SqlDataReader lslDataReader = lslCommand.ExecuteReader())
            {
                while (lslDataReader.Read())
                {
                    lslRelation = new ClE_Relation();
                    if (lslDataReader["xr_id"] != DBNull.Value)
                    {
                        lslRelation.Id = Convert.ToInt32(lslDataReader["xr_id"]);
                    }
                    if (lslDataReader["xr_xd_idmaster"] != DBNull.Value)
                    {
                        lslRelation.MasterId = Convert.ToInt32(lslDataReader["xr_xd_idmaster"]);
                    }
                    if (lslDataReader["xr_xd_idchild"] != DBNull.Value)
                    {
                        lslRelation.ChildId = Convert.ToInt32(lslDataReader["xr_xd_idchild"]);
                    }
                    if (lslDataReader["xr_number"] != DBNull.Value)
                    {
                        lslRelation.Number = Convert.ToByte(lslDataReader["xr_number"]);
                    }
                    lrlRelationList.Add(lslRelation);
                }
                lslDataReader.Close();
            }
            return lrlRelationList;
        }

        /// <summary>
        /// Begins one transaction here, which needs an open connection with no transaction pending,
        /// since SqlConnection supports only one local transaction at a time. Only the Id of each
        /// entry in the delete list is used. Two empty lists just begin and commit an empty
        /// transaction. A null list makes foreach throw inside the try, which rolls back and
        /// rethrows.
        /// </summary>
        public static void SaveDictionaryRelations(SqlConnection vrpConnection, List<ClE_Relation> vrpRelationToAdd, List<ClE_Relation> vrpRelationToDelete)
        {
            using (SqlTransaction lslTransaction = vrpConnection.BeginTransaction())
            {
                try
                {
                    // Deletes run before saves, so within the transaction each save sees the rows
                    // the deletes have already removed; swapping the loops would change that order
                    // of effects.
                    foreach (ClE_Relation lslRelation in vrpRelationToDelete)
                    {
                        DeleteDictionaryRelation(vrpConnection, lslTransaction, lslRelation.Id);
                    }
                    foreach (ClE_Relation lslRelation in vrpRelationToAdd)
                    {
                        SaveDictionaryRelation(vrpConnection, lslTransaction, lslRelation);
                    }
                    lslTransaction.Commit();
                }
                catch (Exception ex)
                {
                    // Any exception from a procedure or from iterating a list lands here. The
                    // transaction is rolled back and the exception rethrown, so no part of the
                    // batch stays and the caller still sees the failure.
                    lslTransaction.Rollback();
                    throw ex;
                }
            }
        }

        private static void SaveDictionaryRelation(SqlConnection vrpConnection, SqlTransaction vrpTransaction, ClE_Relation vrpRelation)
        {
            SqlCommand lslCommand = new SqlCommand("sp_dic_RelationSave");
            lslCommand.CommandType = System.Data.CommandType.StoredProcedure;
            SqlParameter lslParameterDictionaryRelationId = new SqlParameter("@xr_id", System.Data.SqlDbType.Int);
            lslParameterDictionaryRelationId.Direction = System.Data.ParameterDirection.InputOutput;
            SqlParameter lslParameterDictionaryMasterId = new SqlParameter("@xr_xd_idmaster", System.Data.SqlDbType.Int);
            lslParameterDictionaryMasterId.Direction = System.Data.ParameterDirection.Input;
            SqlParameter lslParameterDictionaryChildId = new SqlParameter("@xr_xd_idchild", System.Data.SqlDbType.Int);
            lslParameterDictionaryChildId.Direction = System.Data.ParameterDirection.Input;
            // Number is read as a byte elsewhere in this class but goes out through an Int
            // parameter here.
            SqlParameter lslParameterNumber = new SqlParameter("@xr_number", System.Data.SqlDbType.Int);
            lslParameterNumber.Direction = System.Data.ParameterDirection.Input;
            SqlParameter lslParameterEdit = new SqlParameter("@edit", System.Data.SqlDbType.Int);
            lslParameterEdit.Direction = System.Data.ParameterDirection.Input;
            SqlParameter lslParameterUser = new SqlParameter("@us_id", System.Data.SqlDbType.Int);
            lslParameterUser.Direction = System.Data.ParameterDirection.Input;
            lslCommand.Parameters.Add(lslParameterDictionaryRelationId);
            lslCommand.Parameters.Add(lslParameterDictionaryMasterId);
            lslCommand.Parameters.Add(lslParameterDictionaryChildId);
            lslCommand.Parameters.Add(lslParameterNumber);
            lslCommand.Parameters.Add(lslParameterEdit);
            lslCommand.Parameters.Add(lslParameterUser);
            lslCommand.Connection = vrpConnection;
            lslCommand.Transaction = vrpTransaction;
            lslParameterDictionaryRelationId.Value = vrpRelation.Id;
            lslParameterDictionaryMasterId.Value = vrpRelation.MasterId;
            lslParameterDictionaryChildId.Value = vrpRelation.ChildId;
            lslParameterNumber.Value = vrpRelation.Number;
            lslParameterEdit.Value = vrpRelation.Id > 0;
            lslParameterUser.Value = Cl_ProgramProperties.User.Id;
            lslCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Removes one dictionary relation by id inside the batch transaction. It is private, so
        /// dictionary relation deletes happen only through SaveDictionaryRelations.
        /// </summary>
        private static void DeleteDictionaryRelation(SqlConnection vrpConnection, SqlTransaction vrpTransaction, int vrpId)
        {
            SqlCommand lslCommand = new SqlCommand("sp_dic_RelationDelete");
            lslCommand.CommandType = System.Data.CommandType.StoredProcedure;
            SqlParameter lslParameterId = new SqlParameter("@xr_id", System.Data.SqlDbType.Int);
            lslParameterId.Direction = System.Data.ParameterDirection.Input;
            SqlParameter lslParameterUser = new SqlParameter("@us_id", System.Data.SqlDbType.Int);
            lslParameterUser.Direction = System.Data.ParameterDirection.Input;
            lslCommand.Parameters.Add(lslParameterId);
            lslCommand.Parameters.Add(lslParameterUser);
            lslCommand.Connection = vrpConnection;
            lslCommand.Transaction = vrpTransaction;
            lslParameterId.Value = vrpId;
            lslParameterUser.Value = Cl_ProgramProperties.User.Id;
            lslCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns a relation built from the first row the procedure yields for the value id. With
        /// no row, it returns the instance created at the start with its default values, so the
        /// result is never null. Rows after the first are not read, and Number is not filled, since
        /// no number column is read.
        /// </summary>
        public static ClE_Relation GetValueRelation(SqlConnection vrpConnection, int vrpValueId)
        {
            ClE_Relation lslRelation = new ClE_Relation();
            SqlCommand lslCommand = new SqlCommand("sp_dic_ValueRelationList");
            lslCommand.CommandType = System.Data.CommandType.StoredProcedure;
            SqlParameter lslParameterValueId = new SqlParameter("@xv_id", System.Data.SqlDbType.Int);
            lslParameterValueId.Direction = System.Data.ParameterDirection.Input;
            lslCommand.Parameters.Add(lslParameterValueId);
            lslCommand.Connection = vrpConnection;
            lslParameterValueId.Value = vrpValueId;
            using (SqlDataReader lslDataReader = lslCommand.ExecuteReader())
            {
                if (lslDataReader.Read())
                {
                    // Replaces the initial instance so the row's values start from a fresh object;
                    // with no row, this line is skipped and the initial instance is returned.
                    lslRelation = new ClE_Relation();
                    if (lslDataReader["xvr_id"] != DBNull.Value)
                    {
                        lslRelation.Id = Convert.ToInt32(lslDataReader["xvr_id"]);
                    }
                    if (lslDataReader["xvr_xv_idmaster"] != DBNull.Value)
                    {
                        lslRelation.MasterId = Convert.ToInt32(lslDataReader["xvr_xv_idmaster"]);
                    }
                    if (lslDataReader["xvr_xv_idchild"] != DBNull.Value)
                    {
                        lslRelation.ChildId = Convert.ToInt32(lslDataReader["xvr_xv_idchild"]);
                    }
                }
                lslDataReader.Close();
            }
            return lslRelation;
        }

        /// <summary>
        /// Same batch pattern as SaveDictionaryRelations, applied to value relations. Deletes by Id
        /// run first, then saves, all in one transaction begun here; on any failure it is rolled
        /// back and the exception rethrown. It requires an open connection without a pending
        /// transaction and two non-null lists.
        /// </summary>
        public static void SaveValueRelations(SqlConnection vrpConnection, List<ClE_Relation> vrpRelationToSave, List<ClE_Relation> vrpRelationToDelete)
        {
            using (SqlTransaction lslTransaction = vrpConnection.BeginTransaction())
            {
                try
                {
                    foreach (ClE_Relation lslRelation in vrpRelationToDelete)
                    {
                        DeleteValueRelation(vrpConnection, lslTransaction, lslRelation.Id);
                    }
                    foreach (ClE_Relation lslRelation in vrpRelationToSave)
                    {
                        SaveValueRelation(vrpConnection, lslTransaction, lslRelation);
                    }
                    lslTransaction.Commit();
                }
                catch (Exception ex)
                {
                    lslTransaction.Rollback();
                    throw ex;
                }
            }
        }

        private static void SaveValueRelation(SqlConnection vrpConnection, SqlTransaction vrpTransaction, ClE_Relation vrpRelation)
        {
            SqlCommand lslCommand = new SqlCommand("sp_dic_ValueRelationSave");
            lslCommand.CommandType = System.Data.CommandType.StoredProcedure;
            SqlParameter lslParameterId = new SqlParameter("@xvr_id", System.Data.SqlDbType.Int);
            lslParameterId.Direction = System.Data.ParameterDirection.InputOutput;
            SqlParameter lslParameterMasterId = new SqlParameter("@xvr_xv_idmaster", System.Data.SqlDbType.Int);
            lslParameterMasterId.Direction = System.Data.ParameterDirection.Input;
            SqlParameter lslParameterChildId = new SqlParameter("@xvr_xv_idchild", System.Data.SqlDbType.Int);
            lslParameterChildId.Direction = System.Data.ParameterDirection.Input;
            SqlParameter lslParameterEdit = new SqlParameter("@edit", System.Data.SqlDbType.Int);
            lslParameterEdit.Direction = System.Data.ParameterDirection.Input;
            SqlParameter lslParameterUser = new SqlParameter("@us_id", System.Data.SqlDbType.Int);
            lslParameterUser.Direction = System.Data.ParameterDirection.Input;
            lslCommand.Parameters.Add(lslParameterId);
            lslCommand.Parameters.Add(lslParameterMasterId);
            lslCommand.Parameters.Add(lslParameterChildId);
            lslCommand.Parameters.Add(lslParameterEdit);
            lslCommand.Parameters.Add(lslParameterUser);
            lslCommand.Connection = vrpConnection;
            lslCommand.Transaction = vrpTransaction;
            lslParameterId.Value = vrpRelation.Id;
            lslParameterMasterId.Value = vrpRelation.MasterId;
            lslParameterChildId.Value = vrpRelation.ChildId;
            lslParameterEdit.Value = vrpRelation.Id > 0;
            lslParameterUser.Value = Cl_ProgramProperties.User.Id;
            lslCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Deletes one value relation in the given transaction; SaveValueRelations calls it for
        /// each entry of its delete list. Because it is public, other code can also include a value
        /// relation delete in its own transaction on the same connection.
        /// </summary>
        public static void DeleteValueRelation(SqlConnection vrpConnection, SqlTransaction vrpTransaction, int vrpId)
        {
            SqlCommand lslCommand = new SqlCommand("sp_dic_ValueRelationDelete");
            lslCommand.CommandType = System.Data.CommandType.StoredProcedure;
            SqlParameter lslParameterId = new SqlParameter("@xvr_id", System.Data.SqlDbType.Int);
            lslParameterId.Direction = System.Data.ParameterDirection.Input;
            SqlParameter lslParameterUser = new SqlParameter("@us_id", System.Data.SqlDbType.Int);
            lslParameterUser.Direction = System.Data.ParameterDirection.Input;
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
