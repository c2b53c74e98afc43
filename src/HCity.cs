/*
 * Runs a hacker city on the map. Start seeds its voters, leader, force and creativity and then
 * schedules generateData and influenceOnConnectedCities every 5 seconds. Update raises chaos from
 * the leader's unpopularity; at full chaos the population drains, and the city turns to ruins
 * once, with global side effects. newConnection links two cities symmetrically through their
 * connectedCity arrays and conectionLenght counters and spawns a Line. data, votingPeople, leader
 * and vote come from Society.
 */
using UnityEngine;
using Assets.SimpleLocalization;

public class HCity : Society
{
    public int hackers;
    public int maxHackers;
    public float creativity;
    public bool conected;
    public float population;
    public int dev;

    public float chaosLevel;

    [SerializeField] private TextMesh dataOut;
    [SerializeField] private string localKey;

    public float force;
    
    [SerializeField] private GameObject advancedInfobox;
    [SerializeField] private TextMesh forceOut;

    [HideInInspector] public CityMoneyIndicator financyIndicator;

    public BlackMarketItem cityItem;

    public bool itemInMarket;

    /// <summary>
    /// Only the first conectionLenght slots are filled. The array needs free capacity, because
    /// SetValue past its end throws.
    /// </summary>
    public HCity[] connectedCity;
    public int conectionLenght = 0;

    private void Awake()
    {
        data = GameController.instance;
    }

    void Start()
    {
        data = GameController.instance;
        financyIndicator = gameObject.GetComponentInChildren<CityMoneyIndicator>();
        // Picks one random black-market item for this city from the controller's pool.
        cityItem = data.allBlackMarketItems[Random.Range(0, data.allBlackMarketItems.Length)];

        maxHackers = dev;

        // Force starts at the positive cap, so dev 3 gives 30 in a range of -30 to 30.
        force = dev * 10;

        for (int i = 0; i < votingPeople.Length; i++)
        {
            if (votingPeople[i] == null)
            {
                // Empty voter slots get a randomised copy of the default leader.
                votingPeople[i] = Instantiate(data.defaultLeader);
                votingPeople[i].createRandom();
            }
        }

        if (leader == null)
        {
            vote();
        }

        updateOutput();

        transform.localScale += Vector3.one * population / 500000f;

        // For example, dev 4 gives 6, and dev 10 and above hit the cap of 14.
        creativity = Mathf.Clamp(dev * 1.5f, 0, 14);

        financyIndicator.updateCreativityInd(creativity);

        // The first call comes after 1 second and then repeats every 5 seconds.
        InvokeRepeating("generateData", 1, 5);
        InvokeRepeating("influenceOnConnectedCities", 1, 5);
    }

