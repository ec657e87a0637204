/*
 * Tests for the garage scene. The constructor stores a balance of 1000 with its checksum and
 * registers a garage scene, built by Build (which AdsTests reuses), and an empty menu scene. It
 * then loads the garage. Each test presses the GarageController buttons and uses AssertShown to
 * check that exactly one car is active and that the lock icon, buy button, price label and select
 * button match its state. It also checks PlayerPrefs, the balance text and the level that is then
 * loaded.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Garage: cars on show in turn, locked ones with their price, bought with the balance,
/// selected for the race.
/// </summary>
public class GarageTests : SceneTest
{
    private GarageController garage;
    private GarageGUIController gui;

    public GarageTests()
    {
        PlayerPrefs.SetInt("money", 1000);
        // Stores the Md5Sum of the same amount under Utilities.moneyVerifyField, so the balance
        // and its checksum agree.
        PlayerPrefs.SetString(Utilities.moneyVerifyField, Utilities.Md5Sum("1000"));
        Host.Register("garage", Build);
        Host.Register("menu", () => { });
        this.Load();
    }

    /// <summary>
    /// The garage scene: car 0 open, car 1 locked at 500, car 2 locked at 2000; a reward video
    /// pays 100.
    /// </summary>
    public static void Build()
    {
        GameObject main = new GameObject("MAIN") { tag = "MAIN" };
        GarageGUIController gui = main.AddComponent<GarageGUIController>();
        gui.selectBtn = new GameObject("SelectButton", typeof(RectTransform), typeof(Button));
        gui.priceLbl = new GameObject("PriceLabel", typeof(RectTransform), typeof(Text));
        gui.buyBtn = new GameObject("BuyButton", typeof(RectTransform), typeof(Button));
        gui.lockIcon = new GameObject("LockIcon", typeof(RectTransform));
        GarageController garage = main.AddComponent<GarageController>();
        garage.money = new GameObject("Money", typeof(RectTransform), typeof(Text), typeof(PlayerMoney)).GetComponent<PlayerMoney>();
        garage.rewardForVideo = 100;
        garage.cars = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            garage.cars[i] = new GameObject("Car" + i);
            CarLocked car = garage.cars[i].AddComponent<CarLocked>();
            car.carLocked = i > 0;
            // Prices come out as 0, 500 and 2000 for cars 0, 1 and 2.
            car.carPrice = i * i * 500;
        }
    }

    /// <summary>
    /// Loading builds new objects, so after the frame that starts them the garage and gui fields
    /// are fetched again. Stale references would point at the previous scene's objects.
    /// </summary>
    private void Load()
    {
        Host.Load("garage");
        Host.Step(0.1f);
        this.garage = GameObject.Find("MAIN").GetComponent<GarageController>();
        this.gui = this.garage.GetComponent<GarageGUIController>();
    }

    private void AssertShown(int car, bool locked, bool selectShown)
    {
        // Exactly the given car is active; the three lock-related widgets follow locked together,
        // and the select button is checked separately.
        for (int i = 0; i < 3; i++)
        {
            Assert.Equal(i == car, this.garage.cars[i].activeSelf);
        }
        Assert.Equal(locked, this.gui.lockIcon.activeSelf);
        Assert.Equal(locked, this.gui.buyBtn.activeSelf);
        Assert.Equal(locked, this.gui.priceLbl.activeSelf);
        Assert.Equal(selectShown, this.gui.selectBtn.activeSelf);
    }

    [Fact]
    public void LockedCarIsBoughtSelectedAndStaysOpen()
    {
        // Prev from car 0 wraps to car 2. Its 2000 price exceeds the balance of 1000, so Buy
        // changes nothing and stores no Car2Open. Two Nexts go 2 to 0 to 1. Buying car 1 leaves
        // 500, stores Car1Open as 1 and shows Select. Select stores index 1 and hides itself, and
        // "menu" loads between 0.8 and 1.1 s. A fresh load shows car 1 open, and Escape returns to
        // the menu.
        this.AssertShown(0, false, false);
        this.garage.OnBtnPrev();
        this.AssertShown(2, true, false);
        Assert.Equal("Price: 2000", this.gui.priceLbl.GetComponent<Text>().text);
        this.garage.OnBtnBuy();
        this.AssertShown(2, true, false);
        Assert.Equal(1000, this.garage.money.GetMoney());
        Assert.False(PlayerPrefs.HasKey("Car2Open"));

        this.garage.OnBtnNext();
        this.garage.OnBtnNext();
        this.AssertShown(1, true, false);
        this.garage.OnBtnBuy();
        this.AssertShown(1, false, true);
        Assert.Equal("money: 500", this.garage.money.GetComponent<Text>().text);
        Assert.Equal(1, PlayerPrefs.GetInt("Car1Open"));

        this.garage.OnBtnSelect();
        this.AssertShown(1, false, false);
        Assert.Equal(1, PlayerPrefs.GetInt("SelectedCarIndex"));
        Host.Run(0.8f);
        Assert.Equal("garage", Application.loadedLevelName);
        Host.Run(0.3f);
        Assert.Equal("menu", Application.loadedLevelName);

        this.Load();
        this.AssertShown(1, false, false);
        Host.SetKeyUp(KeyCode.Escape);
        Host.Step(0.1f);
        Assert.Equal("menu", Application.loadedLevelName);
    }
}
