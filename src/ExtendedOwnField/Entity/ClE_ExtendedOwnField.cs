/*
 * A plain data holder for one extended field definition, filled row by row by
 * ClM_ExtendedOwnField.ExtendedFieldLoad.
 */
namespace elmeTia.Dictionary.ExtendedOwnField.Entity
{
   public class ClE_ExtendedOwnField
   {
      public int Id { get; set; }

      public string FieldName { get; set; }

      public string Name { get; set; }

      public bool IsRequred { get; set; }

      public int ObjectType { get; set; }

      public int Type { get; set; }
   }
}