    public void updateOutput()
    {
        // The population format prints 250 as "250 k".
        dataOut.text = name + 
            "\n" + "Developness: " + dev.ToString("D") + 
            "\n" + "Population: " + population.ToString("## 'k'") + 
            "\n" + "Hackers: " + hackers.ToString("D");
        if (force > 0)
        {
            forceOut.color = Color.white;
            forceOut.text = force.ToString("F1");
        } else
        {
            forceOut.color = Color.red;
            forceOut.text = (force * -1f).ToString("F1");
        }

        if (population == 0)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = data.ruinIco;
        }
    }

    private void Update()
    {
        // Positive popularity lowers chaos and negative popularity raises it. With popularity -2
        // and techlevel 1, chaos climbs 4 per second, so it reaches 100 in 25 seconds from 0.
        chaosLevel = Mathf.Clamp(chaosLevel + ((-leader.popularity) * Time.deltaTime * data.player.techlevel * 2f), 0, 100f);
        if (chaosLevel == 100f)
        {
            // Draining happens only at exactly 100. Five voters at techlevel 1 remove 20 people
            // per second.
            population = Mathf.Clamp(population - (Time.deltaTime * votingPeople.Length * (data.player.techlevel + 1) * 2f), 0f, 99999);
            financyIndicator.removeFinancyState();

            // The name check makes the ruin effects below run once, even though Update keeps
            // reaching this branch.
            if (population < 1 && name != "Ruins")
            {
                GameController.instance.atAgency.uncowerState -= dev;

                name = "Ruins";

                GameController.instance.globalFinancyState += 1;

                data.player.money += dev;

                data.wDecay.wDecayModifier += 0.5f;
                data.atAgency.uncowerModifier += 0.1f;

                GameController.instance.atAgency.destroyCity();

                financyIndicator.updateCreativityInd(0);

                gameObject.GetComponent<SpriteRenderer>().sprite = data.ruinIco;


                updateOutput();
            }
        }
    }

    public void showInfo()
    {
        advancedInfobox.GetComponent<AdvancedCityInfo>().updateMenu(this);
    }

    private void generateData()
    {
        if (chaosLevel == 0 || creativity != 0)
        {
            // Time.deltaTime here is the delta of the frame in which the invoke fires, not the
            // 5-second interval.
            creativity = Mathf.Clamp(creativity - (hackers * Time.deltaTime / 35f), 0, 14);
            // For example, 3 hackers with creativity 6 and modifier 1 add 9 information.
            data.player.information += hackers * (creativity / 2) * data.globalInfoModifier;
            financyIndicator.updateCreativityInd(creativity);
            // Force grows 20% per tick in its current sign, up to ±dev*10. Zero force stays zero.
            force = Mathf.Clamp(force + force / 5, -dev * 10, dev * 10);
            updateOutput();
        }
    }

    private void influenceOnConnectedCities()
    {
        if (conectionLenght > 0)
        {
            // Walks the filled slots from last to first.
            for (int i = conectionLenght; i != 0; i--)
            {
                forceInfluence(connectedCity[i - 1]);
            }
        }
    }

    void forceInfluence(HCity influencedCity)
    {
        // Acts only when force is below -dev. For dev 2 and force -5, a positive neighbour loses 4
        // while this city gains 2.
        if (force < dev * -1)
        {
            Debug.Log(name + "can force influence");

            if (influencedCity.force > 0)
            {
                Debug.Log(name + " influenced on enemy " + influencedCity.name);
                force += dev;
                influencedCity.force -= dev * 2;
            } else if (influencedCity.force > force && influencedCity.force - dev > influencedCity.dev * -10)
            {
                Debug.Log(name + " influenced on friend " + influencedCity.name);
                influencedCity.force -= dev;
                force += dev;
            }
        }
    }

    public void selectThis(bool selected)
    {
        if (selected)
        {
            gameObject.GetComponent<SpriteRenderer>().color = Color.yellow;
        } else
        {
            gameObject.GetComponent<SpriteRenderer>().color = Color.gray;
        }
    }

    public void newConnection(HCity trgCity)
    {
        bool check = true;

        foreach (HCity city in connectedCity)
        {
            if (city == null)
            {
                continue;
            }

            if (city == trgCity)
            {
                check = false;
            }
        }

        bool canBuild;
        // The target must also be inside the current building zone.
        data.lineBuildingZ.checkIfCanBeBuilded(trgCity, out canBuild);
        check = check && canBuild;

        if (check)
        {
            financyIndicator.addFinancyState();

            connectedCity.SetValue(trgCity, conectionLenght);
            // Each city records the other, so both sides influence each other.
            trgCity.connectedCity.SetValue(this, trgCity.conectionLenght);
            trgCity.conectionLenght++;

            conectionLenght++;

            var line = Instantiate(data.defLine);
            // Integer division, so dev 5 gives a modifier of 2.
            line.gameObject.GetComponent<Line>().modifier = dev / 2;
            line.transform.SetParent(transform);

            line.transform.position = this.transform.position;

            // Endpoint 1 is the offset to the target multiplied by 5.
            line.SetPosition(1, (trgCity.gameObject.transform.position - this.transform.position) * 5);

            data.buildingMode = false;
            data.newLineStartCity = null;
            // Parks the zone 250 units down, out of play, until newBuildingPosition moves it
            // again.
            data.lineBuildingZ.transform.position = Vector3.down * 250f;

            

        }
    }
}
