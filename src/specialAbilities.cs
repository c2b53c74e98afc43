/*
 * Manages two stock-based specials and two unlocks, all saved in PlayerPrefs. Start reloads the
 * hacker and cash-and-info counts, reapplies the mother base and world unlock when their flags are
 * 1, and shows the counts. The buy methods add 3 hackers or 5 cash-and-info uses and save them.
 * Using a special spends one to add 5 hackers to hCity, or 500 money and 1000 information to the
 * player, and calls accesDenied when none are left.
 */
using UnityEngine;
using UnityEngine.UI;

public class specialAbilities : MonoBehaviour
{
    private GameController data;
    [SerializeField] HCity hCity;
    [SerializeField] GameObject motherBase;

    public int hackerSpecialAmount, cashAndInfoSpecialAmount;
    [SerializeField] Text hackerSpecialAmountOut, cashAndInfoSpecialAmountOut;
    [SerializeField] GameObject inFutureUpdatesWorldText, allWorld;
    void Start()
    {
        GameController.instance.sAbilities = this;
        // PlayerPrefs.GetInt returns 0 for a missing key, so a first run starts with no specials
        // and both unlocks off.
        hackerSpecialAmount = PlayerPrefs.GetInt("hackers");
        cashAndInfoSpecialAmount = PlayerPrefs.GetInt("infocash");
        if (PlayerPrefs.GetInt("motherBase") == 1)
        {
            buyMotherBase();
        }

        if (PlayerPrefs.GetInt("allWorldActivated") == 1)
        {
            UnlockWorld();
        }
        // data is set only after the unlocks run; neither unlock uses it, but both use methods do.
        data = GameController.instance;
        data.sAbilities = this;
        hackerSpecialAmountOut.text = hackerSpecialAmount.ToString("D");
        cashAndInfoSpecialAmountOut.text = cashAndInfoSpecialAmount.ToString("D");
    }

    public void buyHackers() {
        hackerSpecialAmount += 3;
        hackerSpecialAmountOut.text = hackerSpecialAmount.ToString("D");
        PlayerPrefs.SetInt("hackers", hackerSpecialAmount);
    }

    public void buyCashAndInfo() {
        cashAndInfoSpecialAmount += 5;
        cashAndInfoSpecialAmountOut.text = cashAndInfoSpecialAmount.ToString("D");
        PlayerPrefs.SetInt("infocash", cashAndInfoSpecialAmount);
    }

    public void buyMotherBase()
    {
        motherBase.SetActive(true);
        PlayerPrefs.SetInt("motherBase", 1);
    }

    public void UnlockWorld()
    {
        PlayerPrefs.SetInt("allWorldActivated", 1);
        inFutureUpdatesWorldText.SetActive(false);
        allWorld.SetActive(true);
    }
    public void useHackerSpecial()
    {
        // Each stock change updates its label and saves at once, so the count survives a restart.
        if ( hackerSpecialAmount > 0)
        {
            hCity.hackers += 5;
            hackerSpecialAmount--;
            hackerSpecialAmountOut.text = hackerSpecialAmount.ToString("D");
            PlayerPrefs.SetInt("hackers", hackerSpecialAmount);
        } else
        {
            data.accesDenied();
        }
    }

    public void useCashAndInfo()
    {
        if ( cashAndInfoSpecialAmount > 0)
        {
            data.player.money += 500;
            data.player.information += 1000;
            cashAndInfoSpecialAmount--;
            cashAndInfoSpecialAmountOut.text = cashAndInfoSpecialAmount.ToString("D");
            PlayerPrefs.SetInt("infocash", cashAndInfoSpecialAmount);
        }
        else
        {
            data.accesDenied();
        }
    }
}
