/*
 * Asset of name and photo pools that Human.createRandom samples.
 */
using UnityEngine;

[CreateAssetMenu]
public class LeadersData : ScriptableObject
{
    public string[] firstNames;
    public string[] lastNames;

    public Sprite[] photos;
}
