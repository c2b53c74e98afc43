/*
 * Message asset; MessageManager uses its name as the title localization key.
 */
using UnityEngine;

[CreateAssetMenu]
public class MessagesData : ScriptableObject
{
    public string description;
    public Sprite icon;
}
