using UnityEngine;

/// <summary>
/// Parts that City joins into a random city name.
/// </summary>
[CreateAssetMenu]
public class cityNames : ScriptableObject
{
    public string[] firstNamePart;
    public string[] secondNamePart;
}
