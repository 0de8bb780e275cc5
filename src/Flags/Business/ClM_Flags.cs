/*
 * Reads flags from SQL Server and changes a flag on an object, all through stored procedures.
 * sp_dic_FlagList lists the flags of one group, sp_dic_ObjectFlagList lists flags for an object id
 * within a group, and sp_dic_ChangeFlag changes one flag and reports the outcome in an output
 * code. Each operation has three overloads: one on the shared Cl_Connection.Connection, one on a
 * connection string that opens and disposes its own connection, and one on a SqlConnection the
 * caller has opened and keeps open. Rows from both list procedures map the same six flg_ columns
 * onto ClE_Flag, skipping NULLs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using elmeTia.Dictionary.Flags.Entity;
using elmeTia.Dictionary.Flags.Utilities;
using elmeTia.Utilities;

namespace elmeTia.Dictionary.Flags.Business
{
   public class ClM_Flags
   {
      /// <summary>
      /// Zwraca listę flaga
      /// </summary>
      /// <param name="vrpFlagGroup"></param>
      /// <returns></returns>
      public IEnumerable<ClE_Flag> GetFlags(E_FlagGroups vrpFlagGroup)
      {
         // Resolves to the overload that matches the type of Cl_Connection.Connection.
         return GetFlags(Cl_Connection.Connection, vrpFlagGroup);
      }
      /// <summary>
      /// Zwraca listę flaga
      /// </summary>
      /// <param name="vrpConnection"></param>
      /// <param name="vrpFlagGroup"></param>
      /// <returns></returns>
      public IEnumerable<ClE_Flag> GetFlags(SqlConnection vrpConnection, E_FlagGroups vrpFlagGroup)
      {
         // The connection must already be open, since ExecuteReader needs it. The result is a
         // fully built list, which is empty when the group has no rows.
         var mflRetVal = new List<ClE_Flag>();
         ClE_Flag mflRetFlag = null;

         var mflCmd = new SqlCommand("sp_dic_FlagList") { CommandType = CommandType.StoredProcedure };
         var mflPrGroupId = new SqlParameter("groupid", SqlDbType.Int) { Direction = ParameterDirection.Input };
         mflCmd.Parameters.Add(mflPrGroupId);
         mflCmd.Connection = vrpConnection;

         // The group enum is sent as its integer value in the groupid parameter.
         mflPrGroupId.Value = (int)vrpFlagGroup;

         using (SqlDataReader mflSqlReader = mflCmd.ExecuteReader())
         {

            while (mflSqlReader.Read())
            {
               mflRetFlag = new ClE_Flag();

               // A NULL column is skipped, which leaves that property at whatever a new ClE_Flag
               // starts with.
               if (mflSqlReader["flg_Id"] != DBNull.Value)
               {
                  mflRetFlag.Id = Convert.ToInt32(mflSqlReader["flg_Id"]);
               }

               if (mflSqlReader["flg_Numer"] != DBNull.Value)
               {
                  mflRetFlag.Number = Convert.ToInt32(mflSqlReader["flg_Numer"]);
               }

               if (mflSqlReader["flg_Text"] != DBNull.Value)
               {
                  mflRetFlag.Title = Convert.ToString(mflSqlReader["flg_Text"]);
               }

               if (mflSqlReader["flg_IdGrupy"] != DBNull.Value)
               {
                  mflRetFlag.GroupId = Convert.ToInt32(mflSqlReader["flg_IdGrupy"]);
               }

               if (mflSqlReader["flg_Domyslna"] != DBNull.Value)
               {
                  mflRetFlag.Default = Convert.ToBoolean(mflSqlReader["flg_Domyslna"]);
               }

               if (mflSqlReader["flg_DomyslnyKomentarz"] != DBNull.Value)
               {
                  mflRetFlag.Comment = Convert.ToString(mflSqlReader["flg_DomyslnyKomentarz"]);
               }
                       

               mflRetVal.Add(mflRetFlag);
            }

            mflSqlReader.Close();
         }

         return mflRetVal;
      }
      /// <summary>
      /// Zwraca listę flag
      /// </summary>
      /// <param name="vrpConnectionString"></param>
      /// <param name="vrpFlagGroup"></param>
      /// <returns></returns>
      public IEnumerable<ClE_Flag> GetFlags(string vrpConnectionString, E_FlagGroups vrpFlagGroup)
      {
         // This overload does not delegate to the SqlConnection one. It opens its own connection
         // and repeats the same column mapping, so the three reading loops in this class must be
         // kept in step when a column changes.
         var mflRetVal = new List<ClE_Flag>();
         ClE_Flag mflRetFlag = null;

         using (var mflCmd = new SqlCommand("sp_dic_FlagList"))
         {
            mflCmd.CommandType = CommandType.StoredProcedure;
            var mflPrGroupId = new SqlParameter("groupid", SqlDbType.Int) { Direction = ParameterDirection.Input };
            mflCmd.Parameters.Add(mflPrGroupId);

            // The connection is opened only after the command and its parameter are prepared. It
            // is disposed, along with the command, once the list is built.
            using (SqlConnection mflSqlConn = new SqlConnection(vrpConnectionString))
            {
               mflCmd.Connection = mflSqlConn;
               mflSqlConn.Open();

               mflPrGroupId.Value = (int)vrpFlagGroup;

               using (SqlDataReader mflSqlReader = mflCmd.ExecuteReader())
               {
                  while (mflSqlReader.Read())
                  {
                     mflRetFlag = new ClE_Flag();

                     if (mflSqlReader["flg_Id"] != DBNull.Value)
                     {
                        mflRetFlag.Id = Convert.ToInt32(mflSqlReader["flg_Id"]);
                     }

                     if (mflSqlReader["flg_Numer"] != DBNull.Value)
                     {
                        mflRetFlag.Number = Convert.ToInt32(mflSqlReader["flg_Numer"]);
                     }

                     if (mflSqlReader["flg_Text"] != DBNull.Value)
                     {
                        mflRetFlag.Title = Convert.ToString(mflSqlReader["flg_Text"]);
                     }

                     if (mflSqlReader["flg_IdGrupy"] != DBNull.Value)
                     {
                        mflRetFlag.GroupId = Convert.ToInt32(mflSqlReader["flg_IdGrupy"]);
                     }

                     if (mflSqlReader["flg_Domyslna"] != DBNull.Value)
                     {
                        mflRetFlag.Default = Convert.ToBoolean(mflSqlReader["flg_Domyslna"]);
                     }

                     if (mflSqlReader["flg_DomyslnyKomentarz"] != DBNull.Value)
                     {
                        mflRetFlag.Comment = Convert.ToString(mflSqlReader["flg_DomyslnyKomentarz"]);
                     }

                     mflRetVal.Add(mflRetFlag);
                  }

                  mflSqlReader.Close();
               }
            }
         }

         return mflRetVal;
      }
      /// <summary>
      /// Zwraca listę flag ustawionych na obiekcie
      /// </summary>
      /// <param name="vrpObjectId"></param>
      /// <param name="vrpFlagGroup"></param>
      public IEnumerable<ClE_Flag> GetObjectFlags(int vrpObjectId, E_FlagGroups vrpFlagGroup)
      {
         // Uses the shared connection.
         return GetObjectFlags(Cl_Connection.Connection, vrpObjectId, vrpFlagGroup);
      }
      /// <summary>
      /// Zwraca listę flag ustawionych na obiekcie
      /// </summary>
      /// <param name="vrpConnection"></param>
      /// <param name="vrpObjectId"></param>
      /// <param name="vrpFlagGroup"></param>
      /// <returns></returns>
      public IEnumerable<ClE_Flag> GetObjectFlags(SqlConnection vrpConnection, int vrpObjectId, E_FlagGroups vrpFlagGroup)
      {
         // Uses the same mapping as GetFlags but filters by both objectid and groupid. The
         // caller's connection must be open and stays open.
         var mflRetVal = new List<ClE_Flag>();
         ClE_Flag mflRetFlag = null;

         var mflCmd = new SqlCommand("sp_dic_ObjectFlagList") { CommandType = CommandType.StoredProcedure };
         var mflPrObjectId = new SqlParameter("objectid", SqlDbType.Int) { Direction = ParameterDirection.Input };
         var mflPrGroupId = new SqlParameter("groupid", SqlDbType.Int) { Direction = ParameterDirection.Input };
         mflCmd.Parameters.Add(mflPrObjectId);
         mflCmd.Parameters.Add(mflPrGroupId);
         mflCmd.Connection = vrpConnection;

         mflPrObjectId.Value = vrpObjectId;
         mflPrGroupId.Value = (int) vrpFlagGroup;

         using (SqlDataReader mflSqlReader = mflCmd.ExecuteReader())
         {
            while (mflSqlReader.Read())
            {
               mflRetFlag = new ClE_Flag();

               if (mflSqlReader["flg_Id"] != DBNull.Value)
               {
                  mflRetFlag.Id = Convert.ToInt32(mflSqlReader["flg_Id"]);
               }

               if (mflSqlReader["flg_Numer"] != DBNull.Value)
               {
                  mflRetFlag.Number = Convert.ToInt32(mflSqlReader["flg_Numer"]);
               }

               if (mflSqlReader["flg_Text"] != DBNull.Value)
               {
                  mflRetFlag.Title = Convert.ToString(mflSqlReader["flg_Text"]);
               }

               if (mflSqlReader["flg_IdGrupy"] != DBNull.Value)
               {
                  mflRetFlag.GroupId = Convert.ToInt32(mflSqlReader["flg_IdGrupy"]);
               }

               if (mflSqlReader["flg_Domyslna"] != DBNull.Value)
               {
                  mflRetFlag.Default = Convert.ToBoolean(mflSqlReader["flg_Domyslna"]);
               }

               if (mflSqlReader["flg_DomyslnyKomentarz"] != DBNull.Value)
               {
                  mflRetFlag.Comment = Convert.ToString(mflSqlReader["flg_DomyslnyKomentarz"]);
               }


               mflRetVal.Add(mflRetFlag);
            }

            mflSqlReader.Close();
         }

         return mflRetVal;

      }

      /// <summary>
      /// Zwraca listę flag ustawionych na obiekcie
      /// </summary>
      /// <param name="vrpConnectionString"></param>
      /// <param name="vrpObjectId"></param>
      /// <param name="vrpFlagGroup"></param>
      public IEnumerable<ClE_Flag> GetObjectFlags(string vrpConnectionString, int vrpObjectId, E_FlagGroups vrpFlagGroup)
      {
         // The inner overload returns a complete list before this connection is disposed, so the
         // returned rows do not depend on the connection staying open.
         using (var mflConn = new SqlConnection(vrpConnectionString))
         {
            mflConn.Open();

            return GetObjectFlags(mflConn, vrpObjectId, vrpFlagGroup);
         }
      }

      /// <summary>
      /// Implementacja globalnej zmiany flagi
      /// </summary>
      /// <param name="vrpObjectId"></param>
      /// <param name="vrpFlagId"></param>
      /// <param name="vrpComment"></param>
      public Boolean ChangeFlag(int vrpObjectId, int vrpFlagId, string vrpComment = "")
      {
         // Uses the shared connection. The comment defaults to an empty string.
         return ChangeFlag(Cl_Connection.Connection, vrpObjectId, vrpFlagId, vrpComment);
      }
      
      /// <summary>
      /// Implementacja globalnej zmiany flagi
      /// </summary>
      /// <param name="vrpConnectionString"></param>
      /// <param name="vrpObjectId"></param>
      /// <param name="vrpFlagId"></param>
      /// <param name="vrpComment"></param>
      public Boolean ChangeFlag(string vrpConnectionString, int vrpObjectId, int vrpFlagId, string vrpComment = "")
      {
         //zmienna informująca, czy zmiana flagi przebiegła poprawnie
         Boolean mflIsChanged = false;

         //instrukcja polecenia
         var mflCmd = new SqlCommand("sp_dic_ChangeFlag");
         // The outcome comes only through the @return output parameter, which is read after
         // ExecuteNonQuery. The method returns true for Succeded and false for FlagIsSet or for
         // any code the switch does not list. It throws for ObjectNotFound and FlagError.
         mflCmd.CommandType = CommandType.StoredProcedure;
         
         //parametry
         var mflPrObId = new SqlParameter("@obid", SqlDbType.Int) { Direction = ParameterDirection.Input };
         var mflPrFlagId = new SqlParameter("@flagid", SqlDbType.Int) { Direction = ParameterDirection.Input };
         var mflPrUser = new SqlParameter("@uz_id", SqlDbType.Int) { Direction = ParameterDirection.Input };
         // @comment is declared with size 1000. @return is a TinyInt, which is why it is cast to
         // byte before it becomes an E_ChangeFlagResult.
         var mflPrComment = new SqlParameter("@comment", SqlDbType.VarChar, 1000) { Direction = ParameterDirection.Input };
         var mflPrResult = new SqlParameter("@return", SqlDbType.TinyInt) { Direction = ParameterDirection.Output };

         //ustawiamy połączenie, dodajemy parametry
         using (var mflSqlConn = new SqlConnection(vrpConnectionString))
         {
            //Parametry
            mflCmd.Connection = mflSqlConn;
            // SqlClient sends stored-procedure parameters by name, so adding @comment and @return
            // before @uz_id does not affect the call.
            mflCmd.Parameters.Add(mflPrObId);
            mflCmd.Parameters.Add(mflPrFlagId);
            mflCmd.Parameters.Add(mflPrComment);
            mflCmd.Parameters.Add(mflPrResult);
            mflCmd.Parameters.Add(mflPrUser);

            mflPrObId.Value = vrpObjectId;
            mflPrFlagId.Value = vrpFlagId;
            mflPrComment.Value = vrpComment;
            // The acting user is read from Cl_ProgramProperties.SystemUser when the call is made,
            // so a system user must be set before ChangeFlag runs.
            mflPrUser.Value = Cl_ProgramProperties.SystemUser.Id;
         
            //otwieramy połączenie
            mflSqlConn.Open();

            //wykonujemy polecenie
            mflCmd.ExecuteNonQuery();
         }

         //flaga jest poprawnie zmieniona
         switch ((E_ChangeFlagResult)(byte) mflPrResult.Value)
         {
            // If the procedure leaves @return unset, its value is DBNull. The byte cast above then
            // throws InvalidCastException before any case is reached.
            case E_ChangeFlagResult.Succeded :
               mflIsChanged = true;
               break;

            // These two outcomes are treated as errors and surface as InvalidOperationException,
            // not as false.
            case E_ChangeFlagResult.ObjectNotFound:
                  throw new InvalidOperationException("Nie udało się załadować wskazanego obiektu.");

            case E_ChangeFlagResult.FlagError:
                  throw new InvalidOperationException("Nie udało się załadować flagi o wskazanym identyfikatorze.");

            // FlagIsSet gives false rather than an exception.
            case E_ChangeFlagResult.FlagIsSet:
               mflIsChanged = false;
               break;
         }

         return mflIsChanged;
      }

      /// <summary>
      /// Implementacja globalnej zmiany flagi
      /// </summary>
      /// <param name="vrpConnection"></param>
      /// <param name="vrpObjectId"></param>
      /// <param name="vrpFlagId"></param>
      /// <param name="vrpComment"></param>
      public Boolean ChangeFlag( SqlConnection vrpConnection, int vrpObjectId, int vrpFlagId, string vrpComment = "")
      {
         //zmienna informująca, czy zmiana flagi przebiegła poprawnie
         Boolean mflIsChanged = false;

         //instrukcja polecenia
         var mflCmd = new SqlCommand("sp_dic_ChangeFlag") { CommandType = CommandType.StoredProcedure };
         // Works like the connection-string overload, but on an open connection owned by the
         // caller, which is left open afterwards.
         var mflPrObId = new SqlParameter("@obid", SqlDbType.Int) { Direction = ParameterDirection.Input };
         var mflPrFlagId = new SqlParameter("@flagid", SqlDbType.Int) { Direction = ParameterDirection.Input };
         var mflPrComment = new SqlParameter("@comment", SqlDbType.VarChar, 1000) { Direction = ParameterDirection.Input };
         var mflPrResult = new SqlParameter("@return", SqlDbType.TinyInt) { Direction = ParameterDirection.Output };
         var mflPrUser = new SqlParameter("@uz_id", SqlDbType.Int) { Direction = ParameterDirection.Input };

         //Parametry
         mflCmd.Connection = vrpConnection;
         mflCmd.Parameters.Add(mflPrObId);
         mflCmd.Parameters.Add(mflPrFlagId);
         mflCmd.Parameters.Add(mflPrComment);
         mflCmd.Parameters.Add(mflPrResult);
         mflCmd.Parameters.Add(mflPrUser);

         mflPrObId.Value = vrpObjectId;
         mflPrFlagId.Value = vrpFlagId;
         mflPrComment.Value = vrpComment;
         // The acting user again comes from Cl_ProgramProperties.SystemUser, which must be set
         // beforehand.
         mflPrUser.Value = Cl_ProgramProperties.SystemUser.Id;

         mflCmd.ExecuteNonQuery();

         //flaga jest poprawnie zmieniona
         switch ((E_ChangeFlagResult)(byte)mflPrResult.Value)
         {
            // The same mapping of result codes as the connection-string overload. A DBNull @return
            // fails at the cast, and codes not listed here give false.
            case E_ChangeFlagResult.Succeded:
               mflIsChanged = true;
               break;

            case E_ChangeFlagResult.ObjectNotFound:
               throw new InvalidOperationException("Nie udało się załadować wskazanego obiektu.");

            case E_ChangeFlagResult.FlagError:
               throw new InvalidOperationException("Nie udało się załadować flagi o wskazanym identyfikatorze.");

            case E_ChangeFlagResult.FlagIsSet:
               mflIsChanged = false;
               break;
         }

         return mflIsChanged;
      }
   }
}
