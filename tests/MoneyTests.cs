/*
 * Checks that PlayerMoney keeps its balance in PlayerPrefs under "money" together with
 * Utilities.Md5Sum of the balance's decimal text under Utilities.moneyVerifyField, and that it
 * shows it as "money: N". A stored hash that does not match resets the balance to 0 and rewrites
 * the hash. Md5Sum is checked against an MD5 of the value followed by the salt string, computed
 * here with the .NET library.
 */
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using Xunit;

/// <summary>
/// Money: the balance on its text, stored with its salted MD5, reset when the hash is wrong.
/// </summary>
public class MoneyTests : SceneTest
{
    [Fact]
    public void TamperedBalanceReadsZeroAndAddMoneyStoresItsHash()
    {
        PlayerPrefs.SetInt("money", 5000);
        // A balance of 5000 with a hash that cannot match it.
        PlayerPrefs.SetString(Utilities.moneyVerifyField, "forged");
        PlayerMoney money = new GameObject("Money", typeof(GUIText), typeof(PlayerMoney)).GetComponent<PlayerMoney>();
        Host.Step(0.1f);

        Assert.Equal("money: 0", money.guiText.text);
        Assert.Equal(0, PlayerPrefs.GetInt("money"));
        // The reset stores the hash of "0", so the next read accepts the zero balance.
        Assert.Equal(Utilities.Md5Sum("0"), PlayerPrefs.GetString(Utilities.moneyVerifyField));

        money.AddMoney(25, false);
        Assert.Equal("money: 25", money.guiText.text);
        Assert.Equal(25, PlayerPrefs.GetInt("money"));
        Assert.Equal(Utilities.Md5Sum("25"), PlayerPrefs.GetString(Utilities.moneyVerifyField));
    }

    [Fact]
    public void BalanceWithItsHashIsKeptOnTheUiText()
    {
        PlayerPrefs.SetInt("money", 300);
        PlayerPrefs.SetString(Utilities.moneyVerifyField, Utilities.Md5Sum("300"));
        // The label is a UI Text on a RectTransform instead of a GUIText; the same text format is
        // expected.
        PlayerMoney money = new GameObject("Money", typeof(RectTransform), typeof(UnityEngine.UI.Text), typeof(PlayerMoney)).GetComponent<PlayerMoney>();
        Host.Step(0.1f);

        Assert.Equal(300, money.GetMoney());
        Assert.Equal("money: 300", money.GetComponent<UnityEngine.UI.Text>().text);
    }

    [Fact]
    public void Md5SumIsTheSaltedMd5InLowercaseHex()
    {
        // The salt follows the value, and both are encoded as UTF-8 before hashing.
        byte[] hash = MD5.HashData(Encoding.UTF8.GetBytes("25" + Utilities.randomString));

        // The 16-byte digest becomes 32 lowercase hex characters.
        Assert.Equal(System.Convert.ToHexString(hash).ToLowerInvariant(), Utilities.Md5Sum("25"));
    }
}
