/*
 * A map region that sums population from its child regions or cities, shows it on a text mesh and
 * picks a leader. Start copies each child's leader into votingPeople and, for a smaller region
 * with no leader, votes at once; a second later deactivateChildren copies the leaders and totals
 * again, votes if still leaderless and hides the children. focusOn and focusOff zoom the camera in
 * and out, clear or restore this region's visuals and show or hide its children.
 */
using UnityEngine;

public class Region : Society
{
    // References //
    public GameObject[] subRegions;
    public SpriteRenderer subQuad;
    [SerializeField] TextMesh dataOut;
    //
    // Parameters // * bigr = true, than the region is a country
    public bool bigRegions;
    public float regionPopulation;
    //
    void Start()
    {
        
        data = GameObject.FindWithTag("GameController").GetComponent<GameController>();
        updateOutput();
        for (int i = 0; i < subRegions.Length; i++)
        {
            // votingPeople must be at least as long as subRegions, since slot i is written for
            // each child.
            votingPeople[i] = subRegions[i].GetComponent<Society>().leader;
        }
        // The delay lets child regions choose their own leaders and count their population first,
        // so the copy and the totals are made again once they exist.
        Invoke("deactivateChildren", 1.0f);
        // Large regions skip this first vote and rely on the delayed one.
        if (!bigRegions && leader == null)
        {
            vote();
        }
    }

    private void Update()
    {
        
    }
    // Update Information //
    void updateOutput()
    {
        regionPopulation = 0;
        foreach (GameObject subreg in subRegions)
        {
            // bigRegions sets the child type: countries sum child Region totals, otherwise each
            // child must carry an HCity.
            if (bigRegions)
            {
                regionPopulation += subreg.GetComponent<Region>().regionPopulation;
            }
            else
            {
                regionPopulation += subreg.GetComponent<HCity>().population;
            }
        }
        dataOut.text = name + "\nStates: " + subRegions.Length.ToString("D") + "\nPopulation: " + regionPopulation.ToString("## 'k'");
    }

    public void focusOn()
    {
        Camera.main.transform.position = transform.position;
        // focusOn and focusOff shift the size by the same 2 units, so the zoom only returns to its
        // earlier value when they are called in pairs.
        Camera.main.orthographicSize -= 2;
        gameObject.GetComponent<SpriteRenderer>().color = Color.clear;
        subQuad.color = Color.clear;
        dataOut.color = Color.clear;
        foreach (GameObject subreg in subRegions)
        {
            subreg.SetActive(true);
        }
    }

    public void focusOff()
    {
        Camera.main.transform.position = Vector3.zero;
        Camera.main.orthographicSize += 2;
        gameObject.GetComponent<SpriteRenderer>().color = Color.white;
        subQuad.color = Color.gray;
        dataOut.color = Color.white;
        foreach (GameObject subreg in subRegions)
        {
            subreg.SetActive(false);
        }
    }

    void deactivateChildren()
    {
        for (int i = 0; i < subRegions.Length; i++)
        {
            votingPeople[i] = subRegions[i].GetComponent<Society>().leader;
        }
        updateOutput();
        if (leader == null)
        {
            vote();
        }
        foreach (GameObject subreg in subRegions)
        {
            subreg.SetActive(false);
        }
    }
}
