using UnityEngine;

/// <summary>
/// The agency's investigation of the player: at 50 a warning, at 100 the loss.
/// </summary>
public class AntiTerroristAgency : MonoBehaviour
{
    //Насколько продвинулось расследование (0 - 100)
    public float uncowerState;
    //Скорость расследования
    public float uncowerModifier;
    //Игрок посмотрел рекламу после поражения
    public bool watchedAd;

    private bool warned;
    private bool lost;

    private void Update()
    {
        uncowerState = Mathf.Clamp(uncowerState + uncowerModifier * GameController.instance.globalAgencyInvestigationModifier * Time.deltaTime, 0f, 100f);

        if (uncowerState > 50f && !warned)
        {
            warned = true;
            GameController.instance.m_Manager.showMessage(MessageManager.message_type.agencyWarning);
        }

        // A watched ad lets the loss come once more.
        if (uncowerState == 100f && (!lost || watchedAd))
        {
            lost = true;
            watchedAd = false;
            GameController.instance.m_Manager.showMessage(MessageManager.message_type.agencyLoose);
        }
    }

    public void destroyCity()
    {
        GameController.instance.fireSound();
    }
}
