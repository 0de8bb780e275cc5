/*
 * Defines a list-based lookup contract over ClE_ExtendedOwnField that also exposes a read-only
 * object type and a read-only field type.
 */
using elmeTia.Controls.BaseForms.Interface;
using elmeTia.Dictionary.ExtendedOwnField.Entity;
using elmeTia.Dictionary.ExtendedOwnField.Utilities;

namespace elmeTia.Dictionary.ExtendedOwnField.Interface
{
	public interface I_ExtendedOwnFieldLookUpEdit : I_BaseList<ClE_ExtendedOwnField>
	{
		E_ExtendedOwnFieldObjectType ObjectType { get; }

		E_ExtendedOwnFieldType FieldType { get; }
	}
}
