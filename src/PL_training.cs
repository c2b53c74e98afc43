using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tutorial that moves one help popup through four steps, each shown once.
/// </summary>
public class PL_training : MonoBehaviour
{
    [SerializeField] Transform transformHelp1, transformHelp2, transformHelp3, transformHelp4;
    [SerializeField] PopupMessage helpPanel;
    [SerializeField] Text txt;
    [SerializeField] AdvancedCityInfo advMenuTrigger;
    [SerializeField] GameObject techMenuTrigger;
    bool show1;
    [SerializeField] GameController data;
    bool show2;
    bool show3;
    [SerializeField] GameObject trainB;
    void Start()
    {
        txt.text = Assets.SimpleLocalization.LocalizationManager.Localize("train1.name");
        helpPanel.Show(transformHelp1.position);
        trainB.SetActive(false);
    }

    void Update()
    {
        // Step 2 starts one second after the city panel becomes fully visible (alpha 1).
        if (advMenuTrigger.canvasRender.alpha == 1 && !show1)
        {
            Invoke("show2Help", 1.0f);
            show1 = true;
        }

        // Each step needs the step before it, so the help cannot appear out of order even if its
        // trigger fires early.
        if(show1 && !IsInvoking("show2Help") && data.buildingMode && !show2)
        {
            txt.text = Assets.SimpleLocalization.LocalizationManager.Localize("train3.name");
            helpPanel.Show(transformHelp3.position);
            show2 = true;
        }

        if (show1 && show2 && techMenuTrigger.activeSelf && !show3)
        {
            txt.text = Assets.SimpleLocalization.LocalizationManager.Localize("train4.name");
            helpPanel.Show(transformHelp4.position);
            show3 = true;
        }
    }

    void show2Help()
    {
        txt.text = Assets.SimpleLocalization.LocalizationManager.Localize("train2.name");
        helpPanel.Show(transformHelp2.position);
    }
}
