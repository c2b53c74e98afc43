/*
 * An Item subtype that adds no members, marked with the CreateAssetMenu attribute.
 */
using UnityEngine;

[CreateAssetMenu]
public class BlackMarketItem : Item
{
}
