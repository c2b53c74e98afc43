/*
 * Tracks money, users and bytes for an economy driven by City components. Start fills citiz from
 * objects tagged City; each frame spreadModifier decays, a click on a city asks it for its info,
 * money grows by the rate from getMoney, and the labels refresh, while users is recounted every
 * five seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour
{
    public float money, users, bytes;
    [SerializeField] Text Out_money, Out_users, Out_bytes;
    public float spreadModifier, developness, economicWealth, costs;
    [SerializeField] City[] citiz;
    [SerializeField] float citizAmount;
    void Start()
    {
        GameObject[] cities = GameObject.FindGameObjectsWithTag("City");
        int n = 0;
        // citiz must already be sized to hold every tagged city, as entries are written by index.
        for (; n != cities.Length; n++)
        {
            citiz[n] = cities[n].GetComponent<City>();
        }
        citizAmount = n;
    }

    void Update()
    {
        if (spreadModifier > 0.01f)
        {
            // Decays by a random amount per second and stops once at or below 0.01.
            spreadModifier -= Time.deltaTime * Random.Range(0.001f, 0.1f);
        }
        tryToInteractWithCitiz();
        getMoney();
        UpdateOutStat();
        if (!IsInvoking("UpdateUsers"))
        {
            InvokeRepeating("UpdateUsers", 1.0f, 5.0f);
        }
    }

    void getMoney()
    {
        // Example: bytes 10, users 4, developness 2, costs 3 and economicWealth 1 give 20 − 11 = 9
        // money per second.
        float rate = bytes * developness - (users * developness + costs);
        money = money + (rate * economicWealth) * Time.deltaTime;
    }

    void UpdateUsers()
    {
        int n = 0;
        float u = 0;
        for (; n != citizAmount; n++)
        {
            u = u + citiz[n].internetUsers;
        }
        users = u;
    }

    void tryToInteractWithCitiz()
    {
        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit hit;
            Ray ray = gameObject.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.collider != null && (hit.collider.tag == "City"))
                {
                    hit.collider.gameObject.GetComponent<City>().getCityInfo();
                }
            }
        }
    }

    void UpdateOutStat()
    {
        Out_money.text = money.ToString ("C0");
        Out_users.text = users.ToString("## 'us'");
        Out_bytes.text = bytes.ToString("## 'bytes'");
    }
}
