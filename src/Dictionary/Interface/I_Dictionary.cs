using System;
using System.Collections.Generic;
using elmeTia.Controls.BaseForms.Interface;
using elmeTia.Dictionary.Dictionary.Entity;
using elmeTia.Dictionary.Dictionary.Utilities;

namespace elmeTia.Dictionary.Dictionary.Interface
{
	/// <summary>
	/// Formulář pro výpis definic slovníků.
	/// </summary>
	internal interface I_DictionaryList
	{
		List<ClE_Dictionary> DictionaryDataSource { set; }
		ClE_Dictionary SelectedDictionary { get; }
		/// <summary>
		/// Settable so the form can be switched to another dictionary kind.
		/// </summary>
		DictionaryType DictionaryType { get; set; }
		Int32 ProgramId { get; }
	}

	/// <summary>
	/// Rozhraní pro položku DictionaryLookUpEdit.
	/// </summary>
	public interface I_DictionaryLookUpEdit : I_BaseList<ClE_Value>
	{
		Int32 ProgramId { get; }
		DictionaryType DictionaryType { get; }
		/// <summary>
		/// Kept beside DictionaryType as a separate numeric identifier.
		/// </summary>
		Int32 DictionaryTypeId { get; }
	}

	/// <summary>
	/// Formulář pro zadání definice slovníku.
	/// </summary>
	internal interface I_DictionarySave
	{
		ClE_Dictionary Dictionary { get; }
		Int32 ProgramId { get; }
	}

	/// <summary>
	/// Formulář pro výpis hodnot.
	/// </summary>
	internal interface I_ValueList
	{
		List<ClE_Value> ValueDataSource { set; }
		ClE_Value SelectedValue { get; }
		DictionaryType DictionaryType { get; set; }
		ClE_Dictionary Dictionary { get; set; }
		Int32 ProgramId { get; }
	}

	/// <summary>
	/// Formulář pro zadání definice hodnoty.
	/// </summary>
	internal interface I_ValueSave
	{
		ClE_Value Value { get; }
		ClE_Dictionary Dictionary { get; }
		/// <summary>
		/// Lets the caller run the symbol uniqueness check only when the symbol was edited.
		/// </summary>
		Boolean IsSymbolChanged { get; }
	}
}
