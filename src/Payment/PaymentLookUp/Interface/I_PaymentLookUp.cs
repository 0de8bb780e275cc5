/*
 * A list contract over ClE_Payment items that adds a readable, settable payment type.
 */
using elmeTia.Controls.BaseForms.Interface;
using elmeTia.Dictionary.Payment.Entity;
using elmeTia.Dictionary.Payment.Utilities;

namespace elmeTia.Dictionary.Payment.PaymentLookUp.Interface
{
    public interface I_PaymentLookUp : I_BaseList<ClE_Payment>
    {
        E_PaymentType PaymentType { get; set; }
    }
}
