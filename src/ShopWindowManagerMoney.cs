/*
 * Lists every in-app purchase entry as a tappable item, shows the tapped entry's text and image,
 * and passes its id to IAPManager.PurchaseManager.Buy when the buy button is clicked. Each item is
 * named after its entry's Id, which SelectedMoney uses to look the entry up again.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.IAP;

public class ShopWindowManagerMoney : MonoBehaviour
{
    public GameObject moneyPref;
    public GameObject moneyContent;

    public tk2dTextMesh diskrtiption;

    public tk2dUIItem buy;

    public tk2dSprite image;

    List<GameObject> moneyGO;

    IAPInformation selectedMoney;

    public tk2dTextMesh moneyCount;
    public tk2dTextMesh gemsCount;

    Alarms alarms = new Alarms();
    void Start()
    {
        MakeMoneyContent();
        for (int i = 0; i < moneyGO.Count; i++)
        {
            moneyGO[i].GetComponent<tk2dUIItem>().OnUpUIItem += SelectedMoney;
        }
        buy.OnClick += buyMoney;
        // The third item is selected at start, so IAPs needs at least three entries.
        SelectedMoney(moneyGO[2].GetComponent<tk2dUIItem>());
    }

    void MakeMoneyContent()
    {
        if (moneyGO != null)
        {
            int l = moneyGO.Count;
            for (int i = 0; i < l; i++)
            {
                Destroy(moneyGO[i]);
            }
        }
        moneyGO = new List<GameObject>();

        int p =IAPInformation.IAPs.Length;
        for (int i = 0; i < p; i++)
        {
            GameObject obj = Instantiate(moneyPref) as GameObject;
            obj.transform.parent = moneyContent.transform;
            // Items sit 15 units apart, starting at x -25: −25, −10, 5, and so on.
            obj.transform.localPosition = new Vector3(-25 + 15 * moneyGO.Count, -2, 0);
            obj.name = IAPInformation.IAPs[i].Id;
            obj.GetComponentInChildren<tk2dSprite>().SetSprite(IAPInformation.IAPs[i].Image);
            // Payment-method entries show no profit text, and their sprite is shifted 3 units to
            // the right.
            if (IAPInformation.IAPs[i].Type == (int)IAPType.PaymentMethod)
            {
                obj.GetComponentInChildren<tk2dSprite>().transform.localPosition += new Vector3(3f, 0f, 0f);
                obj.GetComponentInChildren<tk2dTextMesh>().text = string.Empty;
            }
            else
            {
                obj.GetComponentInChildren<tk2dTextMesh>().text = IAPInformation.IAPs[i].Profit.ToString();
            }
            moneyGO.Add(obj);
        }
    }

    void buyMoney()
    {
        IAPManager.PurchaseManager.Buy(selectedMoney.Id);
        
    }

    void SelectedMoney(tk2dUIItem a)
    {
       selectedMoney = GetInfoById(a.name);
       // Bank and Coin entries show their Profit. A payment method shows Profit as an int, then a
       // fixed 1000000 after a blank line. Any other type leaves the previous text in place.
       switch (selectedMoney.Type)
       {
           case (int)IAPType.Bank:
           {
                diskrtiption.text = selectedMoney.Profit.ToString();
               break;
           }
           case (int)IAPType.Coin:
           {
                diskrtiption.text = selectedMoney.Profit.ToString();
               break;
           }
           case (int)IAPType.PaymentMethod:
           {
               int money = (int)selectedMoney.Profit;
               int gem = 1000000;
               diskrtiption.text = money +"\n\n" + gem;

               break;
           }
       }
       image.SetSprite(selectedMoney.Image);
    }

    

    IAPInformation GetInfoById(string a)
    {
        return IAPInformation.IAPs.Where(i => i.Id == a).FirstOrDefault();
    }
}
