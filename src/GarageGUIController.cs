/*
 * Switches the garage controls: a locked car shows the price label, buy button and lock icon and
 * hides select, an unlocked car the reverse, and CarSelected then hides select for the car already
 * chosen.
 */
using UnityEngine;

public class GarageGUIController : MonoBehaviour
{
    public GameObject selectBtn;
    public GameObject priceLbl;
    public GameObject buyBtn;
    public GameObject lockIcon;


    private string prefacePrice = "Price: ";

    public void CarLocked(bool locked)
    {
        this.selectBtn.SetActive(!locked);
        this.priceLbl.SetActive(locked);
        this.buyBtn.SetActive(locked);
        this.lockIcon.SetActive(locked);
    }

    public void SetPrice(int price)
    {
        this.priceLbl.GetComponent<UnityEngine.UI.Text>().text = this.prefacePrice + price;
    }

    public void CarSelected(bool selected)
    {
        this.selectBtn.SetActive(!selected);
    }
}
