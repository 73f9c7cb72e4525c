/*
 * Sells medicine for gems and bullets in packs of 100 for money, writing directly to
 * PlayerInformation and refreshing the matching count label after every attempt, whether it
 * succeeds or fails.
 */
using UnityEngine;

public class ShopWindowManagerAmmAndMedecine : MonoBehaviour
{

    public tk2dTextMesh purceGemCount;
    public tk2dTextMesh purceMoneyCount;
    public tk2dTextMesh ammCount;
    public tk2dTextMesh medecineCount;

    public tk2dUIItem ammBuy;
    public tk2dUIItem medecineBuy;

    public tk2dTextMesh bagSize;

    public int AmmCost = 0;
    public int MedecineCost = 0;

    
    Alarms alarms = new Alarms();
    // Use this for initialization
    void Start()
    {
       
        ammBuy.OnClick += BuyAmm;
        medecineBuy.OnClick += BuyMed;

      
       
        medecineCount.text = PlayerInformation.SharedInformation.MedecineCount.ToString();
        ammCount.text = PlayerInformation.SharedInformation.BulletCount.ToString();

    }
    void BuyMed()
    {


        // Medicine has no cap, so only the gem balance is checked.
        if (PlayerInformation.SharedInformation.Gem >= MedecineCost)
        {
            PlayerInformation.SharedInformation.MedecineCount++;
            PlayerInformation.SharedInformation.Gem -= MedecineCost;
        }
        else
        {
            // A failed purchase runs the Alarms.NoMoney coroutine in red on the gem label.
            StartCoroutine(alarms.NoMoney(purceGemCount.GetComponentInChildren<tk2dTextMesh>(), Color.red, 0.1f, 3));
        }
        medecineCount.text = PlayerInformation.SharedInformation.MedecineCount.ToString();
    }

    void BuyAmm()
    {


        // A pack needs both enough money and room under MaxBulletCount. A full bag is reported
        // before a lack of money: at 450 of 500 bullets the bag warning shows even with enough
        // funds, after the sibling ShopWindowManagerVol2 switches to its personal tab.
        if (PlayerInformation.SharedInformation.Money >= AmmCost && PlayerInformation.SharedInformation.BulletCount + 100 <= PlayerInformation.SharedInformation.MaxBulletCount)
        {
            PlayerInformation.SharedInformation.BulletCount += 100;
            PlayerInformation.SharedInformation.Money -= AmmCost;
        }
        else if (PlayerInformation.SharedInformation.BulletCount + 100 > PlayerInformation.SharedInformation.MaxBulletCount)
        {
            this.gameObject.GetComponent<ShopWindowManagerVol2>().SelectPersonalType();
            StartCoroutine(alarms.NoMoney(bagSize, Color.red, 0.1f, 3));
        }
        else
        {
            StartCoroutine(alarms.NoMoney(purceMoneyCount.GetComponentInChildren<tk2dTextMesh>(), Color.red, 0.1f, 3));
        }
        ammCount.text = PlayerInformation.SharedInformation.BulletCount.ToString();
    }
}
