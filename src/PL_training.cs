/*
 * Runs a four-step tutorial by moving one help panel to fixed marker positions and setting its
 * localized text. Step 1 shows in Start; step 2 comes one second after the advanced city info
 * canvas becomes fully opaque; step 3 waits for that delay to finish and for building mode; step 4
 * waits for the tech menu object to be active. The bool flags make each step fire once and in this
 * order.
 */
using UnityEngine;
using UnityEngine.UI;

public class PL_training : MonoBehaviour
{
    [SerializeField] Transform transformHelp1, transformHelp2, transformHelp3, transformHelp4;
    [SerializeField] PopupMessage helpPanel;
    [SerializeField] Text txt;
    [SerializeField] AdvancedCityInfo advMenuTrigger;
    [SerializeField] GameObject techMenuTrigger;
    bool help2Invoked;
    [SerializeField] GameController data;
    bool help3Shown;
    bool help4Shown;
    [SerializeField] GameObject trainB;
    void Start()
    {
        txt.text = Assets.SimpleLocalization.LocalizationManager.Localize("train1.name");
        helpPanel.Show(transformHelp1.position);
        trainB.SetActive(false);
    }

    void Update()
    {
        // Alpha is compared with exactly 1, so a fading canvas triggers only once it is fully
        // opaque.
        if (advMenuTrigger.canvasRender.alpha == 1 && !help2Invoked)
        {
            Invoke("show2Help", 1.0f);
            help2Invoked = true;
        }

        if(help2Invoked && !IsInvoking("show2Help") && data.buildingMode && !help3Shown)
        {
            txt.text = Assets.SimpleLocalization.LocalizationManager.Localize("train3.name");
            helpPanel.Show(transformHelp3.position);
            help3Shown = true;
        }

        if (help2Invoked && help3Shown && techMenuTrigger.activeSelf && !help4Shown)
        {
            txt.text = Assets.SimpleLocalization.LocalizationManager.Localize("train4.name");
            helpPanel.Show(transformHelp4.position);
            help4Shown = true;
        }
    }

    void show2Help()
    {
        txt.text = Assets.SimpleLocalization.LocalizationManager.Localize("train2.name");
        helpPanel.Show(transformHelp2.position);
    }
}
