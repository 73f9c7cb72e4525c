/*
 * Builds the buff shop from every priced buff, shows the details and a level-scaled price for the
 * tapped buff, and buys it with gems or money. Item objects are named "buff_" plus the buff id,
 * and SelectedBuff reads the id back from that name. BuyBuff then either restarts the timer of an
 * owned buff or stores a new BuffState with a copy of the buff in PlayerInformation.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class ShopWindowManagerBuffs : MonoBehaviour
{
    public tk2dTextMesh purceGemCount;
    public tk2dTextMesh purceMoneyCount;

    public tk2dTextMesh buffName;
    public tk2dTextMesh diskription;
    public tk2dTextMesh price;

    public tk2dSprite image;

    public tk2dUIItem buy;

    public GameObject buffPref;
    public GameObject buffsContent;

    List<GameObject> buffsGO;

    public BuffInformation selectedBuff;

    public ShopWindowManagerVol2 shopManager;

    Alarms alarms = new Alarms();
    // Use this for initialization
    void Start()
    {
        MakeBuffsContent();

        for (int i = 0; i < buffsGO.Count; i++)
        {
            buffsGO[i].GetComponent<tk2dUIItem>().OnUpUIItem += SelectedBuff;
        }
        buy.OnClick += BuyBuff;

        // The first item is selected at start, so at least one buff with a non-zero price must
        // exist.
        SelectedBuff(buffsGO[0].GetComponent<tk2dUIItem>());

    }

    void SelectedBuff(tk2dUIItem a)
    {
        // Reads only the sixth character of the name, the first digit after "buff_"; for example,
        // "buff_3" gives id 3.
        int i = int.Parse(a.name[5].ToString());
        Debug.Log("Selected buff id = " + i);
        selectedBuff = GetBuffInfoID(i);
        image.SetSprite("buff_"+i.ToString());
       
        buffName.text = selectedBuff.Name;

        Debug.Log("selectedBuff.Description" + selectedBuff.Description);
        diskription.text = selectedBuff.Description;


        // The sign of the stored price picks the currency, negative for gems, and the amount is
        // recomputed from Level. At Level 3 that is 10·3−9 = 21 gems, kept as −21, or 4000·3−3000
        // = 9000 money. From Level 1 up, both formulas keep the sign, so reselecting a buff gives
        // the same currency.
        if (selectedBuff.Price < 0)
        {
            selectedBuff.Price = -(10 * PlayerInformation.SharedInformation.Level - 9);
        }
        else
        {
            
            selectedBuff.Price = 4000 * PlayerInformation.SharedInformation.Level - 3000;
        }
        if (selectedBuff.Price < 0)
        {
            price.text = (-selectedBuff.Price).ToString();
            price.GetComponentInChildren<tk2dSprite>().SetSprite("gem1");
        }
        else
        {
            price.text = selectedBuff.Price.ToString();
            price.GetComponentInChildren<tk2dSprite>().SetSprite("money1");
        }
    }

    void BuyBuff()
    {
        Debug.Log("buy buff id = " + selectedBuff.Id);
        // Affordability is checked in the currency given by the price's sign, with a gem price
        // negated back to a positive amount.
        if (selectedBuff.Price < 0 && -selectedBuff.Price <= PlayerInformation.SharedInformation.Gem
            || selectedBuff.Price > 0 && selectedBuff.Price <= PlayerInformation.SharedInformation.Money)
        {
            if (selectedBuff.Price < 0)
            {
                PlayerInformation.SharedInformation.Gem -= -selectedBuff.Price;
            }
            else
            {
                PlayerInformation.SharedInformation.Money -= selectedBuff.Price;
            }
            // An owned buff does not stack: its BuffTime is reset to now, and no new state or
            // analytics event is added.
            if (!UpdateTimeIfIHaveBuff(selectedBuff.Id))
            {
                BuffState state = new BuffState();
                state.Information = new BuffInformation();
                // The state gets a field-by-field copy of the selected buff, including the current
                // level-based price.
                Clone(state.Information, selectedBuff);
                state.BuffTime = System.DateTime.Now;
                PlayerInformation.SharedInformation.BuffStates.Add(state);
                GA.API.Design.NewEvent("Player:BuyBuff:" + state.Information.Id);
            }
        }
        else
        {
            // On any object other than the one named BeginPlayWindow, a failed purchase also
            // switches the shop to its money tab.
            if (this.gameObject.name != "BeginPlayWindow")
            { 
            shopManager.SelectMoneyType();
            }
            if (selectedBuff.Price < 0)
            {
                StartCoroutine(alarms.NoMoney(purceGemCount.GetComponentInChildren<tk2dTextMesh>(), Color.red, 0.1f, 3));
               
            }
            else
            {
                StartCoroutine(alarms.NoMoney(purceMoneyCount.GetComponentInChildren<tk2dTextMesh>(), Color.red, 0.1f, 3));
            }
        }

    }

    void MakeBuffsContent()
    {
        if (buffsGO != null)
        {
            int l = buffsGO.Count;
            for (int i = 0; i < l; i++)
            {
                Destroy(buffsGO[i]);
            }
        }
        buffsGO = new List<GameObject>();

        // Buffs with a price of 0 get no item; the rest are laid out 10 units apart, starting at x
        // -20 (−20, −10, 0, …).
        List<BuffInformation> b = BuffInformation.Buffs.Where(x => x.Price != 0).ToList();
        int p = b.Count;
        for (int i = 0; i < p; i++)
        {
            GameObject obj = Instantiate(buffPref) as GameObject;
            obj.transform.parent = buffsContent.transform;
            obj.transform.localPosition = new Vector3(-20 + 10 * buffsGO.Count, -1, 0);
            obj.name = "buff_" + b[i].Id;
            obj.GetComponentInChildren<tk2dSlicedSprite>().SetSprite(obj.name);
            buffsGO.Add(obj);
        }
    }

    BuffInformation GetBuffInfoID(int id)
    {
        return BuffInformation.Buffs.Where(b => b.Id == id).FirstOrDefault();
    }

    bool UpdateTimeIfIHaveBuff(int id)
    {
        bool f = false;
        int n = PlayerInformation.SharedInformation.BuffStates.Count;
        // The loop stops at the first state whose id matches.
        for (int i = 0; !f && i < n; i++)
        {
            if (PlayerInformation.SharedInformation.BuffStates[i].Information.Id == id)
            {
                Debug.Log("PlayerInformation.SharedInformation.BuffStates[i].BuffTime = " + PlayerInformation.SharedInformation.BuffStates[i].BuffTime);
                PlayerInformation.SharedInformation.BuffStates[i].BuffTime = System.DateTime.Now;
                Debug.Log("PlayerInformation.SharedInformation.BuffStates[i].BuffTime = " + PlayerInformation.SharedInformation.BuffStates[i].BuffTime);
                f = true;
            }
        }
        return f;
    }

    void Clone(BuffInformation a, BuffInformation b)
    {
        a.ActiveTime = b.ActiveTime;
        a.ActiveTimeString = b.ActiveTimeString;
        a.Bonus = b.Bonus;
        a.Description = b.Description;
        a.Id = b.Id;
        a.Name = b.Name;
        a.Type = b.Type;
        a.Price = b.Price;
    }
}
