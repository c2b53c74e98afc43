/*
 * Simulates one city's internet adoption and data output. Start gives the city a random name,
 * population and development level and derives its creativity and scale. Each frame, Update grows
 * internetUsers toward the population and then calls createNewData, which pays bytes into the
 * shared Player and drains creativity. Growth only starts once connectInternet has paid for the
 * city and seeded users.
 */
using UnityEngine;

public class City : MonoBehaviour
{
    [SerializeField] private Player Game;

    public int population;

    public float internetUsers;
    public int developmentLevel;
    public bool hasInternet;

    public float creativity;

    [SerializeField] private GameObject infoPanel;

    [SerializeField] cityNames namingData;

    [SerializeField] private Material onMaterial;

    void Start()
    {
        infoPanel = GameObject.FindWithTag("InfoPanel");
        Game = GameObject.FindWithTag("Player").GetComponent<Player>();
        name = namingData.firstNamePart[UnityEngine.Random.Range(0, namingData.firstNamePart.Length)] + namingData.secondNamePart[UnityEngine.Random.Range(0, namingData.secondNamePart.Length)];
        // The integer Range excludes its upper bound, so population is 10000 to 49999 and the
        // level is 1 to 3.
        population = UnityEngine.Random.Range(10000, 50000);
        if (developmentLevel == 0)
        {
            developmentLevel = UnityEngine.Random.Range(1, 4);
        }

        creativity = population * developmentLevel;

        // Scale follows population, so 25000 people gives 0.05.
        transform.localScale = Vector3.one * population / 500000;
        
    }

    void Update()
    {
        if (internetUsers >= population)
        {
            internetUsers = population;
        }
        else
        {
            // This is exponential growth at developmentLevel * spreadModifier per second. A city
            // with 0 users stays at 0 until connectInternet seeds it.
            internetUsers = internetUsers + (internetUsers * developmentLevel * Game.spreadModifier) * Time.deltaTime;
        }

        createNewData();
    }

    private void createNewData()
    {
        if (creativity > 0)
        {
            // The random factor in -0.01 to 1.1 can make a frame's output slightly negative.
            // Creativity drains by internetUsers / developmentLevel per second until it reaches
            // zero.
            Game.bytes += (internetUsers * developmentLevel * Game.developness) * Time.deltaTime * UnityEngine.Random.Range(-0.01f, 1.1f);
            creativity -= (internetUsers / developmentLevel) * Time.deltaTime;
        }
    }

    public void getCityInfo()
    {
        infoPanel.GetComponent<CityInfo>().UpdateInfoPanel(name, population, internetUsers, developmentLevel, transform, this);
    }

    public void connectInternet()
    {
        // Cost is level times population, so level 2 with 30000 people costs 60000.
        if (Game.money >= developmentLevel * population)
        {
            gameObject.GetComponentInChildren<MeshRenderer>().material = onMaterial;
            internetUsers = developmentLevel + 1;
            Game.money -= developmentLevel * population;
            getCityInfo();
        }
    }

}
