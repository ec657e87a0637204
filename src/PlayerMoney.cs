/*
 * Keeps the player's balance in PlayerPrefs under money, with an MD5 value of it under
 * Utilities.moneyVerifyField. Loading recomputes that value from the stored balance and resets the
 * balance to zero when it differs from the stored one; AddMoney writes both keys on every change.
 * Either path refreshes a GUIText or UI Text on the same object, and AddMoney can play the coin
 * clip loaded from Resources.
 */
using UnityEngine;

public class PlayerMoney : MonoBehaviour
{
    private int money;
    private string coinSound = "coin_bay";
    private string prefaceMoney = "money: ";

    private void Start()
    {
        // The AudioSource is added at run time here, so AddMoney with sound true needs Start to
        // have run first.
        this.gameObject.AddComponent<AudioSource>();
        this.GetComponent<AudioSource>().clip = Resources.Load(this.coinSound) as AudioClip;
        this.GetComponent<AudioSource>().playOnAwake = false;

        LoadMoney();
    }

    private void LoadMoney()
    {
        string storedHash = null;
        string moneyHash = null;
        string verifyField = Utilities.moneyVerifyField;
        if (PlayerPrefs.HasKey("money"))
        {
            this.money = PlayerPrefs.GetInt("money");
            // The hash is only computed when a balance is stored. With no "money" key, moneyHash
            // stays null and no reset happens.
            moneyHash = Utilities.Md5Sum(this.money + string.Empty);
        }

        if (PlayerPrefs.HasKey(verifyField))
        {
            storedHash = PlayerPrefs.GetString(verifyField);
        }

        // A missing verify key leaves storedHash null, which a computed value never equals, so a
        // balance without its check value is also reset.
        if (moneyHash != null && !moneyHash.Equals(storedHash))
        {
            this.money = 0;
            PlayerPrefs.SetInt("money", this.money);
            PlayerPrefs.SetString(verifyField, Utilities.Md5Sum(this.money + string.Empty));
        }

        if (this.guiText)
        {
            this.guiText.text = this.prefaceMoney + money;
        }

        if (this.GetComponent<UnityEngine.UI.Text>())
        {
            this.GetComponent<UnityEngine.UI.Text>().text = this.prefaceMoney + money;
        }
    }

    public int GetMoney()
    {
        return this.money;
    }

    public void AddMoney(int m, bool sound)
    {
        this.money += m;
        PlayerPrefs.SetInt("money", this.money);
        PlayerPrefs.SetString(Utilities.moneyVerifyField, Utilities.Md5Sum(this.money + string.Empty));

        if (this.guiText)
        {
            this.guiText.text = this.prefaceMoney + money;
        }

        if (this.GetComponent<UnityEngine.UI.Text>())
        {
            this.GetComponent<UnityEngine.UI.Text>().text = this.prefaceMoney + money;
        }

        if (sound)
        {
            this.GetComponent<AudioSource>().Play();
        }
    }
}
