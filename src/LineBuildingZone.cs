/*
 * A trigger zone that collects the cities it touches as possible line targets and highlights them.
 * newBuildingPosition clears the previous set, moves the zone and shifts it one second later.
 * HCity.newConnection calls checkIfCanBeBuilded to confirm a target, then parks the zone.
 */
using UnityEngine;

public class LineBuildingZone : MonoBehaviour
{
    public HCity[] availebleCities;
    /// <summary>
    /// Count of filled slots. The array must be sized to hold every city the zone can touch,
    /// because SetValue past its end throws.
    /// </summary>
    public int availebleCitiesLenght;

    [SerializeField] private AdvancedCityInfo CityInteractionPanel;

    void Start()
    {
        GameController.instance.lineBuildingZ = this;
    }

    private void OnTriggerEnter(Collider other)
    {
        Debug.Log(other.name);

        if (other.gameObject.tag == "City")
        {
            Debug.Log("CityInZOne");
            availebleCities.SetValue(other.gameObject.GetComponent<HCity>(), availebleCitiesLenght);
            updateOut(false);
            availebleCitiesLenght++;
        }
    }

    public void newBuildingPosition(Vector3 pos)
    {
        updateOut(true);

        // Nulls the filled slots from the end, leaving the count at 0 for the next fill.
        while (availebleCitiesLenght != 0)
        {
            availebleCitiesLenght--;
            availebleCities.SetValue(null, availebleCitiesLenght);
        }

        transform.position = pos;
        Debug.Log("positionChanged");

        updateOut(false);

        // After one second the zone moves 100 units along Vector3.back.
        Invoke("norays", 1f);

        CityInteractionPanel.goBack();

    }

    public void checkIfCanBeBuilded(HCity trgB, out bool buildingAv)
    {

        // Scans every slot, including empty ones. Any match also resets the highlight to white.
        buildingAv = false;

        foreach (HCity city in availebleCities)
        {
            if (city == trgB)
            {
                buildingAv = true;
                updateOut(true);
            }
        }
    }

    private void norays() {
        transform.position += Vector3.back * 100;
    }

    private void updateOut(bool clear)
    {
        if (clear)
        {
            foreach (HCity city in availebleCities)
            {
                if (city == null)
                {
                    continue;
                }

                city.gameObject.GetComponent<SpriteRenderer>().color = Color.white;
            }
        }
        else
        {
            foreach (HCity city in availebleCities)
            {
                if (city == null)
                {
                    continue;
                }

                city.gameObject.GetComponent<SpriteRenderer>().color = Color.red;
            }
        }
    }
}
