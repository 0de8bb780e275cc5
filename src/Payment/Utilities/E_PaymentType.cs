/*
 * Payment kinds with implicit values, from Posponed at 0 to Credit at 3.
 */
namespace elmeTia.Dictionary.Payment.Utilities
{
    public enum E_PaymentType
    {
        Posponed,
        CardSale,
        CardPurchase,
        Credit
    }
}
