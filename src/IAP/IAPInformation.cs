namespace Assets.Scripts.IAP
{
    /// <summary>
    /// A pack of the store. Type is an IAPType; Bank packs give gems, the others money.
    /// </summary>
    public class IAPInformation
    {
        public string Id;
        public string Image;
        public int Type;
        public float Profit;

        public static IAPInformation[] IAPs =
        {
            new IAPInformation { Id = "gems_50", Image = "gems1", Type = (int)IAPType.Bank, Profit = 50 },
            new IAPInformation { Id = "money_5000", Image = "money1", Type = (int)IAPType.Coin, Profit = 5000 },
            new IAPInformation { Id = "money_20000", Image = "money2", Type = (int)IAPType.Coin, Profit = 20000 },
            new IAPInformation { Id = "money_pass", Image = "card", Type = (int)IAPType.PaymentMethod, Profit = 100000 },
        };
    }
}
