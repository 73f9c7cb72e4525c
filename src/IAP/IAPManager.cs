using UnityEngine;
using System.Linq;

namespace Assets.Scripts.IAP
{
    public class IAPManager
    {
        public static IAPManager PurchaseManager = new IAPManager();

        /// <summary>
        /// Asks the store for the pack. When paid, Bank packs add Profit to Gem and the others to
        /// Money, and the player is saved.
        /// </summary>
        public void Buy(string id)
        {
            IAPInformation pack = IAPInformation.IAPs.First(i => i.Id == id);
            if (!Store.Purchase(id))
            {
                Debug.Log("Purchase of " + id + " failed");
                return;
            }
            if (pack.Type == (int)IAPType.Bank)
            {
                PlayerInformation.SharedInformation.Gem += (int)pack.Profit;
            }
            else
            {
                PlayerInformation.SharedInformation.Money += (int)pack.Profit;
            }
            PlayerInformation.SharedInformation.Save(true);
        }
    }
}
