using UnityEngine;

/// <summary>
/// A group of people on the revolt map; a tap selects it or lets it go.
/// </summary>
public class peopleGroup : MonoBehaviour
{
    public bool selected;

    public void selectThis()
    {
        selected = !selected;
        if (selected)
        {
            gameObject.GetComponent<SpriteRenderer>().color = Color.yellow;
        } else
        {
            gameObject.GetComponent<SpriteRenderer>().color = Color.gray;
        }
    }
}
