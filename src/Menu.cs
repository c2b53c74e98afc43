/*
 * Main menu scene loading. The Moldova scenario loads only when PlayerPrefs marks it as bought
 * (state 2); otherwise it shows the purchase object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Menu : MonoBehaviour
{
    [SerializeField] private Button MoldovanWar;
    [SerializeField] private GameObject buyGObject;

    public void buyScenario()
    {
        // Saves immediately so the purchase survives a crash or quit.
        PlayerPrefs.SetInt("moldovaScenarioState", 2);
        PlayerPrefs.Save();
        loadMoldovaCivilWar();
    }

    public void loadGame(int sceneID)
    {
        SceneManager.LoadScene(sceneID);
    }
    public void loadMoldovaCivilWar()
    {
        if(PlayerPrefs.GetInt("moldovaScenarioState") == 2)
        {
            loadGame(2);
        } else
        {
            buyGObject.SetActive(true);
        }

        
    }
}
