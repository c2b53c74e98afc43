/*
 * Holds a leader and its voters; vote counts voters favoring the player, skipping nulls, and
 * clones a randomized leader from data.defaultLeader, giving it popularity -1 when those voters
 * are a strict majority.
 */
using UnityEngine;

public class Society : MonoBehaviour
{
    public GameController data;
    public Human leader;
    public Human[] votingPeople;
    int playerVoters;
    public void vote()
    {
        foreach (Human h in votingPeople)
        {
            if (h == null)
            {
                continue;
            }
            if (h.votingForPlayer)
            {
                playerVoters++;
            }
        }
        // The majority is of the whole array, nulls included; with 5 slots, 3 are needed, as 5 / 2
        // is 2 in integer division.
        if (playerVoters > votingPeople.Length / 2)
        {
            leader = Instantiate(data.defaultLeader);
            leader.createRandom();
            leader.popularity = -1;
        }
        else
        {
            leader = Instantiate(data.defaultLeader);
            leader.createRandom();
        }
    }
}
