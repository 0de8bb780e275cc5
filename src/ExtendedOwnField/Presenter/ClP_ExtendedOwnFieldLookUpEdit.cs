/*
 * The presenter behind the extended-field lookup control. It defines a single visible column and
 * binds Name as the display text and Id as the value. It loads its list from ClM_ExtendedOwnField
 * using the object type and field type that the view exposes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using elmeTia.Dictionary.ExtendedOwnField.Entity;
using elmeTia.Controls.BaseLookUp.Presenter;
using elmeTia.Dictionary.ExtendedOwnField.Interface;
using elmeTia.Dictionary.ExtendedOwnField.Manager;
namespace elmeTia.Dictionary.ExtendedOwnField.Presenter
{
   public class ClP_ExtendedOwnFieldLookUpEdit : ClP_BaseLookUp<ClE_ExtendedOwnField>
   {
      public ClP_ExtendedOwnFieldLookUpEdit(I_ExtendedOwnFieldLookUpEdit vrpView)
         : base(vrpView)
      {
         AddColumn(GetProperty<String>(p => p.Name), "Nazwa pola");
      }

      public override void LoadDataSource()
      {
         // Loading is refused until an object type is chosen, and the ArgumentException reaches
         // whoever triggered the load.
         if (View.ObjectType == ExtendedOwnField.Utilities.E_ExtendedOwnFieldObjectType.None)
            throw new ArgumentException("Należy wybrać typ obiektu pola rozszerzonego");

         // ToList makes the data source a complete list read over the shared connection.
         View.DataSource = new ClM_ExtendedOwnField()
            .ExtendedFieldLoad(View.ObjectType, View.FieldType).ToList();
      }

      protected override PropertyInfo DisplayMember
      {
         get { return GetProperty<String>(p => p.Name); }
      }

      protected override PropertyInfo ValueMember
      {
         get { return GetProperty<Int32>(p => p.Id); }
      }

      protected override string NullText { get { return "Wybierz pole rozszerzone"; } }

      public I_ExtendedOwnFieldLookUpEdit View
      {
         // Returns null if vrcView is not an I_ExtendedOwnFieldLookUpEdit. The constructor only
         // accepts that interface, though.
         get { return vrcView as I_ExtendedOwnFieldLookUpEdit; }
      }
   }
}
