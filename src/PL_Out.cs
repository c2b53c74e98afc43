/*
 * Shows the player's money and information each frame and, every half second after a one-second
 * start, a change line built from moneySec and infoSec, which this class reads but never assigns.
 */
using UnityEngine;
using UnityEngine.UI;

public class PL_Out : MonoBehaviour
{
    [SerializeField] Text paramOut;
    [SerializeField] Text chngsOut;
    PL_controller player;
    public float moneySec, infoSec;
    float lastMoney, lastInfo;
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<PL_controller>();
        GameController.instance.plOut = this;
    }

    void Update()
    {
        updateOut();
    }
    private void FixedUpdate()
    {
        // The check keeps each physics step from starting another repeating call.
        if (!IsInvoking("updSec"))
        {
            InvokeRepeating("updSec", 1.0f, 0.5f);
        }
    }
    void updateOut()
    {
        paramOut.text = player.money.ToString("## 'k$'") + "\n" + player.information.ToString("## 'GB'");
    }

    void chkLastData()
    {
        lastInfo = player.information;
        lastMoney = player.money;
    }

    void updSec()
    {
        chngsOut.text = moneySec.ToString("F1")+ "k$ " + infoSec.ToString("F1") + "GB";
    }
}
