/*
 * Maps rows for dictionary definitions between SQL Server stored procedures and ClE_Dictionary
 * entities, covering read, list, save, delete and a symbol check. Most operations come in three
 * forms: one that takes an already open SqlConnection, one that takes a connection string and
 * opens and closes its own connection, and one that passes the shared Cl_Connection.Connection to
 * another overload. Each call builds a fresh SqlCommand and parameter set, so no command or
 * parameter is shared between calls. Save and delete also read the current user from
 * Cl_ProgramProperties.User, so that global must be set before either is called.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using elmeTia.Dictionary.Dictionary.Entity;
using elmeTia.Dictionary.Dictionary.Utilities;

using inSoluionsUtilities = elmeTia.Utilities;
using System.Collections.Generic;

namespace elmeTia.Dictionary.Dictionary.Business
{
	/// <summary>
	/// Stateless helper class: every member is static and keeps no fields, so concurrent calls
	/// share nothing here beyond any connection object a caller passes in.
	/// </summary>
	public static class ClM_Dictionary
	{
		/// <summary>
		/// Reads at most one dictionary through sp_dic_DictionaryGet on a connection the caller
		/// owns and has already opened; ExecuteReader throws InvalidOperationException on a closed
		/// connection, and this method never opens or closes it.
		/// </summary>
		public static ClE_Dictionary GetDictionary (SqlConnection vrpConnection, int vrpDictionaryId, int vrpDictionaryType, int vrpProgramId)
		{
			// Created before the query runs, so when the procedure returns no row the caller gets
			// this empty entity with default property values rather than null.
			ClE_Dictionary tempDictionary = new ClE_Dictionary();

			// The command text is the procedure name alone; CommandType.StoredProcedure makes
			// SqlClient call it by name with the parameters below.
			SqlCommand tempDictionaryGetCommand = new SqlCommand("sp_dic_DictionaryGet");
			tempDictionaryGetCommand.CommandType = CommandType.StoredProcedure;

			// All three lookup keys are sent as plain Int inputs; their names must match the
			// procedure's parameter names, since SqlClient binds stored procedure parameters by
			// name.
			SqlParameter tempDictionaryIdParameter = new SqlParameter("@xd_id", SqlDbType.Int);
			tempDictionaryIdParameter.Direction = ParameterDirection.Input;

			SqlParameter tempDictionaryTypeParameter = new SqlParameter("@xd_type", SqlDbType.Int);
			tempDictionaryTypeParameter.Direction = ParameterDirection.Input;

			SqlParameter tempProgramIdParameter = new SqlParameter("@pr_id", SqlDbType.Int);
			tempProgramIdParameter.Direction = ParameterDirection.Input;

			tempDictionaryGetCommand.Parameters.Add(tempDictionaryIdParameter);
			tempDictionaryGetCommand.Parameters.Add(tempDictionaryTypeParameter);
			tempDictionaryGetCommand.Parameters.Add(tempProgramIdParameter);

			// The connection and values can be set in any order here, as nothing is sent until
			// ExecuteReader runs.
			tempDictionaryGetCommand.Connection = vrpConnection;
			tempDictionaryIdParameter.Value = vrpDictionaryId;
			tempDictionaryTypeParameter.Value = vrpDictionaryType;
			tempProgramIdParameter.Value = vrpProgramId;

			// The using disposes the reader even when a conversion below throws, which releases
			// the connection for the caller's next command.
			using (SqlDataReader tempDataReader = tempDictionaryGetCommand.ExecuteReader())
			{
				// Only the first row is read; any further rows the procedure returns are ignored,
				// so the result is the first match in whatever order the procedure yields.
				if (tempDataReader.Read())
				{
					// Each column is copied only when it is not NULL, so a NULL column leaves that
					// property at the value the ClE_Dictionary constructor gave it.
					if (tempDataReader["xd_id"] != DBNull.Value)
					{
						tempDictionary.Id = Convert.ToInt32(tempDataReader["xd_id"]);
					}

					if (tempDataReader["xd_symbol"] != DBNull.Value)
					{
						tempDictionary.Symbol = Convert.ToString(tempDataReader["xd_symbol"]);
					}

					if (tempDataReader["xd_name"] != DBNull.Value)
					{
						tempDictionary.Name = Convert.ToString(tempDataReader["xd_name"]);
					}

					if (tempDataReader["xd_desc"] != DBNull.Value)
					{
						tempDictionary.Description = Convert.ToString(tempDataReader["xd_desc"]);
					}

					if (tempDataReader["xd_type"] != DBNull.Value)
					{
						// The cast accepts any integer, including one with no matching
						// DictionaryType member; for example a stored 7 becomes (DictionaryType)7
						// without an error.
						tempDictionary.Type = (DictionaryType)Convert.ToInt32(tempDataReader["xd_type"]);
					}

					if (tempDataReader["xd_translated"] != DBNull.Value)
					{
						// Convert.ToBoolean turns the SQL bit into true or false; the same rule
						// applies to SimpleRelation and Active below.
						tempDictionary.Translated = Convert.ToBoolean(tempDataReader["xd_translated"]);
					}

					if (tempDataReader["xd_simplerel"] != DBNull.Value)
					{
						tempDictionary.SimpleRelation = Convert.ToBoolean(tempDataReader["xd_simplerel"]);
					}

					if (tempDataReader["xd_active"] != DBNull.Value)
					{
						tempDictionary.Active = Convert.ToBoolean(tempDataReader["xd_active"]);
					}
				}

				// Closing the reader explicitly frees the connection before the using block ends;
				// the later Dispose then has nothing left to do.
				tempDataReader.Close();
			}

			// Returned whether or not a row was found; callers can test Id against its default to
			// tell the two apart.
			return tempDictionary;
		}

		/// <summary>
		/// Same query and row mapping as the int overload above, differing only in taking the type
		/// as DictionaryType, whose value is placed directly into the Int parameter.
		/// </summary>
		public static ClE_Dictionary GetDictionary (SqlConnection vrpConnection, int vrpDictionaryId, DictionaryType vrpDictionaryType, int vrpProgramId)
		{
			ClE_Dictionary tempDictionary = new ClE_Dictionary();

			SqlCommand tempDictionaryGetCommand = new SqlCommand("sp_dic_DictionaryGet");
			tempDictionaryGetCommand.CommandType = CommandType.StoredProcedure;

			SqlParameter tempDictionaryIdParameter = new SqlParameter("@xd_id", SqlDbType.Int);
			tempDictionaryIdParameter.Direction = ParameterDirection.Input;

			SqlParameter tempDictionaryTypeParameter = new SqlParameter("@xd_type", SqlDbType.Int);
			tempDictionaryTypeParameter.Direction = ParameterDirection.Input;

			SqlParameter tempProgramIdParameter = new SqlParameter("@pr_id", SqlDbType.Int);
			tempProgramIdParameter.Direction = ParameterDirection.Input;

			tempDictionaryGetCommand.Parameters.Add(tempDictionaryIdParameter);
			tempDictionaryGetCommand.Parameters.Add(tempDictionaryTypeParameter);
			tempDictionaryGetCommand.Parameters.Add(tempProgramIdParameter);

			tempDictionaryGetCommand.Connection = vrpConnection;
			tempDictionaryIdParameter.Value = vrpDictionaryId;
			// The enum value is boxed as is; the parameter's SqlDbType.Int decides how it is sent.
			tempDictionaryTypeParameter.Value = vrpDictionaryType;
			tempProgramIdParameter.Value = vrpProgramId;

			using (SqlDataReader tempDataReader = tempDictionaryGetCommand.ExecuteReader())
			{
				// As in the int overload, only the first row is mapped and an empty entity comes
				// back when no row exists.
				if (tempDataReader.Read())
				{
					if (tempDataReader["xd_id"] != DBNull.Value)
					{
						tempDictionary.Id = Convert.ToInt32(tempDataReader["xd_id"]);
					}

					if (tempDataReader["xd_symbol"] != DBNull.Value)
					{
						tempDictionary.Symbol = Convert.ToString(tempDataReader["xd_symbol"]);
					}

					if (tempDataReader["xd_name"] != DBNull.Value)
					{
						tempDictionary.Name = Convert.ToString(tempDataReader["xd_name"]);
					}

					if (tempDataReader["xd_desc"] != DBNull.Value)
					{
						tempDictionary.Description = Convert.ToString(tempDataReader["xd_desc"]);
					}

					if (tempDataReader["xd_type"] != DBNull.Value)
					{
						tempDictionary.Type = (DictionaryType)Convert.ToInt32(tempDataReader["xd_type"]);
					}

					if (tempDataReader["xd_translated"] != DBNull.Value)
					{
						tempDictionary.Translated = Convert.ToBoolean(tempDataReader["xd_translated"]);
					}

					if (tempDataReader["xd_simplerel"] != DBNull.Value)
					{
						tempDictionary.SimpleRelation = Convert.ToBoolean(tempDataReader["xd_simplerel"]);
					}

					if (tempDataReader["xd_active"] != DBNull.Value)
					{
						tempDictionary.Active = Convert.ToBoolean(tempDataReader["xd_active"]);
					}
				}

				tempDataReader.Close();
			}

			// Never null, even when no dictionary matched.
			return tempDictionary;
		}

		/// <summary>
		/// Opens a private connection for one lookup; the using closes it after the inner call
		/// returns or throws, so the caller keeps no connection.
		/// </summary>
		public static ClE_Dictionary GetDictionary (string vrpConnectionString, int vrpDictionaryId, DictionaryType vrpDictionaryType, int vrpProgramId)
		{
			using (SqlConnection tempConnection = new SqlConnection(vrpConnectionString))
			{
				// Must run before delegating, since the SqlConnection overload expects an open
				// connection.
				tempConnection.Open();

				return GetDictionary(tempConnection, vrpDictionaryId, vrpDictionaryType, vrpProgramId);
			}
		}

		/// <summary>
		/// Passes the shared Cl_Connection.Connection to the matching overload, so its lifetime and
		/// state are governed by that shared object rather than by this method.
		/// </summary>
		public static ClE_Dictionary GetDictionary (int vrpDictionaryId, DictionaryType vrpDictionaryType, int vrpProgramId)
		{
			return GetDictionary(inSoluionsUtilities.Cl_Connection.Connection, vrpDictionaryId, vrpDictionaryType, vrpProgramId);
		}

		/// <summary>
		/// Int-typed list lookup on the shared Cl_Connection.Connection; the overload picked
		/// depends on that member's declared type.
		/// </summary>
		public static List<ClE_Dictionary> GetDictionaryList (int vrpDictionaryId, int vrpDictionaryType, int vrpProgramId)
		{
			return GetDictionaryList(inSoluionsUtilities.Cl_Connection.Connection, vrpDictionaryId, vrpDictionaryType, vrpProgramId);
		}

		/// <summary>
		/// Lists every dictionary sp_dic_DictionaryList returns for the given id, type and program,
		/// using a connection opened and closed inside this call.
		/// </summary>
		public static List<ClE_Dictionary> GetDictionaryList (string vrpConnectionString, int vrpDictionaryId, int vrpDictionaryType, int vrpProgramId)
		{
			List<ClE_Dictionary> tempDictionariesList = new List<ClE_Dictionary>();
			// Reassigned for each row before use, so the null start is never added to the list.
			ClE_Dictionary tempDictionary = null;

			SqlCommand tempDictionaryListCommand = new SqlCommand("sp_dic_DictionaryList");
			tempDictionaryListCommand.CommandType = CommandType.StoredProcedure;

			SqlParameter tempDictionaryIdParameter = new SqlParameter("@xd_id", SqlDbType.Int);
			tempDictionaryIdParameter.Direction = ParameterDirection.Input;

			SqlParameter tempDictionaryTypeParameter = new SqlParameter("@xd_type", SqlDbType.Int);
			tempDictionaryTypeParameter.Direction = ParameterDirection.Input;

			SqlParameter tempProgramIdParameter = new SqlParameter("@pr_id", SqlDbType.Int);
			tempProgramIdParameter.Direction = ParameterDirection.Input;

			tempDictionaryListCommand.Parameters.Add(tempDictionaryIdParameter);
			tempDictionaryListCommand.Parameters.Add(tempDictionaryTypeParameter);
			tempDictionaryListCommand.Parameters.Add(tempProgramIdParameter);

			// Everything from opening to reading happens inside this using, so the connection is
			// closed even if a row fails to convert.
			using (SqlConnection tempConnection = new SqlConnection(vrpConnectionString))
			{
				tempDictionaryListCommand.Connection = tempConnection;
				tempConnection.Open();

				// Values are filled after the connection opens; the order does not matter as long
				// as it is done before ExecuteReader.
				tempDictionaryIdParameter.Value = vrpDictionaryId;
				tempDictionaryTypeParameter.Value = vrpDictionaryType;
				tempProgramIdParameter.Value = vrpProgramId;

				using (SqlDataReader tempDataReader = tempDictionaryListCommand.ExecuteReader())
				{
					// Reads until the result set is exhausted; zero rows leave the list empty,
					// never null.
					while (tempDataReader.Read())
					{
						// A new entity per row keeps the list items independent; reusing one
						// object would make every entry point to the last row's values.
						tempDictionary = new ClE_Dictionary();

						if (tempDataReader["xd_id"] != DBNull.Value)
						{
							tempDictionary.Id = Convert.ToInt32(tempDataReader["xd_id"]);
						}

						if (tempDataReader["xd_symbol"] != DBNull.Value)
						{
							tempDictionary.Symbol = Convert.ToString(tempDataReader["xd_symbol"]);
						}

						if (tempDataReader["xd_name"] != DBNull.Value)
						{
							tempDictionary.Name = Convert.ToString(tempDataReader["xd_name"]);
						}

						if (tempDataReader["xd_desc"] != DBNull.Value)
						{
							tempDictionary.Description = Convert.ToString(tempDataReader["xd_desc"]);
						}

						if (tempDataReader["xd_type"] != DBNull.Value)
						{
							tempDictionary.Type = (DictionaryType)Convert.ToInt32(tempDataReader["xd_type"]);
						}

						if (tempDataReader["xd_translated"] != DBNull.Value)
						{
							tempDictionary.Translated = Convert.ToBoolean(tempDataReader["xd_translated"]);
						}

						if (tempDataReader["xd_simplerel"] != DBNull.Value)
						{
							tempDictionary.SimpleRelation = Convert.ToBoolean(tempDataReader["xd_simplerel"]);
						}

						if (tempDataReader["xd_active"] != DBNull.Value)
						{
							tempDictionary.Active = Convert.ToBoolean(tempDataReader["xd_active"]);
						}

						// Rows are appended in the order the procedure returns them; no sorting or
						// duplicate removal happens here.
						tempDictionariesList.Add(tempDictionary);
					}

					tempDataReader.Close();
				}
			}

			// Returned after the connection is disposed; the entities hold only copied values, so
			// they remain usable.
			return tempDictionariesList;
		}

		/// <summary>
		/// Same list query and row mapping as the connection string overload, but on a caller-owned
		/// connection that must already be open and is left open afterwards.
		/// </summary>
		public static List<ClE_Dictionary> GetDictionaryList (SqlConnection vrpConnection, int vrpDictionaryId, int vrpDictionaryType, int vrpProgramId)
		{
			List<ClE_Dictionary> tempDictionariesList = new List<ClE_Dictionary>();
			ClE_Dictionary tempDictionary = null;

			SqlCommand tempDictionaryListCommand = new SqlCommand("sp_dic_DictionaryList");
			tempDictionaryListCommand.CommandType = CommandType.StoredProcedure;

			SqlParameter tempDictionaryIdParameter = new SqlParameter("@xd_id", SqlDbType.Int);
			tempDictionaryIdParameter.Direction = ParameterDirection.Input;

			SqlParameter tempDictionaryTypeParameter = new SqlParameter("@xd_type", SqlDbType.Int);
			tempDictionaryTypeParameter.Direction = ParameterDirection.Input;

			SqlParameter tempProgramIdParameter = new SqlParameter("@pr_id", SqlDbType.Int);
			tempProgramIdParameter.Direction = ParameterDirection.Input;

			tempDictionaryListCommand.Parameters.Add(tempDictionaryIdParameter);
			tempDictionaryListCommand.Parameters.Add(tempDictionaryTypeParameter);
			tempDictionaryListCommand.Parameters.Add(tempProgramIdParameter);

			tempDictionaryListCommand.Connection = vrpConnection;
			tempDictionaryIdParameter.Value = vrpDictionaryId;
			tempDictionaryTypeParameter.Value = vrpDictionaryType;
			tempProgramIdParameter.Value = vrpProgramId;

			// The reader is disposed at the end of the block, so the caller's connection can run
			// another command right after this returns.
			using (SqlDataReader tempDataReader = tempDictionaryListCommand.ExecuteReader())
			{
				// Empty result gives an empty list; each row becomes its own entity as in the
				// other list overload.
				while (tempDataReader.Read())
				{
					tempDictionary = new ClE_Dictionary();

					if (tempDataReader["xd_id"] != DBNull.Value)
					{
						tempDictionary.Id = Convert.ToInt32(tempDataReader["xd_id"]);
					}

					if (tempDataReader["xd_symbol"] != DBNull.Value)
					{
						tempDictionary.Symbol = Convert.ToString(tempDataReader["xd_symbol"]);
					}

					if (tempDataReader["xd_name"] != DBNull.Value)
					{
						tempDictionary.Name = Convert.ToString(tempDataReader["xd_name"]);
					}

					if (tempDataReader["xd_desc"] != DBNull.Value)
					{
						tempDictionary.Description = Convert.ToString(tempDataReader["xd_desc"]);
					}

					if (tempDataReader["xd_type"] != DBNull.Value)
					{
						tempDictionary.Type = (DictionaryType)Convert.ToInt32(tempDataReader["xd_type"]);
					}

					if (tempDataReader["xd_translated"] != DBNull.Value)
					{
						tempDictionary.Translated = Convert.ToBoolean(tempDataReader["xd_translated"]);
					}

					if (tempDataReader["xd_simplerel"] != DBNull.Value)
					{
						tempDictionary.SimpleRelation = Convert.ToBoolean(tempDataReader["xd_simplerel"]);
					}

					if (tempDataReader["xd_active"] != DBNull.Value)
					{
						tempDictionary.Active = Convert.ToBoolean(tempDataReader["xd_active"]);
					}

					// Added after all columns are copied, so NULL columns appear as the entity's
					// defaults in the list.
					tempDictionariesList.Add(tempDictionary);
				}

				tempDataReader.Close();
			}

			return tempDictionariesList;
		}

		/// <summary>
		/// Enum-typed list lookup on the shared connection; it reaches SQL through the enum
		/// overloads below, which cast to int.
		/// </summary>
		public static List<ClE_Dictionary> GetDictionaryList (int vrpDictionaryId, DictionaryType vrpDictionaryType, int vrpProgramId)
		{
			return GetDictionaryList(inSoluionsUtilities.Cl_Connection.Connection, vrpDictionaryId, vrpDictionaryType, vrpProgramId);
		}

		/// <summary>
		/// Casts the enum to its integer and delegates, so all SQL logic for this form lives in the
		/// int overload on SqlConnection.
		/// </summary>
		public static List<ClE_Dictionary> GetDictionaryList (SqlConnection vrpConnection, int vrpDictionaryId, DictionaryType vrpDictionaryType, int vrpProgramId)
		{
			return GetDictionaryList(vrpConnection, vrpDictionaryId, (int)vrpDictionaryType, vrpProgramId);
		}

		/// <summary>
		/// Same cast and delegation as above, but into the connection string overload, which opens
		/// its own connection.
		/// </summary>
		public static List<ClE_Dictionary> GetDictionaryList (string vrpConnectionString, int vrpDictionaryId, DictionaryType vrpDictionaryType, int vrpProgramId)
		{
			return GetDictionaryList(vrpConnectionString, vrpDictionaryId, (int)vrpDictionaryType, vrpProgramId);
		}

		/// <summary>
		/// Saves through the shared Cl_Connection.Connection and returns the id the procedure
		/// reports back.
		/// </summary>
		public static int SaveDictionary (ClE_Dictionary vrpDictionary, int vrpProgramId)
		{
			return SaveDictionary(inSoluionsUtilities.Cl_Connection.Connection, vrpDictionary, vrpProgramId);
		}

		public static int SaveDictionary (string vrpConnectionString, ClE_Dictionary vrpDictionary, int vrpProgramId)
		{
			// Stays 0 only if an exception is thrown before the id is read, in which case the
			// exception propagates and this value is never returned.
			int tempDictionaryId = 0;
			SqlCommand tempDictionarySaveCommand = new SqlCommand("sp_dic_DictionarySave");
			tempDictionarySaveCommand.CommandType = CommandType.StoredProcedure;

			// InputOutput lets the entity's current id go in and the id written by the procedure
			// come back in the same parameter.
			SqlParameter tempDictionaryIdParameter = new SqlParameter("@xd_id", SqlDbType.Int);
			tempDictionaryIdParameter.Direction = ParameterDirection.InputOutput;

			// The Size values limit what is sent. SqlClient quietly truncates longer input
			// strings to 30, 100 and 255 characters instead of raising an error.
			SqlParameter tempDictionarySymbolParameter = new SqlParameter("@xd_symbol", SqlDbType.VarChar, 30);
			tempDictionarySymbolParameter.Direction = ParameterDirection.Input;

			SqlParameter tempDictionaryNameParameter = new SqlParameter("@xd_name", SqlDbType.VarChar, 100);
			tempDictionaryNameParameter.Direction = ParameterDirection.Input;

			SqlParameter tempDictionaryDescriptionParameter = new SqlParameter("@xd_desc", SqlDbType.VarChar, 255);
			tempDictionaryDescriptionParameter.Direction = ParameterDirection.Input;

			SqlParameter tempDictionaryTypeParameter = new SqlParameter("@xd_type", SqlDbType.Int);
			tempDictionaryTypeParameter.Direction = ParameterDirection.Input;

			// The three flags are sent as bit from the entity's booleans, matching the columns the
			// read methods convert back with Convert.ToBoolean.
			SqlParameter tempDictionaryTranslatedParameter = new SqlParameter("@xd_translated", SqlDbType.Bit);
			tempDictionaryTranslatedParameter.Direction = ParameterDirection.Input;

			SqlParameter tempDictionarySimpleRelationParameter = new SqlParameter("@xd_simplerel", SqlDbType.Bit);
			tempDictionarySimpleRelationParameter.Direction = ParameterDirection.Input;

			SqlParameter tempDictionaryActiveParameter = new SqlParameter("@xd_active", SqlDbType.Bit);
			tempDictionaryActiveParameter.Direction = ParameterDirection.Input;

			// The program id goes out as @xd_prid here, while the get and list procedures take it
			// as @pr_id.
			SqlParameter tempProgramIdParameter = new SqlParameter("@xd_prid", SqlDbType.Int);
			tempProgramIdParameter.Direction = ParameterDirection.Input;

			// Carries the insert or update decision computed from the entity's id below.
			SqlParameter tempEditParameter = new SqlParameter("@edit", SqlDbType.Bit);
			tempEditParameter.Direction = ParameterDirection.Input;

			// User id and full name identify who made the change; both come from
			// Cl_ProgramProperties.User rather than from the entity.
			SqlParameter tempUpdatingUserIdParameter = new SqlParameter("@us_id", SqlDbType.Int);
			tempUpdatingUserIdParameter.Direction = ParameterDirection.Input;

			// Like the string fields above, the full name is sized at 100 characters.
			SqlParameter tempUpdatingUserNameParameter = new SqlParameter("@usname", SqlDbType.VarChar, 100);
			tempUpdatingUserNameParameter.Direction = ParameterDirection.Input;

			tempDictionarySaveCommand.Parameters.Add(tempDictionaryIdParameter);
			tempDictionarySaveCommand.Parameters.Add(tempDictionarySymbolParameter);
			tempDictionarySaveCommand.Parameters.Add(tempDictionaryNameParameter);
			tempDictionarySaveCommand.Parameters.Add(tempDictionaryDescriptionParameter);
			tempDictionarySaveCommand.Parameters.Add(tempDictionaryTypeParameter);
			tempDictionarySaveCommand.Parameters.Add(tempDictionaryTranslatedParameter);
			tempDictionarySaveCommand.Parameters.Add(tempDictionarySimpleRelationParameter);
			tempDictionarySaveCommand.Parameters.Add(tempDictionaryActiveParameter);
			tempDictionarySaveCommand.Parameters.Add(tempProgramIdParameter);
			tempDictionarySaveCommand.Parameters.Add(tempEditParameter);
			tempDictionarySaveCommand.Parameters.Add(tempUpdatingUserIdParameter);
			tempDictionarySaveCommand.Parameters.Add(tempUpdatingUserNameParameter);

			// Opening, executing and reading the output all happen inside this using so the output
			// value is read before the connection closes.
			using (SqlConnection tempConnection = new SqlConnection(vrpConnectionString))
			{
				tempDictionarySaveCommand.Connection = tempConnection;
				tempConnection.Open();

				// String properties are assigned as they are; a null string in Value, unlike
				// DBNull.Value, is treated by SqlClient as a parameter that was not supplied.
				tempDictionaryIdParameter.Value = vrpDictionary.Id;
				tempDictionarySymbolParameter.Value = vrpDictionary.Symbol;
				tempDictionaryNameParameter.Value = vrpDictionary.Name;
				tempDictionaryDescriptionParameter.Value = vrpDictionary.Description;
				tempDictionaryTypeParameter.Value = vrpDictionary.Type;
				tempDictionaryTranslatedParameter.Value = vrpDictionary.Translated;
				tempDictionarySimpleRelationParameter.Value = vrpDictionary.SimpleRelation;
				tempDictionaryActiveParameter.Value = vrpDictionary.Active;
				tempProgramIdParameter.Value = vrpProgramId;
				// Only a positive id counts as an edit; Id 0 or -1 sends false, Id 42 sends true.
				tempEditParameter.Value = (vrpDictionary.Id > 0);
				// Throws if Cl_ProgramProperties.User is null, so a user must be set before any
				// save.
				tempUpdatingUserIdParameter.Value = inSoluionsUtilities.Cl_ProgramProperties.User.Id;
				tempUpdatingUserNameParameter.Value = inSoluionsUtilities.Cl_ProgramProperties.User.FullName;

				// ExecuteNonQuery is enough because the only result needed arrives through the
				// output parameter.
				tempDictionarySaveCommand.ExecuteNonQuery();
				// For a new record the procedure is expected to write the new id here; if it
				// leaves DBNull, Convert.ToInt32 throws InvalidCastException.
				tempDictionaryId = Convert.ToInt32(tempDictionaryIdParameter.Value);
			}

			return tempDictionaryId;
		}

		/// <summary>
		/// Same save as the connection string overload, run on a caller-owned connection that must
		/// already be open; the caller can thus enlist it in its own transaction scope.
		/// </summary>
		public static int SaveDictionary (SqlConnection vrpConnection, ClE_Dictionary vrpDictionary, int vrpProgramId)
		{
			SqlCommand tempDictionarySaveCommand = new SqlCommand("sp_dic_DictionarySave");
			tempDictionarySaveCommand.CommandType = CommandType.StoredProcedure;

			SqlParameter tempDictionaryIdParameter = new SqlParameter("@xd_id", SqlDbType.Int);
			tempDictionaryIdParameter.Direction = ParameterDirection.InputOutput;

			SqlParameter tempDictionarySymbolParameter = new SqlParameter("@xd_symbol", SqlDbType.VarChar, 30);
			tempDictionarySymbolParameter.Direction = ParameterDirection.Input;

			SqlParameter tempDictionaryNameParameter = new SqlParameter("@xd_name", SqlDbType.VarChar, 100);
			tempDictionaryNameParameter.Direction = ParameterDirection.Input;

			SqlParameter tempDictionaryDescriptionParameter = new SqlParameter("@xd_desc", SqlDbType.VarChar, 255);
			tempDictionaryDescriptionParameter.Direction = ParameterDirection.Input;

			SqlParameter tempDictionaryTypeParameter = new SqlParameter("@xd_type", SqlDbType.Int);
			tempDictionaryTypeParameter.Direction = ParameterDirection.Input;

			SqlParameter tempDictionaryTranslatedParameter = new SqlParameter("@xd_translated", SqlDbType.Bit);
			tempDictionaryTranslatedParameter.Direction = ParameterDirection.Input;

			SqlParameter tempDictionarySimpleRelationParameter = new SqlParameter("@xd_simplerel", SqlDbType.Bit);
			tempDictionarySimpleRelationParameter.Direction = ParameterDirection.Input;

			SqlParameter tempDictionaryActiveParameter = new SqlParameter("@xd_active", SqlDbType.Bit);
			tempDictionaryActiveParameter.Direction = ParameterDirection.Input;

			SqlParameter tempProgramIdParameter = new SqlParameter("@xd_prid", SqlDbType.Int);
			tempProgramIdParameter.Direction = ParameterDirection.Input;

			SqlParameter tempEditParameter = new SqlParameter("@edit", SqlDbType.Bit);
			tempEditParameter.Direction = ParameterDirection.Input;

			SqlParameter tempUpdatingUserIdParameter = new SqlParameter("@us_id", SqlDbType.Int);
			tempUpdatingUserIdParameter.Direction = ParameterDirection.Input;

			SqlParameter tempUpdatingUserNameParameter = new SqlParameter("@usname", SqlDbType.VarChar, 100);
			tempUpdatingUserNameParameter.Direction = ParameterDirection.Input;

			tempDictionarySaveCommand.Parameters.Add(tempDictionaryIdParameter);
			tempDictionarySaveCommand.Parameters.Add(tempDictionarySymbolParameter);
			tempDictionarySaveCommand.Parameters.Add(tempDictionaryNameParameter);
			tempDictionarySaveCommand.Parameters.Add(tempDictionaryDescriptionParameter);
			tempDictionarySaveCommand.Parameters.Add(tempDictionaryTypeParameter);
			tempDictionarySaveCommand.Parameters.Add(tempDictionaryTranslatedParameter);
			tempDictionarySaveCommand.Parameters.Add(tempDictionarySimpleRelationParameter);
			tempDictionarySaveCommand.Parameters.Add(tempDictionaryActiveParameter);
			tempDictionarySaveCommand.Parameters.Add(tempProgramIdParameter);
			tempDictionarySaveCommand.Parameters.Add(tempEditParameter);
			tempDictionarySaveCommand.Parameters.Add(tempUpdatingUserIdParameter);
			tempDictionarySaveCommand.Parameters.Add(tempUpdatingUserNameParameter);

			// Parameter values mirror the overload above, including @edit computed from Id > 0 and
			// the user taken from Cl_ProgramProperties.User.
			tempDictionarySaveCommand.Connection = vrpConnection;
			tempDictionaryIdParameter.Value = vrpDictionary.Id;
			tempDictionarySymbolParameter.Value = vrpDictionary.Symbol;
			tempDictionaryNameParameter.Value = vrpDictionary.Name;
			tempDictionaryDescriptionParameter.Value = vrpDictionary.Description;
			tempDictionaryTypeParameter.Value = vrpDictionary.Type;
			tempDictionaryTranslatedParameter.Value = vrpDictionary.Translated;
			tempDictionarySimpleRelationParameter.Value = vrpDictionary.SimpleRelation;
			tempDictionaryActiveParameter.Value = vrpDictionary.Active;
			tempProgramIdParameter.Value = vrpProgramId;
			tempEditParameter.Value = (vrpDictionary.Id > 0);
			tempUpdatingUserIdParameter.Value = inSoluionsUtilities.Cl_ProgramProperties.User.Id;
			tempUpdatingUserNameParameter.Value = inSoluionsUtilities.Cl_ProgramProperties.User.FullName;

			// Runs on the caller's connection without opening or closing it.
			tempDictionarySaveCommand.ExecuteNonQuery();
			// The output value is converted right away; a DBNull output throws here as in the
			// other overload.
			return Convert.ToInt32(tempDictionaryIdParameter.Value);
		}

		/// <summary>
		/// Deletes through the shared Cl_Connection.Connection.
		/// </summary>
		public static void DeleteDictionary (int vrpId)
		{
			DeleteDictionary(inSoluionsUtilities.Cl_Connection.Connection, vrpId);
		}

		/// <summary>
		/// Calls sp_dic_DictionaryDelete on a caller-owned open connection; nothing is returned, so
		/// whether a row existed is not reported.
		/// </summary>
		public static void DeleteDictionary (SqlConnection vrpConnection, int vrpId)
		{
			SqlCommand tempDictionaryDeleteCommand = new SqlCommand("sp_dic_DictionaryDelete");
			tempDictionaryDeleteCommand.CommandType = CommandType.StoredProcedure;

			SqlParameter tempDictionaryIdParameter = new SqlParameter("@xd_id", SqlDbType.Int);
			tempDictionaryIdParameter.Direction = ParameterDirection.Input;

			// Only the user id is sent on delete, not the user name as on save.
			SqlParameter tempUpdatingUserIdParameter = new SqlParameter("@us_id", SqlDbType.Int);
			tempUpdatingUserIdParameter.Direction = ParameterDirection.Input;

			tempDictionaryDeleteCommand.Parameters.Add(tempDictionaryIdParameter);
			tempDictionaryDeleteCommand.Parameters.Add(tempUpdatingUserIdParameter);

			tempDictionaryDeleteCommand.Connection = vrpConnection;
			tempDictionaryIdParameter.Value = vrpId;
			tempUpdatingUserIdParameter.Value = inSoluionsUtilities.Cl_ProgramProperties.User.Id;

			// Any SQL error from the procedure surfaces here as a SqlException to the caller.
			tempDictionaryDeleteCommand.ExecuteNonQuery();
		}

		/// <summary>
		/// Same delete as above on a private connection opened and closed within this call.
		/// </summary>
		public static void DeleteDictionary (string vrpConnectionString, int vrpId)
		{
			SqlCommand tempDictionaryDeleteCommand = new SqlCommand("sp_dic_DictionaryDelete");
			tempDictionaryDeleteCommand.CommandType = CommandType.StoredProcedure;

			SqlParameter tempDictionaryIdParameter = new SqlParameter("@xd_id", SqlDbType.Int);
			tempDictionaryIdParameter.Direction = ParameterDirection.Input;

			SqlParameter tempUpdatingUserIdParameter = new SqlParameter("@us_id", SqlDbType.Int);
			tempUpdatingUserIdParameter.Direction = ParameterDirection.Input;

			tempDictionaryDeleteCommand.Parameters.Add(tempDictionaryIdParameter);
			tempDictionaryDeleteCommand.Parameters.Add(tempUpdatingUserIdParameter);

			// The connection is disposed when the block ends, whether or not the delete succeeds.
			using (SqlConnection tempConnection = new SqlConnection(vrpConnectionString))
			{
				tempDictionaryDeleteCommand.Connection = tempConnection;
				tempConnection.Open();

				tempDictionaryIdParameter.Value = vrpId;
				tempUpdatingUserIdParameter.Value = inSoluionsUtilities.Cl_ProgramProperties.User.Id;

				tempDictionaryDeleteCommand.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Symbol check against the shared Cl_Connection.Connection.
		/// </summary>
		public static bool CheckDictionarySymbol (int vrpDictionaryId, DictionaryType vrpDictionaryType, string vrpSymbol)
		{
			return CheckDictionarySymbol(inSoluionsUtilities.Cl_Connection.Connection, vrpDictionaryId, vrpDictionaryType, vrpSymbol);
		}

		public static bool CheckDictionarySymbol (string vrpConnectionString, int vrpDictionaryId, DictionaryType vrpDictionaryType, string vrpSymbol)
		{
			SqlCommand tempDictionarySymbolCheckCommand = new SqlCommand("sp_dic_DictionarySymbolCheck");
			tempDictionarySymbolCheckCommand.CommandType = CommandType.StoredProcedure;

			SqlParameter tempDictionaryIdParameter = new SqlParameter("@xd_id", SqlDbType.Int);
			tempDictionaryIdParameter.Direction = ParameterDirection.Input;

			SqlParameter tempDictionaryTypeParameter = new SqlParameter("@xd_type", SqlDbType.Int);
			tempDictionaryTypeParameter.Direction = ParameterDirection.Input;

			// Sized at 30 like the symbol in SaveDictionary, so the checked value is cut to the
			// same length that a save would send.
			SqlParameter tempDictionarySymbolParameter = new SqlParameter("@symbol", SqlDbType.VarChar, 30);
			tempDictionarySymbolParameter.Direction = ParameterDirection.Input;

			// Output only: nothing is sent in, and the procedure's bit answer is read back after
			// execution.
			SqlParameter tempDictionaryExistsParameter = new SqlParameter("@exists", SqlDbType.Bit);
			tempDictionaryExistsParameter.Direction = ParameterDirection.Output;

			tempDictionarySymbolCheckCommand.Parameters.Add(tempDictionaryIdParameter);
			tempDictionarySymbolCheckCommand.Parameters.Add(tempDictionaryTypeParameter);
			tempDictionarySymbolCheckCommand.Parameters.Add(tempDictionarySymbolParameter);
			tempDictionarySymbolCheckCommand.Parameters.Add(tempDictionaryExistsParameter);

			// The return inside the using still disposes the connection after the flag is read.
			using (SqlConnection tempConnection = new SqlConnection(vrpConnectionString))
			{
				tempDictionarySymbolCheckCommand.Connection = tempConnection;
				tempConnection.Open();

				tempDictionaryIdParameter.Value = vrpDictionaryId;
				// The type goes as the int it is declared as, so types above 255 (201, 401) pass.
				tempDictionaryTypeParameter.Value = Convert.ToInt32(vrpDictionaryType);
				tempDictionarySymbolParameter.Value = vrpSymbol;

				// No rows are read; the answer comes solely through @exists.
				tempDictionarySymbolCheckCommand.ExecuteNonQuery();
				// A DBNull left in @exists makes Convert.ToBoolean throw InvalidCastException
				// rather than return false.
				return Convert.ToBoolean(tempDictionaryExistsParameter.Value);
			}
		}

		/// <summary>
		/// Same check on a caller-owned open connection, left open afterwards.
		/// </summary>
		public static bool CheckDictionarySymbol (SqlConnection vrpConnection, int vrpDictionaryId, DictionaryType vrpDictionaryType, string vrpSymbol)
		{
			SqlCommand tempDictionarySymbolCheckCommand = new SqlCommand("sp_dic_DictionarySymbolCheck");
			tempDictionarySymbolCheckCommand.CommandType = CommandType.StoredProcedure;
			// Setting the connection before the parameters has no effect on the result; it only
			// has to be set before ExecuteNonQuery.
			tempDictionarySymbolCheckCommand.Connection = vrpConnection;

			SqlParameter tempDictionaryIdParameter = new SqlParameter("@xd_id", SqlDbType.Int);
			tempDictionaryIdParameter.Direction = ParameterDirection.Input;

			SqlParameter tempDictionaryTypeParameter = new SqlParameter("@xd_type", SqlDbType.Int);
			tempDictionaryTypeParameter.Direction = ParameterDirection.Input;

			SqlParameter tempDictionarySymbolParameter = new SqlParameter("@symbol", SqlDbType.VarChar, 30);
			tempDictionarySymbolParameter.Direction = ParameterDirection.Input;

			SqlParameter tempDictionaryExistsParameter = new SqlParameter("@exists", SqlDbType.Bit);
			tempDictionaryExistsParameter.Direction = ParameterDirection.Output;

			tempDictionarySymbolCheckCommand.Parameters.Add(tempDictionaryIdParameter);
			tempDictionarySymbolCheckCommand.Parameters.Add(tempDictionaryTypeParameter);
			tempDictionarySymbolCheckCommand.Parameters.Add(tempDictionarySymbolParameter);
			tempDictionarySymbolCheckCommand.Parameters.Add(tempDictionaryExistsParameter);

			tempDictionaryIdParameter.Value = vrpDictionaryId;
			tempDictionaryTypeParameter.Value = Convert.ToInt32(vrpDictionaryType);
			tempDictionarySymbolParameter.Value = vrpSymbol;

			// After this call @exists holds the procedure's answer, which the next line turns into
			// a bool.
			tempDictionarySymbolCheckCommand.ExecuteNonQuery();
			return Convert.ToBoolean(tempDictionaryExistsParameter.Value);

		}
	}
}
