using Assets.SimpleLocalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Start registers this panel on GameController, so every Tech_Out button is routed to the last
/// panel that started.
/// </summary>
public class TechDescriptionPanel : MonoBehaviour
{
    /// <summary>
    /// When set, the body shows strength marks for each modifier instead of the localized
    /// description.
    /// </summary>
    [SerializeField] private bool withModifier;
    //Выбранная технология
    private Tech selectedTech;
    //ссылка на родительский объект
    private Tech_Out selectedTechOut;
    //Ссылка на текст названия технологии
    [SerializeField] private Text nameText;
    //Ссылка на текст описания технологии
    [SerializeField] private Text descrText;
    //Кнопка "исследовать"
    [SerializeField] private Button researchButton;


    private void Start()
    {
        //Назначаем в GameController ссылку на панель с описанием
        GameController.instance.techDescrPanel = this;
        //Назначаем кнопке слушатель
        researchButton.onClick.AddListener(buyTech);
    }
    /// <summary>
    /// Обновление панели
    /// </summary>
    /// <param name="tech">Выбранная технология</param>
    /// <param name="tOut">Выбранный объект</param>
    public void updatePanel(Tech tech, Tech_Out tOut)
    {
        // Re-enabled on every selection because a purchase disables it.
        researchButton.interactable = true;
        //Назначаем текущую технологию
        selectedTech = tech;
        //Назначаем ссылку на объект с технологией
        selectedTechOut = tOut;
        //Обновляем название
        nameText.text = LocalizationManager.Localize(tech.name);
        //Если панель с модификаторами
        if(withModifier == true)
        {
            //Буфер для определения количества "+" и "-"
            string moneyMarks = string.Empty;
            string infoMarks = string.Empty;
            string agencyMarks = string.Empty;
            //Запуск методов
            techModifierToString(tech.moneyEarnMod, out moneyMarks);
            techModifierToString(tech.infoEarnMod, out infoMarks);
            techModifierToString(tech.agencyMod, out agencyMarks);
            //Обновляем описание
            descrText.text = "Money " + moneyMarks + "\nInfo "
                + infoMarks + "\nAgency " + agencyMarks;
        }
        //Если панель без модификаторов
        if(withModifier == false)
            descrText.text = LocalizationManager.Localize(tech.Description);
        //Стоимость технологии
        researchButton.gameObject.GetComponentInChildren<Text>().text = LocalizationManager.Localize("research.button", tech.moneyCost, tech.infoCost);
    }
    /// <summary>
    /// Покупка изучения
    /// </summary>
    public void buyTech()
    {
        //Проверка денег и информации
        if (selectedTech.moneyCost <= GameController.instance.player.money &&
            selectedTech.infoCost <= GameController.instance.player.information)
        {
            // Disabled so the same selection cannot be bought again until another tech is picked.
            researchButton.interactable = false;
            //Добавляем моды
            GameController.instance.globalInfoModifier += selectedTech.infoEarnMod;
            GameController.instance.globalMoneyModifier += selectedTech.moneyEarnMod;
            GameController.instance.globalAgencyInvestigationModifier += selectedTech.agencyMod;
            //Тратим деньги и информацию
            GameController.instance.player.money -= selectedTech.moneyCost;
            // Costs are taken only after the affordability check, so this path never drives money
            // or information below zero.
            GameController.instance.player.information -= selectedTech.infoCost;
            //Завершить продажу и исследования
            selectedTechOut.finishResearch();
        }
        //Выводим сообщение об отказе
        else
            GameController.instance.accesDenied();
    }
    //Функция по определению количества "+"
    private void techModifierToString(float mod, out string outMessage)
    {
        // Converts a modifier to strength marks. Anything below 0.2 gives "+", and each 0.1 step
        // adds one more, up to six marks. For example, 0.45 gives "++++".
        outMessage = "+";
        if (mod >= 0.2f)
        {
            outMessage += "+";
            if (mod >= 0.3f)
            {
                outMessage += "+";
                if (mod >= 0.4f)
                {
                    outMessage += "+";
                    if (mod >= 0.5f)
                    {
                        outMessage += "+";
                        if (mod >= 0.6f)
                        {
                            outMessage += "+";
                        }
                    }
                }
            }
        }
        // These checks run last, so they override the marks built above. Only an exact 0 gives
        // empty text, and any negative value gives a single "-".
        if (mod == 0)
            outMessage = string.Empty;
        if (mod < 0)
            outMessage = "-";
    }
}
