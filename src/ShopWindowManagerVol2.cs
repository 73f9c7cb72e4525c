/*
 * Switches the shop's three tab contents by activating one and deactivating the other two, and
 * separately records the last weapon item passed to SelectedWeapon.
 */
using UnityEngine;

/// <summary>
/// The shop's tabs: each Select shows its tab's content and hides the others.
/// </summary>
public class ShopWindowManagerVol2 : MonoBehaviour
{
    public GameObject moneyContent;
    public GameObject weaponContent;
    public GameObject personalContent;

    public tk2dUIItem selectedWeapon;

    public void SelectMoneyType()
    {
        ShowContent(moneyContent);
    }

    public void SelectWeaponType()
    {
        ShowContent(weaponContent);
    }

    public void SelectPersonalType()
    {
        ShowContent(personalContent);
    }

    public void SelectedWeapon(tk2dUIItem weapon)
    {
        selectedWeapon = weapon;
    }

    void ShowContent(GameObject content)
    {
        // Tabs are compared by reference, so a content that is none of the three hides all of
        // them.
        moneyContent.SetActive(content == moneyContent);
        weaponContent.SetActive(content == weaponContent);
        personalContent.SetActive(content == personalContent);
    }
}
