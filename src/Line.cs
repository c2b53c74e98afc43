/*
 * A connection between two cities that, for 35 seconds, drains information and produces money in
 * proportion to modifier, then turns gray. The displayed per-second rates in plOut are adjusted on
 * start and reverted once on expiry.
 */
using UnityEngine;

public class Line : MonoBehaviour
{

    private GameController data;
    /// <summary>
    /// HCity sets this right after Instantiate, before Start runs on a later frame, so the rates
    /// see the real value.
    /// </summary>
    [HideInInspector] public float modifier;

    private float lifeTimer;
    private bool working;

    void Start()
    {
        data = GameController.instance;
        data.plOut.infoSec -= modifier / 5;
        data.plOut.moneySec += modifier / 25;
        working = true;
        lifeTimer = 35;
    }

    void Update()
    {
        if (lifeTimer > 0)
        {
            // With modifier 2 this costs 0.4 information and earns 0.08 money per second, about 14
            // and 2.8 over the lifetime.
            data.player.information -= Time.deltaTime * modifier / 5;
            data.player.money += Time.deltaTime * modifier / 25 * data.globalMoneyModifier;
            lifeTimer -= Time.deltaTime;
        } else if (working)
        {
            gameObject.GetComponent<LineRenderer>().startColor = Color.gray;
            gameObject.GetComponent<LineRenderer>().endColor = Color.gray;
            data.plOut.infoSec += modifier / 5;
            data.plOut.moneySec -= modifier / 25;
            working = false;
        }
    }
}
