/*
 * A shop row for one BonusItems entry: it shows the item and, when clicked, Buy spends the
 * player's money to add the item's bonuses to the Player. The price is amount times 100 plus a
 * random 1 to 98, so it rises by about 100 with each purchase; e.g. amount 2 gives 201 to 298.
 */
using UnityEngine;
using UnityEngine.UI;

public class magazineItem : MonoBehaviour
{
    public BonusItems currentItem;
    public int amount;
    public float price;
    public Text NameOut; // Item name
    public Image icon; // Item icon
    public Text descriptonOut; // Item description
    public Text priceOut;
    [SerializeField] Player _player;
    [SerializeField] GameObject noMoneyMessage;
    void Start ()
    {
        _player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
        // The tag search finds the panel only while it is active: a hidden one keeps its reference.
        if (noMoneyMessage == null)
        {
            noMoneyMessage = GameObject.FindGameObjectWithTag("NoMoneyPanel");
        }
        price = amount * 100 + Random.Range (1,99);
        UpdateItemOut();
	}

    public void Buy()
    {
        if (_player.money >= price)
        {
            _player.economicWealth += currentItem.economicBonus;
            _player.developness += currentItem.developnesBonus;
            _player.spreadModifier += currentItem.spreadBonus;
            _player.money -= price;
            amount++;
            price = amount * 100 + Random.Range(1, 99);
            priceOut.text = price.ToString("C0");
        }
        else
        {
            // Without enough money nothing changes except that the no-money panel is shown.
            noMoneyMessage.SetActive(true);
        }
    }

    public void UpdateItemOut()
    {
        NameOut.text = currentItem.name;
        icon.sprite = currentItem.ico;
        descriptonOut.text = currentItem.Description;
        priceOut.text = price.ToString("C0");
        // UpdateItemOut runs in Start and can be called again from outside, so removing Buy before
        // adding it keeps one click from buying twice.
        gameObject.GetComponent<Button>().onClick.RemoveListener(Buy);
        gameObject.GetComponent<Button>().onClick.AddListener(Buy);
    }
}
