/*
 * Kinds of store pack: IAPManager gives gems for Bank and money for the others.
 */
namespace Assets.Scripts.IAP
{
    public enum IAPType
    {
        Bank,
        Coin,
        PaymentMethod
    }
}
