/*
 * Asset type for a project item with a description, a time value and a money or black-market kind.
 */
using UnityEngine;

[CreateAssetMenu]
public class Project : Item
{
    public enum type { money, blackMarket };
    public string description;
    public float time;
    public type thisType; 
}
