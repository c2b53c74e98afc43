using UnityEngine;
using UnityEngine.UI;


public class Tech_Out : MonoBehaviour
{
    //Ссылка на кнопку технологии
    private Button button;
    //Ссылка на иконку технологии
    [SerializeField] private Image image;
    //Сама технология
    [SerializeField] private Tech tech; 
    //Будущие технологии
    [SerializeField] private GameObject[] futureTech;
    

    /// <summary>
    /// Later techs stay hidden until this one finishes research.
    /// </summary>
    private void Start()
    {
        foreach (GameObject go in futureTech)
        {
            go.SetActive(false);
        }
        button = gameObject.GetComponent<Button>();
        image.sprite = tech.icon;
        //Назначаем кнопочный слушатель
        button.onClick.AddListener(updOut);
    }
    /// <summary>
    /// Обновление панели с информацией
    /// </summary>
    public void updOut()
    {
        GameController.instance.techDescrPanel.updatePanel(tech, this);
    }

    /// <summary>
    /// Locks this button and applies the tech's effects. Decay gains both earn modifiers plus a
    /// tenth of the agency one, e.g. 0.2 + 0.3 + 1 / 10 = 0.6. Removing the listeners stops a
    /// finished tech from reopening the panel.
    /// </summary>
    public void finishResearch()
    {
        //Кнопка выполненой технологии
        button.gameObject.GetComponent<Image>().color = Color.red;
        //Удаляем кнопочный слушатель
        button.onClick.RemoveAllListeners();
        //Добавляем уровень технологии для игрока
        GameController.instance.player.techlevel++;
        //Добавляем мод подозрения
        GameController.instance.atAgency.uncowerState -= 5;
        //Добавляем мод распада вселенной
        GameController.instance.wDecay.wDecayModifier += tech.infoEarnMod + tech.moneyEarnMod + (tech.agencyMod / 10);
        //Добавляем мод агенства
        GameController.instance.globalAgencyInvestigationModifier += tech.agencyMod;
        //Добавляем мод информации
        GameController.instance.globalInfoModifier += tech.infoEarnMod;
        //Добавляем мод денег
        GameController.instance.globalMoneyModifier += tech.moneyEarnMod;
        //Открываем следущие технологии
        foreach (GameObject go in futureTech)
        {
            // Unlocks the techs hidden in Start.
            go.SetActive(true);
        }
    }
}
