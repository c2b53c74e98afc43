/*
 * Keeps a city info panel beside the selected city and fills it with that city's figures.
 * UpdateInfoPanel writes the texts, wires the connect button to the city's connectInternet only
 * while the city has no internet users, and stores the city's transform, which Update follows
 * every frame while turning the panel to face the same way as the camera.
 */
using UnityEngine;
using UnityEngine.UI;

public class CityInfo : MonoBehaviour
{
    // UI //
    [SerializeField] Button spreadInternet;
    [SerializeField] Text dataOut, cityNameOut;

    // 3D //
    [SerializeField] Transform target, camTransform;

    void Start()
    {

    }

    void Update()
    {
        // camera params //
        transform.position = new Vector3(target.position.x * 1.1f, target.position.y, target.position.z * 1.1f);
        transform.LookAt(transform.position + camTransform.rotation * Vector3.forward, camTransform.rotation * Vector3.up);
    }

    public void UpdateInfoPanel(string cityName, int population, float users, int development, Transform cityPos, City cty)
    {
        // output UI //
        spreadInternet.GetComponentInChildren<Text>().text = "Connect Internet for "+ (population*development).ToString("C0");
        if(cty.internetUsers == 0)
        {
            spreadInternet.interactable = true;
            // Clearing first means a click never also fires a callback left over from a previously
            // shown city.
            spreadInternet.onClick.RemoveAllListeners();
            spreadInternet.onClick.AddListener(cty.connectInternet);
        } else
        {
            spreadInternet.interactable = false;
            spreadInternet.onClick.RemoveAllListeners();
        }
        cityNameOut.text = cityName;
        dataOut.text = "Population: " + population.ToString("D") + "\nInternet users: " + users.ToString("## 'users'") + "\nDevelopment: " + development.ToString("D");
        // output UI //
        target = cityPos;
    }
}
