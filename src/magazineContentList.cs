using UnityEngine;

/// <summary>
/// Builds the shop list by cloning one template row per bonus item.
/// </summary>
public class magazineContentList : MonoBehaviour
{
    public BonusItems[] itemList;
    public GameObject defaultItemInDropdown, tempItem;
    public RectTransform lastTransform;

    void Start()
    {
        Debug.Log(lastTransform.position);
        // Uses != so it needs Length to be reached exactly; an empty list creates no rows.
        for (int i = 0; i != itemList.Length; i++)
        {
            placeItemInMagazine(i);
        }
    }

    void placeItemInMagazine(int itemID)
    {
        // Each row sits 60 units below the previous one, with the first row already 60 below the
        // anchor, e.g. item 2 lands 180 down. The position is taken in the list's own space, as
        // SetParent below keeps it as the local position.
        tempItem = Instantiate(defaultItemInDropdown, transform.InverseTransformPoint(lastTransform.position) + Vector3.down*60*(itemID + 1), lastTransform.rotation);
        tempItem.transform.SetParent(gameObject.transform, false);
        tempItem.GetComponent<magazineItem>().currentItem = itemList[itemID];
        tempItem.GetComponent<magazineItem>().UpdateItemOut();
    }
}
