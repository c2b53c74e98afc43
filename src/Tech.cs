/*
 * An asset holding a technology's description, icon, money and information costs, and earning
 * modifiers.
 */
using UnityEngine;

[CreateAssetMenu]
public class Tech : ScriptableObject
{
    public string Description;
    public Sprite icon;
    public int moneyCost;
    public int infoCost;
    public float agencyMod;
    public float infoEarnMod;
    public float moneyEarnMod;
}
