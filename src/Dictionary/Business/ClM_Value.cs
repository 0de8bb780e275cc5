/*
 * Reads and writes dictionary value records by calling stored procedures on a SqlConnection that
 * the caller supplies and must already have open. Each method builds its own SqlCommand, binds
 * typed parameters and runs it. The three readers copy result columns into ClE_Value entities and
 * skip NULL columns. The write and delete methods take the current user's ID from
 * Cl_ProgramProperties.User, and most of them also send the user's full name. Only the two link
 * methods join a transaction: SaveDictionaryValues opens it, runs every removal and then every
 * assignment, and commits or rolls back as a whole.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using elmeTia.Dictionary.Dictionary.Entity;
using elmeTia.Dictionary.Dictionary.Utilities;
using elmeTia.Utilities;

namespace elmeTia.Dictionary.Dictionary.Business
{
	/// <summary>
	/// Operační třída pro entitu hodnoty.
	/// </summary>
	public static class ClM_Value
	{
		#region Metody

		/// <summary>
		/// Metoda pro načtení definice dané hodnoty.
		/// </summary>
		/// <param name="vrpConnection">Objekt .NET pro připojení k databázi MS SQL.</param>
		/// <param name="vrpValueId">ID definice hodnoty.</param>
		/// <returns>ClE_ValueNaplněná entita s definicí hodnoty.</returns>
		public static ClE_Value GetValue(SqlConnection vrpConnection, Int32 vrpValueId)
		{
			// Created before the query, so the method returns an entity even when no row matches
			// the ID; every property then keeps the value ClE_Value gives it on construction.
			ClE_Value rclValue = new ClE_Value();
			// Run as a stored procedure call, so SqlClient binds the parameters below by name and
			// not by their position in the collection.
			SqlCommand rclSqlCommand = new SqlCommand("sp_dic_ValueGet");
			rclSqlCommand.CommandType = CommandType.StoredProcedure;

			SqlParameter rclIdParameter = new SqlParameter("@xv_id", SqlDbType.Int);
			rclIdParameter.Direction = ParameterDirection.Input;
			rclSqlCommand.Parameters.Add(rclIdParameter);

			// The connection is used as passed: ExecuteReader needs it already open, and this
			// method neither opens nor closes it.
			rclSqlCommand.Connection = vrpConnection;
			rclIdParameter.Value = vrpValueId;
			
			// The using block disposes the reader even when a column conversion throws, which
			// frees the connection for the next command run on it.
			using(SqlDataReader rclSqlDataReader = rclSqlCommand.ExecuteReader())
			{
				// Only the first row is read; any further rows the procedure returns for the same
				// ID are ignored.
				if(rclSqlDataReader.Read())
				{
					// Each column is copied only when it is not DBNull, so a NULL in the database
					// leaves the matching property at its initial value and is never passed to
					// Convert.
					if(rclSqlDataReader["xv_id"] != DBNull.Value) rclValue.Id = Convert.ToInt32(rclSqlDataReader["xv_id"]);
					if(rclSqlDataReader["xv_symbol"] != DBNull.Value) rclValue.Symbol = Convert.ToString(rclSqlDataReader["xv_symbol"]);
					if(rclSqlDataReader["xv_name"] != DBNull.Value) rclValue.Name = Convert.ToString(rclSqlDataReader["xv_name"]);
					if(rclSqlDataReader["xv_desc"] != DBNull.Value) rclValue.Description = Convert.ToString(rclSqlDataReader["xv_desc"]);
					if(rclSqlDataReader["xv_xd_id"] != DBNull.Value) rclValue.DictionaryId = Convert.ToInt32(rclSqlDataReader["xv_xd_id"]);
					if(rclSqlDataReader["xv_obid"] != DBNull.Value) rclValue.ObjectId = Convert.ToInt32(rclSqlDataReader["xv_obid"]);
					// The stored byte is cast straight to E_ObjectType without a range check, so a
					// number that is not a named member is still kept as that number.
					if(rclSqlDataReader["xv_obtype"] != DBNull.Value) rclValue.ObjectType = (E_ObjectType)Convert.ToByte(rclSqlDataReader["xv_obtype"]);
					if(rclSqlDataReader["xv_active"] != DBNull.Value) rclValue.Active = Convert.ToBoolean(rclSqlDataReader["xv_active"]);
					if(rclSqlDataReader["xv_txt1"] != DBNull.Value) rclValue.Text1 = Convert.ToString(rclSqlDataReader["xv_txt1"]);
					if(rclSqlDataReader["xv_txt2"] != DBNull.Value) rclValue.Text2 = Convert.ToString(rclSqlDataReader["xv_txt2"]);
					if(rclSqlDataReader["xv_txt3"] != DBNull.Value) rclValue.Text3 = Convert.ToString(rclSqlDataReader["xv_txt3"]);
					if(rclSqlDataReader["xv_int1"] != DBNull.Value) rclValue.Int1 = Convert.ToInt32(rclSqlDataReader["xv_int1"]);
					if(rclSqlDataReader["xv_int2"] != DBNull.Value) rclValue.Int2 = Convert.ToInt32(rclSqlDataReader["xv_int2"]);
					if(rclSqlDataReader["xv_int3"] != DBNull.Value) rclValue.Int3 = Convert.ToInt32(rclSqlDataReader["xv_int3"]);
					if(rclSqlDataReader["xv_int4"] != DBNull.Value) rclValue.Int4 = Convert.ToInt32(rclSqlDataReader["xv_int4"]);
					if(rclSqlDataReader["xv_int5"] != DBNull.Value) rclValue.Int5 = Convert.ToInt32(rclSqlDataReader["xv_int5"]);
					if(rclSqlDataReader["xv_int6"] != DBNull.Value) rclValue.Int6 = Convert.ToInt32(rclSqlDataReader["xv_int6"]);
				}
				rclSqlDataReader.Close();
			}

			// A caller can tell that no row was found because Id is assigned only from a non-null
			// xv_id and otherwise keeps its initial value.
			return rclValue;
		}

		/// <summary>
		/// Metoda pro načtení seznamu hodnot.
		/// </summary>
		/// <param name="vrpConnection">Objekt .NET pro připojení k databázi MS SQL.</param>
		/// <param name="vrpDictionaryId">ID definice slovníku.</param>
		/// <param name="vrpGetOnlyActiveValues">Načíst pouze aktivní hodnoty?</param>
		/// <returns>Vrací seznam hodnot s definicí hodnoty.</returns>
		public static List<ClE_Value> GetValueList(SqlConnection vrpConnection, Int32 vrpDictionaryId, Boolean vrpGetOnlyActiveValues = false)
		{
			// Starts empty, so a dictionary with no values, or with no active values when
			// filtering, gives an empty list and never null.
			List<ClE_Value> rclValueList = new List<ClE_Value>();
			ClE_Value rclValue = null;

			SqlCommand rclSqlCommand = new SqlCommand("sp_dic_ValueList");
			rclSqlCommand.CommandType = CommandType.StoredProcedure;

			// The procedure gets only the dictionary ID; the active-only choice is never sent to
			// the database and is applied row by row below.
			SqlParameter rclDictionaryIdParameter = new SqlParameter("@xd_id", SqlDbType.Int);
			rclDictionaryIdParameter.Direction = ParameterDirection.Input;
			rclSqlCommand.Parameters.Add(rclDictionaryIdParameter);

			rclSqlCommand.Connection = vrpConnection;
			rclDictionaryIdParameter.Value = vrpDictionaryId;
			
			using(SqlDataReader rclSqlDataReader = rclSqlCommand.ExecuteReader())
			{
				while(rclSqlDataReader.Read())
				{
					// A new entity for each row, because the list stores references and reusing
					// one object would make every entry show the last row.
					rclValue = new ClE_Value();

					// The same column mapping and DBNull skipping as in GetValue, so the two
					// methods fill identical sets of properties.
					if(rclSqlDataReader["xv_id"] != DBNull.Value) rclValue.Id = Convert.ToInt32(rclSqlDataReader["xv_id"]);
					if(rclSqlDataReader["xv_symbol"] != DBNull.Value) rclValue.Symbol = Convert.ToString(rclSqlDataReader["xv_symbol"]);
					if(rclSqlDataReader["xv_name"] != DBNull.Value) rclValue.Name = Convert.ToString(rclSqlDataReader["xv_name"]);
					if(rclSqlDataReader["xv_desc"] != DBNull.Value) rclValue.Description = Convert.ToString(rclSqlDataReader["xv_desc"]);
					if(rclSqlDataReader["xv_xd_id"] != DBNull.Value) rclValue.DictionaryId = Convert.ToInt32(rclSqlDataReader["xv_xd_id"]);
					if(rclSqlDataReader["xv_obid"] != DBNull.Value) rclValue.ObjectId = Convert.ToInt32(rclSqlDataReader["xv_obid"]);
					if(rclSqlDataReader["xv_obtype"] != DBNull.Value) rclValue.ObjectType = (E_ObjectType)Convert.ToByte(rclSqlDataReader["xv_obtype"]);
					if(rclSqlDataReader["xv_active"] != DBNull.Value) rclValue.Active = Convert.ToBoolean(rclSqlDataReader["xv_active"]);
					if(rclSqlDataReader["xv_txt1"] != DBNull.Value) rclValue.Text1 = Convert.ToString(rclSqlDataReader["xv_txt1"]);
					if(rclSqlDataReader["xv_txt2"] != DBNull.Value) rclValue.Text2 = Convert.ToString(rclSqlDataReader["xv_txt2"]);
					if(rclSqlDataReader["xv_txt3"] != DBNull.Value) rclValue.Text3 = Convert.ToString(rclSqlDataReader["xv_txt3"]);
					if(rclSqlDataReader["xv_int1"] != DBNull.Value) rclValue.Int1 = Convert.ToInt32(rclSqlDataReader["xv_int1"]);
					if(rclSqlDataReader["xv_int2"] != DBNull.Value) rclValue.Int2 = Convert.ToInt32(rclSqlDataReader["xv_int2"]);
					if(rclSqlDataReader["xv_int3"] != DBNull.Value) rclValue.Int3 = Convert.ToInt32(rclSqlDataReader["xv_int3"]);
					if(rclSqlDataReader["xv_int4"] != DBNull.Value) rclValue.Int4 = Convert.ToInt32(rclSqlDataReader["xv_int4"]);
					if(rclSqlDataReader["xv_int5"] != DBNull.Value) rclValue.Int5 = Convert.ToInt32(rclSqlDataReader["xv_int5"]);
					if(rclSqlDataReader["xv_int6"] != DBNull.Value) rclValue.Int6 = Convert.ToInt32(rclSqlDataReader["xv_int6"]);

					// The filter runs on the client side. With vrpGetOnlyActiveValues false every
					// row is added; with true only rows whose Active is true are added. Example:
					// rows with Active true, false, true give three entries by default and two
					// when filtering. A row with NULL xv_active keeps Active at its initial value,
					// and that value decides whether the row passes.
					if(rclValue.Active || !vrpGetOnlyActiveValues)
					{
						rclValueList.Add(rclValue);
					}
				}
				rclSqlDataReader.Close();
			}

			return rclValueList;
		}

		/// <summary>
		/// Metoda pro vrácení seznamu hodnot daného slovníku a naplněním pro daný očekávaný obsah ( přiřazené / nepřiřazené ).
		/// </summary>
		/// <param name="vrpConnection">Objekt .NET pro připojení k databázi MS SQL.</param>
		/// <param name="vrpDictionaryId">ID slovníku pro zjištění seznamu hodnot.</param>
		/// <param name="vrpDictionaryType">Typ slovníku.</param>
		/// <param name="vrpAssigned">Má se zjistit hodnoty, které jsou přiřazené pro daný slovník (= true) nebo které nejsou přiřazené (= false)?</param>
		/// <returns>Vrací seznam hodnot slovníku s definicemi hodnot.</returns>
		public static List<ClE_Value> GetDictionaryValueList(SqlConnection vrpConnection, Int32 vrpDictionaryId, DictionaryType vrpDictionaryType, Boolean vrpAssigned)
		{
			List<ClE_Value> rclValueList = new List<ClE_Value>();
			ClE_Value rclValue = null;

			SqlCommand rclSqlCommand = new SqlCommand("sp_dic_DictionaryValueList");
			rclSqlCommand.CommandType = CommandType.StoredProcedure;

			SqlParameter rclDictionaryIdParameter = new SqlParameter("@xd_id", SqlDbType.Int);
			rclDictionaryIdParameter.Direction = ParameterDirection.Input;

			// The DictionaryType value is sent in an Int parameter, so the procedure receives the
			// member's number, for example 2 for Color or -1 for Any.
			SqlParameter rclDictionaryTypeParameter = new SqlParameter("@xd_type", SqlDbType.Int);
			rclDictionaryTypeParameter.Direction = ParameterDirection.Input;

			// Chooses which set the procedure returns: values assigned to the dictionary when
			// true, values not assigned when false.
			SqlParameter rclAssignedParameter = new SqlParameter("@assigned", SqlDbType.Bit);
			rclAssignedParameter.Direction = ParameterDirection.Input;

			rclSqlCommand.Parameters.Add(rclDictionaryIdParameter);
			rclSqlCommand.Parameters.Add(rclDictionaryTypeParameter);
			rclSqlCommand.Parameters.Add(rclAssignedParameter);
			rclSqlCommand.Connection = vrpConnection;
			rclDictionaryIdParameter.Value = vrpDictionaryId;
			rclDictionaryTypeParameter.Value = vrpDictionaryType;
			rclAssignedParameter.Value = vrpAssigned;
			
			using(SqlDataReader rclSqlDataReader = rclSqlCommand.ExecuteReader())
			{
				while(rclSqlDataReader.Read())
				{
					// This loop fills fewer columns than GetValue: Text1 to Text3 and Int3 to Int6
					// are never read, so those properties keep their initial values in these
					// entities.
					rclValue = new ClE_Value();

					if(rclSqlDataReader["xv_id"] != DBNull.Value) rclValue.Id = Convert.ToInt32(rclSqlDataReader["xv_id"]);
					if(rclSqlDataReader["xv_symbol"] != DBNull.Value) rclValue.Symbol = Convert.ToString(rclSqlDataReader["xv_symbol"]);
					if(rclSqlDataReader["xv_name"] != DBNull.Value) rclValue.Name = Convert.ToString(rclSqlDataReader["xv_name"]);
					if(rclSqlDataReader["xv_desc"] != DBNull.Value) rclValue.Description = Convert.ToString(rclSqlDataReader["xv_desc"]);
					if(rclSqlDataReader["xv_xd_id"] != DBNull.Value) rclValue.DictionaryId = Convert.ToInt32(rclSqlDataReader["xv_xd_id"]);
					if(rclSqlDataReader["xv_obid"] != DBNull.Value) rclValue.ObjectId = Convert.ToInt32(rclSqlDataReader["xv_obid"]);
					if(rclSqlDataReader["xv_obtype"] != DBNull.Value) rclValue.ObjectType = (E_ObjectType)Convert.ToByte(rclSqlDataReader["xv_obtype"]);
					if(rclSqlDataReader["xv_active"] != DBNull.Value) rclValue.Active = Convert.ToBoolean(rclSqlDataReader["xv_active"]);
					if(rclSqlDataReader["xv_int1"] != DBNull.Value) rclValue.Int1 = Convert.ToInt32(rclSqlDataReader["xv_int1"]);
					if(rclSqlDataReader["xv_int2"] != DBNull.Value) rclValue.Int2 = Convert.ToInt32(rclSqlDataReader["xv_int2"]);

					// Unlike GetValueList there is no Active filter here, and every row the
					// procedure returns is added.
					rclValueList.Add(rclValue);
				}
				rclSqlDataReader.Close();
			}

			return rclValueList;
		}

		/// <summary>
		/// Metoda pro uložení definice hodnoty.
		/// </summary>
		/// <param name="vrpConnection">Objekt .NET pro připojení k databázi MS SQL.</param>
		/// <param name="vrpValue">Entita s definicí hodnoty.</param>
		/// <returns>Vrací uložené ID definice hodnoty.</returns>
		public static Int32 SaveValue(SqlConnection vrpConnection, ClE_Value vrpValue)
		{
			// Sends one value record to the procedure and returns the record ID that the procedure
			// leaves in @xv_id.
			SqlCommand rclSqlCommand = new SqlCommand("sp_dic_ValueSave");
			rclSqlCommand.CommandType = CommandType.StoredProcedure;

			SqlParameter rclIdParameter = new SqlParameter("@xv_id", SqlDbType.Int);
			// InputOutput: the entity's current Id goes in, and the ID the procedure writes comes
			// back through the same parameter after execution.
			rclIdParameter.Direction = ParameterDirection.InputOutput;

			// With a size set, SqlClient sends at most that many characters. The 30 here matches
			// the @symbol parameter in CheckValueSymbol, so a symbol is checked and saved within
			// the same limit.
			SqlParameter rclSymbolParameter = new SqlParameter("@xv_symbol", SqlDbType.VarChar, 30);
			rclSymbolParameter.Direction = ParameterDirection.Input;

			SqlParameter rclNameParameter = new SqlParameter("@xv_name", SqlDbType.VarChar, 100);
			rclNameParameter.Direction = ParameterDirection.Input;

			SqlParameter rclDescriptionParameter = new SqlParameter("@xv_desc", SqlDbType.VarChar, 255);
			rclDescriptionParameter.Direction = ParameterDirection.Input;

			SqlParameter rclDictionaryIdParameter = new SqlParameter("@xv_xd_id", SqlDbType.Int);
			rclDictionaryIdParameter.Direction = ParameterDirection.Input;

			SqlParameter rclObjectIdParameter = new SqlParameter("@xv_obid", SqlDbType.Int);
			rclObjectIdParameter.Direction = ParameterDirection.Input;

			SqlParameter rclObjectTypeParameter = new SqlParameter("@xv_obtype", SqlDbType.TinyInt);
			rclObjectTypeParameter.Direction = ParameterDirection.Input;

			SqlParameter rclActiveParameter = new SqlParameter("@xv_active", SqlDbType.Bit);
			rclActiveParameter.Direction = ParameterDirection.Input;

			SqlParameter rclText1Parameter = new SqlParameter("@xv_txt1", SqlDbType.VarChar, 100);
			rclText1Parameter.Direction = ParameterDirection.Input;

			SqlParameter rclText2Parameter = new SqlParameter("@xv_txt2", SqlDbType.VarChar, 100);
			rclText2Parameter.Direction = ParameterDirection.Input;

			SqlParameter rclText3Parameter = new SqlParameter("@xv_txt3", SqlDbType.VarChar, 100);
			rclText3Parameter.Direction = ParameterDirection.Input;

			// Only Int1 is written. Int2 to Int6 are loaded by GetValue and GetValueList but this
			// method never sends them.
			SqlParameter rclInt1Parameter = new SqlParameter("@xv_int1", SqlDbType.Int);
			rclInt1Parameter.Direction = ParameterDirection.Input;

			SqlParameter rclEditParameter = new SqlParameter("@edit", SqlDbType.Bit);
			rclEditParameter.Direction = ParameterDirection.Input;

			SqlParameter rclUserIdParameter = new SqlParameter("@us_id", SqlDbType.Int);
			rclUserIdParameter.Direction = ParameterDirection.Input;

			SqlParameter rclUserFullNameParameter = new SqlParameter("@usname", SqlDbType.VarChar, 100);
			rclUserFullNameParameter.Direction = ParameterDirection.Input;

			rclSqlCommand.Parameters.Add(rclIdParameter);
			rclSqlCommand.Parameters.Add(rclSymbolParameter);
			rclSqlCommand.Parameters.Add(rclNameParameter);
			rclSqlCommand.Parameters.Add(rclDescriptionParameter);
			rclSqlCommand.Parameters.Add(rclDictionaryIdParameter);
			rclSqlCommand.Parameters.Add(rclObjectIdParameter);
			rclSqlCommand.Parameters.Add(rclObjectTypeParameter);
			rclSqlCommand.Parameters.Add(rclActiveParameter);
			// Int1 is added between Active and Text1. A stored procedure call binds parameters by
			// name, so this order does not matter.
			rclSqlCommand.Parameters.Add(rclInt1Parameter);
			rclSqlCommand.Parameters.Add(rclText1Parameter);
			rclSqlCommand.Parameters.Add(rclText2Parameter);
			rclSqlCommand.Parameters.Add(rclText3Parameter);
			rclSqlCommand.Parameters.Add(rclEditParameter);
			rclSqlCommand.Parameters.Add(rclUserIdParameter);
			rclSqlCommand.Parameters.Add(rclUserFullNameParameter);

			rclSqlCommand.Connection = vrpConnection;
			rclIdParameter.Value = vrpValue.Id;
			// A property that is null gives the parameter a null Value, which SqlClient treats as
			// not supplied (unlike DBNull.Value), so the procedure's own default for that
			// parameter applies, if it has one.
			rclSymbolParameter.Value = vrpValue.Symbol;
			rclNameParameter.Value = vrpValue.Name;
			rclDescriptionParameter.Value = vrpValue.Description;
			rclDictionaryIdParameter.Value = vrpValue.DictionaryId;
			rclObjectIdParameter.Value = vrpValue.ObjectId;
			// An enum in a TinyInt parameter sends its numeric value; GetValue reads the same
			// column back as a byte and casts it to E_ObjectType again.
			rclObjectTypeParameter.Value = vrpValue.ObjectType;
			rclActiveParameter.Value = vrpValue.Active;
			rclInt1Parameter.Value = vrpValue.Int1;
			rclText1Parameter.Value = vrpValue.Text1;
			rclText2Parameter.Value = vrpValue.Text2;
			rclText3Parameter.Value = vrpValue.Text3;
			// @edit is taken from the Id. Id 0 or a negative Id sends false; Id 42 sends true. The
			// caller therefore marks a record as new or existing only through its Id.
			rclEditParameter.Value = vrpValue.Id > 0;
			// The audit fields come from the process-wide Cl_ProgramProperties.User, so a user
			// must be set there before any save; the entity itself carries no user data.
			rclUserIdParameter.Value = Cl_ProgramProperties.User.Id;
			rclUserFullNameParameter.Value = Cl_ProgramProperties.User.FullName;

			// Runs without a transaction, so the record is written as soon as the procedure
			// finishes, whatever the caller does next.
			rclSqlCommand.ExecuteNonQuery();

			// Reads the value left in the InputOutput @xv_id parameter; Convert.ToInt32 throws if
			// the procedure left it NULL.
			return Convert.ToInt32(rclIdParameter.Value);
		}

		/// <summary>
		/// Metoda pro uložení hodnot daného slovníku. Přiřazené a také odebrané.
		/// </summary>
		/// <param name="vrpConnection">Objekt .NET pro připojení k databázi MS SQL.</param>
		/// <param name="vrpDictionaryId">ID slovníku pro uložení hodnot.</param>
		/// <param name="vrpValueToAssign">Seznam hodnot, které se mají přiřadit k danému slovníku.</param>
		/// <param name="vrpValueToRemove">Seznam hodnot, které se mají odebrat od daného slovníku.</param>
		public static void SaveDictionaryValues(SqlConnection vrpConnection, Int32 vrpDictionaryId, List<ClE_Value> vrpValueToAssign, List<ClE_Value> vrpValueToRemove)
		{
			//Zahájení databázové transakce.
			using(SqlTransaction rclSqlTransaction = vrpConnection.BeginTransaction())
			{
				// While the transaction is open, SqlClient rejects any command on this connection
				// that is not given the transaction. That is why both helpers take it as an
				// argument and set it on their commands.
				try
				{
					//Odebrání hodnot slovníku. 
					foreach(ClE_Value rclValue in vrpValueToRemove)
					{
						// All removals run before any assignment, so a value that is in both lists
						// ends up assigned. Example: remove [3] and assign [3, 5] deletes link 3,
						// saves 3, saves 5, then commits.
						DeleteDictionaryValue(vrpConnection, rclSqlTransaction, vrpDictionaryId, rclValue.Id);
					}

					//Přiřazení hodnot slovníku.
					foreach(ClE_Value rclValue in vrpValueToAssign)
					{
						// Only the Id of each listed entity is used; its other properties play no
						// part in the link.
						SaveDictionaryValue(vrpConnection, rclSqlTransaction, vrpDictionaryId, rclValue.Id);
					}

					// Commit is reached only after every delete and save succeeded; two empty
					// lists commit a transaction that changed nothing.
					rclSqlTransaction.Commit();
				}
				catch(SqlException ex)
				{
					// Any failure rolls back every link change made so far in this call and then
					// rethrows. This includes a null list, which throws on enumeration inside the
					// try, and a failing procedure call.
					rclSqlTransaction.Rollback();
					throw ex;
				}
				catch(Exception ex)
				{
					rclSqlTransaction.Rollback();
					throw ex;
				}
			}
		}

		/// <summary>
		/// Metoda pro přiřazení hodnoty k definici slovníku.
		/// </summary>
		/// <param name="vrpConnection">Objekt .NET pro připojení k databázi MS SQL.</param>
		/// <param name="vrpTransaction">Pojmenování pro databázový transakci MS SQL serveru.</param>
		/// <param name="vrpDictionaryId">ID slovníku pro přiřazení hodnoty.</param>
		/// <param name="vrpValueId">ID hodnoty pro přiřazení k definici slovníku.</param>
		public static void SaveDictionaryValue(SqlConnection vrpConnection, SqlTransaction vrpTransaction, Int32 vrpDictionaryId, Int32 vrpValueId)
		{
			// Adds one dictionary-to-value link. The caller's transaction is attached to the
			// command, so the link is committed or rolled back together with the other changes in
			// SaveDictionaryValues.
			SqlCommand rclSqlCommand = new SqlCommand("sp_dic_DictionaryValueSave");
			rclSqlCommand.CommandType = CommandType.StoredProcedure;

			SqlParameter rclIdParameter = new SqlParameter("@xdv_id", SqlDbType.Int);
			rclIdParameter.Direction = ParameterDirection.InputOutput;

			SqlParameter rclDictionaryIdParameter = new SqlParameter("@xdv_xd_id", SqlDbType.Int);
			rclDictionaryIdParameter.Direction = ParameterDirection.Input;

			SqlParameter rclValueIdParameter = new SqlParameter("@xdv_xv_id", SqlDbType.Int);
			rclValueIdParameter.Direction = ParameterDirection.Input;

			SqlParameter rclEditParameter = new SqlParameter("@edit", SqlDbType.Bit);
			rclEditParameter.Direction = ParameterDirection.Input;

			SqlParameter rclUserIdParameter = new SqlParameter("@us_id", SqlDbType.Int);
			rclUserIdParameter.Direction = ParameterDirection.Input;

			SqlParameter rclUserFullNameParameter = new SqlParameter("@usname", SqlDbType.VarChar, 100);
			rclUserFullNameParameter.Direction = ParameterDirection.Input;

			rclSqlCommand.Parameters.Add(rclIdParameter);
			rclSqlCommand.Parameters.Add(rclDictionaryIdParameter);
			rclSqlCommand.Parameters.Add(rclValueIdParameter);
			rclSqlCommand.Parameters.Add(rclEditParameter);
			rclSqlCommand.Parameters.Add(rclUserIdParameter);
			rclSqlCommand.Parameters.Add(rclUserFullNameParameter);

			rclSqlCommand.Connection = vrpConnection;
			rclSqlCommand.Transaction = vrpTransaction;
			// @xdv_id always goes in as 0 and @edit as false, so each call asks the procedure for
			// a new link record and never for an edit of an existing one.
			rclIdParameter.Value = 0;
			rclDictionaryIdParameter.Value = vrpDictionaryId;
			rclValueIdParameter.Value = vrpValueId;
			rclEditParameter.Value = false;
			rclUserIdParameter.Value = Cl_ProgramProperties.User.Id;
			rclUserFullNameParameter.Value = Cl_ProgramProperties.User.FullName;

			rclSqlCommand.ExecuteNonQuery();

			//Načítání vráceného ID záznamu.
			rclIdParameter.Value = Convert.ToInt32(rclIdParameter.Value);
		}

		/// <summary>
		/// Metoda pro odstranění definice hodnoty.
		/// </summary>
		/// <param name="vrpConnection">Objekt .NET pro připojení k databázi MS SQL.</param>
		/// <param name="vrpId">ID odstraňované definice hodnoty.</param>
		public static void DeleteValue(SqlConnection vrpConnection, Int32 vrpId)
		{
			// Deletes a value record by its ID, outside any transaction. Unlike the save methods,
			// it sends only the user ID and not the user's full name.
			SqlCommand rclSqlCommand = new SqlCommand("sp_dic_ValueDelete");
			rclSqlCommand.CommandType = CommandType.StoredProcedure;

			SqlParameter rclIdParameter = new SqlParameter("@xv_id", SqlDbType.Int);
			rclIdParameter.Direction = ParameterDirection.Input;

			SqlParameter rclUserIdParameter = new SqlParameter("@us_id", SqlDbType.Int);
			rclUserIdParameter.Direction = ParameterDirection.Input;

			rclSqlCommand.Parameters.Add(rclIdParameter);
			rclSqlCommand.Parameters.Add(rclUserIdParameter);

			rclSqlCommand.Connection = vrpConnection;
			rclIdParameter.Value = vrpId;
			rclUserIdParameter.Value = Cl_ProgramProperties.User.Id;

			// Nothing is read back, so the caller cannot tell whether a row existed; only errors
			// raised by the procedure reach the caller as exceptions.
			rclSqlCommand.ExecuteNonQuery();
		}

		/// <summary>
		/// Metoda pro odstranění hodnoty z definice slovníku.
		/// </summary>
		/// <param name="vrpConnection">Objekt .NET pro připojení k databázi MS SQL.</param>
		/// <param name="vrpTransaction">Pojmenování pro databázový transakci MS SQL serveru.</param>
		/// <param name="vrpDictionaryId">ID slovníku pro odebrání hodnoty.</param>
		/// <param name="vrpValueId">ID definice hodnoty pro odebrání.</param>
		public static void DeleteDictionaryValue(SqlConnection vrpConnection, SqlTransaction vrpTransaction, Int32 vrpDictionaryId, Int32 vrpValueId)
		{
			// Removes a link by the pair of dictionary ID and value ID and not by the link's own
			// ID, so SaveDictionaryValues can unlink a value knowing only the two IDs.
			SqlCommand rclSqlCommand = new SqlCommand("sp_dic_DictionaryValueDelete");
			rclSqlCommand.CommandType = CommandType.StoredProcedure;

			SqlParameter rclDictionaryIdParameter = new SqlParameter("@xdv_xd_id", SqlDbType.Int);
			rclDictionaryIdParameter.Direction = ParameterDirection.Input;

			SqlParameter rclValueIdParameter = new SqlParameter("@xdv_xv_id", SqlDbType.Int);
			rclValueIdParameter.Direction = ParameterDirection.Input;

			SqlParameter rclUserIdParameter = new SqlParameter("@us_id", SqlDbType.Int);
			rclUserIdParameter.Direction = ParameterDirection.Input;

			rclSqlCommand.Parameters.Add(rclDictionaryIdParameter);
			rclSqlCommand.Parameters.Add(rclValueIdParameter);
			rclSqlCommand.Parameters.Add(rclUserIdParameter);

			rclSqlCommand.Connection = vrpConnection;
			// The caller's transaction is attached here, so a later failure in
			// SaveDictionaryValues also rolls back this delete.
			rclSqlCommand.Transaction = vrpTransaction;
			rclDictionaryIdParameter.Value = vrpDictionaryId;
			rclValueIdParameter.Value = vrpValueId;
			rclUserIdParameter.Value = Cl_ProgramProperties.User.Id;

			rclSqlCommand.ExecuteNonQuery();
		}

		/// <summary>
		/// Metoda pro kontrolu platnosti zkratky hodnoty.
		/// </summary>
		/// <param name="vrpConnection">Objekt .NET pro připojení k databázi MS SQL.</param>
		/// <param name="vrpDictionaryId">Id slovníku pro zachování platnosti zkratky.</param>
		/// <param name="vrpValueId">Id hodnoty pro zachování platnosti zkratky.</param>
		/// <param name="vrpSymbol">Zkratka pro kontrolu.</param>
		/// <returns>Vrací true, pokud zkratka ještě neexistuje.</returns>
		public static Boolean CheckValueSymbol(SqlConnection vrpConnection, Int32 vrpDictionaryId, Int32 vrpValueId, String vrpSymbol)
		{
			// Asks the procedure about a symbol within one dictionary and also passes the value's
			// own ID. The result is the @exists output bit.
			SqlCommand rclSqlCommand = new SqlCommand("sp_dic_ValueSymbolCheck");
			rclSqlCommand.CommandType = CommandType.StoredProcedure;
			// The connection is set before the parameters here, unlike in the other methods; the
			// order has no effect because nothing runs until ExecuteNonQuery.
			rclSqlCommand.Connection = vrpConnection;

			SqlParameter rclDictionaryIdParameter = new SqlParameter("@xd_id", SqlDbType.Int);
			rclDictionaryIdParameter.Direction = ParameterDirection.Input;

			SqlParameter rclValueIdParameter = new SqlParameter("@xv_id", SqlDbType.Int);
			rclValueIdParameter.Direction = ParameterDirection.Input;

			SqlParameter rclSymbolParameter = new SqlParameter("@symbol", SqlDbType.VarChar, 30);
			rclSymbolParameter.Direction = ParameterDirection.Input;

			SqlParameter rclExistsParameter = new SqlParameter("@exists", SqlDbType.Bit);
			// Output only: no value is sent in, and the procedure sets the bit.
			rclExistsParameter.Direction = ParameterDirection.Output;

			rclSqlCommand.Parameters.Add(rclDictionaryIdParameter);
			rclSqlCommand.Parameters.Add(rclValueIdParameter);
			rclSqlCommand.Parameters.Add(rclSymbolParameter);
			rclSqlCommand.Parameters.Add(rclExistsParameter);

			rclDictionaryIdParameter.Value = vrpDictionaryId;
			rclValueIdParameter.Value = vrpValueId;
			rclSymbolParameter.Value = vrpSymbol;
			rclSqlCommand.ExecuteNonQuery();

			// Returns @exists as a Boolean, so true means the procedure set the bit; if the
			// procedure leaves the output NULL, Convert.ToBoolean throws.
			return Convert.ToBoolean(rclExistsParameter.Value);
		}

		#endregion
	}
}
