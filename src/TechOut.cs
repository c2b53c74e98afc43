using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tiered tech button. Each purchase advances techLevel and shows the next tech of its type from
/// GameController's arrays.
/// </summary>
public class TechOut : MonoBehaviour
{
    //Ссылка на данные игровой системы
    private GameController data;
    //Кнопка
    private Button bButton;
    //Объект Технологии
    [SerializeField] private  Tech tData;
    //Текст с описанием
    [SerializeField] private  Text descrOut;
    //Текст с стоимостью
    [SerializeField]private  Text costsOut;
    //Уровень технологии ( Индекс массива для вывода из data.ecnTech/polTech/milTech) 
    private int techLevel = 0;
    /// <summary>
    /// Chooses which GameController array (ecnTech, polTech or milTech) feeds this button.
    /// </summary>
    public tType thisType;
    public  enum  tType
    {
        economic,
        politic,
        military
    }

    //Работа в Unity
    private void Start()
    {
        //Подключаем данные из игровой системы
        data = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
        //Подключаем кнопку
        bButton = gameObject.GetComponent<Button>();
        //Обновляем все данные
        updTech();
    }
    //Покупка
    public void buy()
    {
        //Проверка денег и Информации для покупки
        if (data.player.information >= tData.infoCost && data.player.money >= tData.moneyCost)
        {
            //Увеличиваем "распад мира" и снижаем подозрения ИИ
            data.wDecay.wDecayModifier += 0.05f;
            // Every tier has the same side effects whatever tech is bought: decay rate +0.05,
            // agency modifier +0.1, suspicion state -10.
            data.atAgency.uncowerModifier += 0.1f;
            data.atAgency.uncowerState -= 10;
            //Добавляем уровень игроку
            data.player.techlevel++;
            //Тратим информацию и деньги
            data.player.information-= tData.infoCost;
            data.player.money -= tData.moneyCost;
            //Увеличиваем уровень
            techLevel++;
            //Обновляем данные технологии
            updTech();
        }
        else
            //выводим сообщение об отказе
            data.accesDenied();
    }
    /// <summary>
    /// Reloads the tech for the current level and rebinds the button. Listeners are cleared first
    /// so buy is never attached twice. Costs print as e.g. 1500 -&gt; "1500 k$", and a cost of 0
    /// prints no digits.
    /// </summary>
    private void updTech()
    {
        //Обнуляем объект для перезаписи инфы
        tData = null;
        //Если проверка по типу технологии
        if (thisType == tType.economic)
            //Получаем текущую экономическую технологию из Игровой системы
            tData = data.ecnTech[techLevel];
        //Если проверка по типу технологии
        if (thisType == tType.military)
            //Получаем текущую военную технологию из Игровой системы
            tData = data.milTech[techLevel];
        //Если проверка по типу технологии
        if (thisType == tType.politic)
            //Получаем текущую политическую технологию из Игровой системы
            tData = data.polTech[techLevel];
        //Если больше нет следующей технологии
        if (tData == null)
        {
            //Отключаем кнопку
            bButton.interactable = false;
            // A null slot ends the chain. The button stays disabled and keeps the previous tech's
            // text.
            return;
        }
        //Обнуляем кнопочный слушатель
        bButton.onClick.RemoveAllListeners();
        //Выводим текст с описанием технологии
        descrOut.text = tData.name + "\n" + tData.Description;
        //Выводим текст с стоимостью технологии
        costsOut.text = tData.moneyCost.ToString("## 'k$'") + "\n" + tData.infoCost.ToString("## 'GB'");
        //Добавляем кнопке слушатель
        bButton.onClick.AddListener(buy);
    }
}
