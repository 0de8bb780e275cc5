namespace elmeTia.Dictionary.Payment.Entity
{
    /// <summary>
    /// Płatność wybierana w I_PaymentLookUp.
    /// </summary>
    public class ClE_Payment
    {
    }
}
