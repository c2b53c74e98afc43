/*
 * Asset describing a bonus: text, icon and spread, development and economic values.
 */
using UnityEngine;

[CreateAssetMenu]
public class BonusItems : ScriptableObject
{
    [Multiline]
    public string Description;

    public Sprite ico;

    public float spreadBonus;
    public float developnesBonus;
    public float economicBonus;
}
