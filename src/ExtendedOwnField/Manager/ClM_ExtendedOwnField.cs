/*
 * Reads extended field definitions and single stored field values from SQL Server through the
 * stored procedures sp_dic_ExtendedFieldLoad and sp_dic_ExtendedFieldValueLoad. Each operation
 * comes in three overloads. One uses the shared Cl_Connection.Connection. One takes a connection
 * string and opens and disposes its own connection. One takes a SqlConnection that must already be
 * open and is left open. Every path of ExtendedFieldLoad ends in the SqlConnection overload, which
 * does all row mapping, and ExtendedFieldGet narrows that same load to one id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Linq;
using elmeTia.Dictionary.ExtendedOwnField.Entity;
using elmeTia.Dictionary.ExtendedOwnField.Utilities;
using elmeTia.Utilities;

namespace elmeTia.Dictionary.ExtendedOwnField.Manager
{
   public class ClM_ExtendedOwnField
   {
      /// <summary>
      /// Zwraca listę pól rozszerzonych swobdnych w programie -
      /// </summary>
      /// <param name="vrpOwnFieldType">Typ obiektu, dla którego</param>
      /// <returns></returns>
      public IEnumerable<ClE_ExtendedOwnField> ExtendedFieldLoad(E_ExtendedOwnFieldObjectType vrpOwnFieldObjectType,
         E_ExtendedOwnFieldType vrpOwnFieldType = E_ExtendedOwnFieldType.Any)
      {
         // Passes 0 as the field id, where ExtendedFieldGet passes a real one. The field type
         // defaults to E_ExtendedOwnFieldType.Any when the caller gives none.
         return ExtendedFieldLoad(Cl_Connection.Connection, 0, vrpOwnFieldObjectType, vrpOwnFieldType);
      }

      /// <summary>
      /// Zwraca listę pól rozszerzonych swobdnych w programie -
      /// </summary>
      /// <param name="vrpOwnFieldType">Typ obiektu, dla którego</param>
      /// <returns></returns>
      public ClE_ExtendedOwnField ExtendedFieldGet(int vrpExtendedFieldId, E_ExtendedOwnFieldObjectType vrpOwnFieldObjectType,
         E_ExtendedOwnFieldType vrpOwnFieldType = E_ExtendedOwnFieldType.Any)
      {
         // SingleOrDefault returns null when the procedure yields no row and throws
         // InvalidOperationException when it yields more than one. This call therefore relies on
         // the id matching at most one definition.
         return ExtendedFieldLoad(Cl_Connection.Connection, vrpExtendedFieldId, vrpOwnFieldObjectType, vrpOwnFieldType).SingleOrDefault();
      }

      /// <summary>
      /// Zwraca listę pól rozszerzonych swobdnych w programie -
      /// </summary>
      /// <param name="vrpConnectionString">String połączeniowy do BD</param>
      /// <param name="vrpOwnFieldType">Typ obiektu, dla którego należy zwrócić liste pól</param>
      public IEnumerable<ClE_ExtendedOwnField> ExtendedFieldLoad(string vrpConnectionString, int vrpExtendedFieldId,
         E_ExtendedOwnFieldObjectType vrpOwnFieldObjectType, E_ExtendedOwnFieldType vrpOwnFieldType = E_ExtendedOwnFieldType.Any)
      {
         // The inner overload returns a fully built List, so disposing this connection on return
         // does not cut off the results.
         using (var mflConnection = new SqlConnection(vrpConnectionString))
         {
            mflConnection.Open();

            return ExtendedFieldLoad(mflConnection, vrpExtendedFieldId, vrpOwnFieldObjectType, vrpOwnFieldType);
         }
      }

      /// <summary>
      /// Zwraca listę pól rozszerzonych swobdnych w programie -
      /// </summary>
      /// <param name="vrpConnection">Obiekt połączenia do BD</param>
      /// <param name="vrpOwnFieldType">Typ obiektu, dla którego należy zwrócić liste pól</param>
      public IEnumerable<ClE_ExtendedOwnField> ExtendedFieldLoad(SqlConnection vrpConnection, int vrpExtendedFieldId,
         E_ExtendedOwnFieldObjectType vrpOwnFieldObjectType, E_ExtendedOwnFieldType vrpOwnFieldType = E_ExtendedOwnFieldType.Any)
      {
         // Rows are copied into a list while the reader is open, so the result stays usable after
         // the reader and connection are gone. No rows give an empty list, not null.
         var mflRetVal = new List<ClE_ExtendedOwnField>();
         ClE_ExtendedOwnField mflRetField = null;

         // The connection passed in must already be open, because ExecuteReader fails on a closed
         // one.
         var mflCmd = new SqlCommand("sp_dic_ExtendedFieldLoad") { CommandType = CommandType.StoredProcedure };
         var mflPrID = new SqlParameter("@pwp_Id", SqlDbType.Int) { Direction = ParameterDirection.Input };
         var mflPrObType = new SqlParameter("@pwp_TypObiektu", SqlDbType.Int) { Direction = ParameterDirection.Input };
         var mflPrType = new SqlParameter("@pwp_Typ", SqlDbType.Int) { Direction = ParameterDirection.Input };

         mflCmd.Parameters.Add(mflPrID);
         mflCmd.Parameters.Add(mflPrObType);
         mflCmd.Parameters.Add(mflPrType);

         mflCmd.Connection = vrpConnection;

         // The enums are sent as their integer values, which must match the codes
         // sp_dic_ExtendedFieldLoad expects.
         mflPrID.Value = vrpExtendedFieldId;
         mflPrObType.Value = (int)vrpOwnFieldObjectType;
         mflPrType.Value = (int) vrpOwnFieldType;

         using (SqlDataReader mflSqlReader = mflCmd.ExecuteReader())
         {
            while (mflSqlReader.Read())
            {
               mflRetField = new ClE_ExtendedOwnField();

               // Each column is read only when it is not DBNull. A NULL column therefore leaves
               // the property at its default: 0 for the int properties, null for the strings and
               // false for IsRequred.
               if (mflSqlReader["pwp_Id"] != DBNull.Value)
               {
                  mflRetField.Id = Convert.ToInt32(mflSqlReader["pwp_Id"]);
               }

               if (mflSqlReader["pwp_Pole"] != DBNull.Value)
               {
                  mflRetField.FieldName = Convert.ToString(mflSqlReader["pwp_Pole"]);
               }

               if (mflSqlReader["pwp_Nazwa"] != DBNull.Value)
               {
                  mflRetField.Name = Convert.ToString(mflSqlReader["pwp_Nazwa"]);
               }

               if (mflSqlReader["pwp_Wymagane"] != DBNull.Value)
               {
                  mflRetField.IsRequred = Convert.ToBoolean(mflSqlReader["pwp_Wymagane"]);
               }

               if (mflSqlReader["pwp_TypObiektu"] != DBNull.Value)
               {
                  mflRetField.ObjectType = Convert.ToInt32(mflSqlReader["pwp_TypObiektu"]);
               }

               if (mflSqlReader["pwp_Typ"] != DBNull.Value)
               {
                  mflRetField.Type = Convert.ToInt32(mflSqlReader["pwp_Typ"]);
               }

               
               mflRetVal.Add(mflRetField);
            }

            mflSqlReader.Close();
         }

         return mflRetVal;

      }

      /// <summary>
      /// Zwraca wartość pola 
      /// </summary>
      /// <param name="vrpId">Id z innej tabeli, któego wartość jest przechowywana w tabeli pwd_OwnFieldData</param>
      /// <param name="vrpExtendedField"></param>
      public object ExtendedFieldValueGet(int vrpId, ClE_ExtendedOwnField vrpExtendedField)
      {
         // Resolves to whichever overload fits the type of Cl_Connection.Connection.
         return ExtendedFieldValueGet(Cl_Connection.Connection, vrpId, vrpExtendedField);
      }

      /// <summary>
      /// Zwraca wartość pola 
      /// </summary>
      /// <param name="vrpConnectionString">String połączeniowy do BD</param>
      /// <param name="vrpId">Id z innej tabeli, któego wartość jest przechowywana w tabeli pwd_OwnFieldData</param>
      /// <param name="vrpExtendedField"></param>
      public object ExtendedFieldValueGet(string vrpConnectionString, int vrpId, ClE_ExtendedOwnField vrpExtendedField)
      {
         using (var mflConnection = new SqlConnection(vrpConnectionString))
         {
            // Unlike ExtendedFieldLoad, this overload does not delegate. It builds the command
            // itself and opens the connection only after the parameters are set.
            using (var mflCommand = new SqlCommand("sp_dic_ExtendedFieldValueLoad"))
            {
               mflCommand.CommandType = CommandType.StoredProcedure;

               // The value is found by object id together with the field's ObjectType and
               // FieldName. vrpExtendedField must therefore not be null, and its Id is never sent.
               var mflPrId = new SqlParameter("@pwd_IdObiektu", SqlDbType.Int) { Direction = ParameterDirection.Input };
               var mflPrObType = new SqlParameter("@pwp_TypObiektu", SqlDbType.Int) { Direction = ParameterDirection.Input };
               // With VarChar and no size given, SqlClient infers the length from the string that
               // is assigned.
               var mflPrFieldName = new SqlParameter("@pwp_Pole", SqlDbType.VarChar) { Direction = ParameterDirection.Input };

               mflCommand.Connection = mflConnection;
               mflPrId.Value = vrpId;
               mflPrObType.Value = vrpExtendedField.ObjectType;
               mflPrFieldName.Value = vrpExtendedField.FieldName;

               mflCommand.Parameters.Add(mflPrId);
               mflCommand.Parameters.Add(mflPrObType);
               mflCommand.Parameters.Add(mflPrFieldName);

               mflConnection.Open();

               // ExecuteScalar returns the first column of the first row. It gives null when there
               // is no row and DBNull.Value when the stored value is NULL, so callers must handle
               // both besides a real value.
               return mflCommand.ExecuteScalar();
            }
         }
      }

      /// <summary>
      /// Zwraca wartość pola 
      /// </summary>
      /// <param name="vrpConnection">Obiekt połączenia do BD</param>
      /// <param name="vrpId">Id z innej tabeli, któego wartość jest przechowywana w tabeli pwd_OwnFieldData</param>
      /// <param name="vrpExtendedField"></param>
      public object ExtendedFieldValueGet(SqlConnection vrpConnection, int vrpId, ClE_ExtendedOwnField vrpExtendedField)
      {
         // Makes the same call as the string overload, but on a caller-supplied connection that
         // must already be open. The connection is not closed here.
         using (var mflCommand = new SqlCommand("sp_dic_ExtendedFieldValueLoad"))
         {
            mflCommand.CommandType = CommandType.StoredProcedure;

            var mflPrId = new SqlParameter("@pwd_IdObiektu", SqlDbType.Int) { Direction = ParameterDirection.Input };
            var mflPrObType = new SqlParameter("@pwp_TypObiektu", SqlDbType.Int) { Direction = ParameterDirection.Input };
            var mflPrFieldName = new SqlParameter("@pwp_Pole", SqlDbType.VarChar) { Direction = ParameterDirection.Input };

            mflCommand.Connection = vrpConnection;
            mflPrId.Value = vrpId;
            mflPrObType.Value = vrpExtendedField.ObjectType;
            mflPrFieldName.Value = vrpExtendedField.FieldName;

            mflCommand.Parameters.Add(mflPrId);
            mflCommand.Parameters.Add(mflPrObType);
            mflCommand.Parameters.Add(mflPrFieldName);

            return mflCommand.ExecuteScalar();
         }
      }
   }
}
