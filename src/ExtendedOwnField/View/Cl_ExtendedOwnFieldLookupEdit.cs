/*
 * A lookup control, placed from the designer, for picking one extended field definition. Its
 * ObjectType and FieldType settings decide which definitions ClP_ExtendedOwnFieldLookUpEdit loads,
 * and the value it carries is the field's Id.
 */
using System.Collections.Generic;
using System.ComponentModel;
using elmeTia.Controls.BaseLookUp.View;
using elmeTia.Dictionary.ExtendedOwnField.Entity;
using elmeTia.Dictionary.ExtendedOwnField.Interface;
using elmeTia.Dictionary.ExtendedOwnField.Utilities;
using elmeTia.Controls.BaseLookUp.Presenter;
using elmeTia.Dictionary.ExtendedOwnField.Presenter;
using elmeTia.Utilities;

namespace elmeTia.Dictionary.ExtendedOwnField.View
{
   [ToolboxItem(true)]
   public class Cl_ExtendedOwnFieldLookUpEdit : Cl_BaseLookUpEdit<ClE_ExtendedOwnField>, I_ExtendedOwnFieldLookUpEdit
   {
      /// <summary>
      /// Gives the base class a presenter bound to this control. The presenter reads ObjectType and
      /// FieldType from it each time it loads.
      /// </summary>
      protected override ClP_BaseLookUp<ClE_ExtendedOwnField> CreatePresenter()
      {
          return new ClP_ExtendedOwnFieldLookUpEdit(this);
      }

      /// <summary>
      /// Typ obiektu, dla którego mają zostać wczytane pola rozszerzone
      /// </summary>
      [Browsable(true)]
      [Category("elmeTia")]
      [Description("Wyświetlane będą pola rozszerzone wybranego obiektu")]
      public E_ExtendedOwnFieldObjectType ObjectType { get; set; }

      /// <summary>
      /// If left unset, FieldType holds its enum's default value. The presenter passes that value
      /// to the manager as it is.
      /// </summary>
      [Browsable(true)]
      [Category("elmeTia")]
      [Description("Wyświetlane będą pola rozszerzone wybranego typu")]
      public E_ExtendedOwnFieldType FieldType { get; set; }
   }
}
