/*
 * A lookup control for dictionary values (ClE_Value) that can be placed from the designer toolbox.
 * Loading and display are left to ClP_DictionaryLookUpEdit, which the base class obtains through
 * CreatePresenter. ProgramId, DictionaryType and DictionaryTypeId appear as settings under the
 * elmeTia category in the property grid.
 */
using System.Collections.Generic;
using System.ComponentModel;
using elmeTia.Controls.BaseLookUp.View;
using elmeTia.Dictionary.Dictionary.Entity;
using elmeTia.Dictionary.Dictionary.Interface;
using elmeTia.Dictionary.Dictionary.Utilities;
using elmeTia.Controls.BaseLookUp.Presenter;
using elmeTia.Dictionary.Dictionary.Presenter;
using elmeTia.Utilities;

namespace elmeTia.Dictionary.Dictionary.View
{
   [ToolboxItem(true)]
   public class Cl_DictionaryLookUpEdit : Cl_BaseLookUpEdit<ClE_Value>, I_DictionaryLookUpEdit
   {
      /// <summary>
      /// Called by Cl_BaseLookUpEdit to get its presenter. It passes this control in as the view
      /// the presenter works against.
      /// </summary>
      protected override ClP_BaseLookUp<ClE_Value> CreatePresenter()
      {
          return new ClP_DictionaryLookUpEdit(this);
      }

      /// <summary>
      /// DefaultValue only tells the designer which value it need not serialize. The runtime
      /// starting value is still the type's default.
      /// </summary>
      [Browsable(true)]
      [Category("elmeTia")]
      [Description("ID programu")]
      [DefaultValue(0)]
      public int ProgramId { get; set; }

      [Browsable(true)]
      [Category("elmeTia")]
      [Description("Typ słownika (kolumna xd_type z tabeli tb_dic_Dictionary")]
      [DefaultValue(typeof(DictionaryType), "None")]
      public DictionaryType DictionaryType { get; set; }

      [Browsable(true)]
      [Category("elmeTia")]
      [Description("Id typu słownika (kolumna xd_type z tabeli tb_dic_Dictionary. Brane pod uwagę przed DictionaryType.")]
      [DefaultValue(0)]
      public int DictionaryTypeId { get; set; }
   }
}
