using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Decay meter. Reaching 100 shows the win message.
/// </summary>
public class worldDecay : MonoBehaviour
{
    //Ссылка на данные игровой системы
    [SerializeField] private GameController data;
    //Объект на экране
    [SerializeField] private  Slider decayOut;
    //Распад мира
    public float wDecay = 0;
    //Модификатор распада мира
    public float wDecayModifier = 0;
    /// <summary>
    /// Keeps the win message to one showing, because the clamped value stays at 100 on every later
    /// frame.
    /// </summary>
    private bool winShown = false;

    private void Start()
    {
        data = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
        //Вывод объетка Распад мира в игровую систему и назначаем в GameController ссылку на объект
        //С помощью этой функции можно получить данные из любого скрипта
        GameController.instance.wDecay = this;
        //Подключаем данные из игровой системы
        data = GameController.instance;
    }

    /// <summary>
    /// The meter grows by a tenth of the modifier per second. For example, modifier 2 moves it 0.2
    /// per second, so it goes from 0 to 100 in 500 seconds. The slider shows the value from before
    /// this frame's increase, and a negative modifier stops at 0.
    /// </summary>
    private void Update()
    {
        decayOut.value = wDecay;
        //Увеличиваем распад мира
        wDecay = Mathf.Clamp(wDecay + Time.deltaTime * (wDecayModifier) / 10, 0f, 100f);
        // Exact equality works because Clamp returns exactly 100f at the cap.
        if(wDecay == 100f && winShown == false)
        {
            data.m_Manager.showMessage(MessageManager.message_type.win);
            winShown = true;
        }
    }
    //Обновления распада мира
    public void newResearch()
    {
        //Проверяем количество денег и очков информации
        if (data.player.money >= 20 && data.player.information >= 100)
        {
            //Снимаем ресурсы
            data.player.money -= 20;
            data.player.information -= 100;
            //Уменьшаем подозрения ИИ
            data.GetComponent<AntiTerroristAgency>().uncowerState -= 10;
            //Увеличиваем модификатор подозрений ИИ
            data.GetComponent<AntiTerroristAgency>().uncowerModifier += 0.1f;
            //Увеличиваем модификатор распада мира
            wDecayModifier += 1;
            //увеличиваем уровень игрока
            data.player.techlevel++;
        }
    }
}
