using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// City panel: name, hackers, leader and voters of the tapped city, and its three actions.
/// </summary>
public class AdvancedCityInfo : MonoBehaviour
{
    //Показанный город
    public HCity cityData;
    //Прозрачность панели: 1 - показана, 0 - скрыта
    public CanvasGroup canvasRender;

    [SerializeField] private Text nameOut;
    [SerializeField] private Text hackersOut;
    [SerializeField] private LeaderOut leaderOut;
    [SerializeField] private LeaderOut[] votersOut;

    private void Start()
    {
        //Назначаем в GameController ссылку на панель (после новой игры он остаётся прежним)
        GameController.instance.cityInfoPanel = this;
    }

    public void updateMenu(HCity city)
    {
        cityData = city;
        canvasRender.alpha = 1;
        nameOut.text = city.name;
        hackersOut.text = city.hackers.ToString("D") + " / " + city.maxHackers.ToString("D");
        leaderOut.updateInfo(city.leader, LeaderOut.type.mainLeader);
        for (int i = 0; i < city.votingPeople.Length; i++)
        {
            votersOut[i].updateInfo(city.votingPeople[i], LeaderOut.type.influenceMan);
        }
    }

    public void goBack()
    {
        canvasRender.alpha = 0;
    }

    //Начать линию из этого города
    public void buildLine()
    {
        GameController.instance.buildingMode = true;
        GameController.instance.newLineStartCity = cityData;
        GameController.instance.lineBuildingZ.newBuildingPosition(cityData.transform.position);
    }

    //Нанять хакера: только в городе сети игрока и пока есть места
    public void hireHacker()
    {
        if (GameController.instance.player.connectedCity.Contains(cityData) && cityData.hackers < cityData.maxHackers)
        {
            cityData.hackers++;
            cityData.updateOutput();
            updateMenu(cityData);
        }
        else
            GameController.instance.accesDenied();
    }

    //Ещё одно место для хакера за рекламу
    public void hackerPlaceForAd()
    {
        GameController.instance.ads.hPlus = true;
        GameController.instance.ads.hPlusCity = cityData;
        GameController.instance.ads.ShowRewardedAd();
        updateMenu(cityData);
    }
}
