/*
 * An asset that pairs a message with follow-up story lines, one picked at random by the player's
 * decision.
 */
using System;
using UnityEngine;

[CreateAssetMenu]
public class StoryLine : ScriptableObject
{
    public MessagesData thisData;
    public StoryLine[] trueData;
    public StoryLine[] falseData;

    public void resolveStoryLine(bool playerDecision, out StoryLine consequense)
    {
        if (playerDecision)
        {  
            // Integer Random.Range excludes its max, so any element can be picked; an empty array
            // throws.
            consequense = trueData[UnityEngine.Random.Range(0, trueData.Length)];
        }  
        else
        {
            consequense = falseData[UnityEngine.Random.Range(0, falseData.Length)];
        }
    }
}
