/*
 * A UI slot that shows a human's name and photo and colours an indicator by role. For influence
 * targets, clicking the slot opens the HumanInteractionPanel, which calls updateInfo back after an
 * action.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeaderOut : MonoBehaviour
{
    [SerializeField] private Text nameOut;
    [SerializeField] private Image icoOut;
    [SerializeField] private Image indicator;

    [SerializeField] private HumanInteractionPanel interactions;

    private Human shownHuman;

    public enum type { previev, mainLeader, influenceMan }

    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public void updateInfo(Human leader, type leaderType)
    {

        nameOut.text = leader.name;
        icoOut.sprite = leader.photo;

        // Preview entries hide the indicator completely.
        if (leaderType == type.previev)
        {
            indicator.color = Color.clear;
        }

        if (leaderType == type.influenceMan)
        {
            shownHuman = leader;
            // Removing first keeps repeated updates from stacking duplicate click handlers.
            gameObject.GetComponent<Button>().onClick.RemoveListener(tryInteract);
            gameObject.GetComponent<Button>().onClick.AddListener(tryInteract);

            if (leader.votingForPlayer)
            {
                // Red marks a human already won over.
                indicator.color = Color.red;
            }
            else
            {
                indicator.color = Color.white;
            }
        }

        if (leaderType == type.mainLeader)
        {
            // Red marks an unpopular main leader, which is the case that raises chaos in HCity.
            if (leader.popularity < 0)
            {
                indicator.color = Color.red;
            } else
            {
                indicator.color = Color.white;
            }
        }

    }

    public void tryInteract()
    {
        // Passes its own transform so the popup opens at this slot, and passes itself so the panel
        // can refresh it.
        interactions.interact(shownHuman, gameObject.transform, this);
    }
}
