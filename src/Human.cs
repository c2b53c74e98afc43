/*
 * A candidate leader or voter. It can be randomised from LeadersData, and while it votes for the
 * player it costs information over time.
 */
using UnityEngine;

public class Human : MonoBehaviour
{
    public Sprite photo;
    public int level;
    public int popularity;
    public bool votingForPlayer;

    private GameController Data;

    void Start()
    {
        // Uses the tag lookup, which does not depend on the singleton having been set.
        Data = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
        if (level == 0)
        {
            createRandom();
        }
    }

    void Update()
    {
        if (votingForPlayer)
        {
            // Drains 0.1 information per second for each human marked as voting for the player.
            GameController.instance.player.information -= Time.deltaTime * 0.1f;
        }
    }

    public void createRandom()
    {
        Data = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
        name = Data.createData.lastNames[Random.Range(0, Data.createData.lastNames.Length)] + " " + Data.createData.firstNames[Random.Range(0, Data.createData.firstNames.Length)];
        photo = Data.createData.photos[Random.Range(0, Data.createData.photos.Length)];
        // The level is 1 or 2 and popularity is 0 to 4, because the integer Range excludes its
        // maximum.
        level = Random.Range(1, 3);
        popularity = Random.Range(0, 5);
        votingForPlayer = false;
    }
}
