/*
 * Popup opened from a LeaderOut to act on a human in the city shown by the city info panel.
 * interact computes the costs, enables or disables the three buttons, rebinds their listeners and
 * shows the popup. The action methods spend the player's resources, update the calling LeaderOut
 * and close the popup through reset.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.SimpleLocalization;

public class HumanInteractionPanel : PopupMessage
{

    [SerializeField] private PL_controller player;

    private Human trg;

    private HCity interactedHumanCity;

    [SerializeField] private GameObject blackmailButton;
    private int blackmailCost;

    [SerializeField] private Button leaderRemoveB;
    private int leaderRemoveCost;
    [SerializeField] private Button transferB;
    private int transferCost;

    private LeaderOut lOut;

    public enum type { blackmail }


    public void interact(Human target, Transform trgTransform, LeaderOut invocingLeaderOut)
    {

        interactedHumanCity = GameController.instance.cityInfoPanel.cityData;

        blackmailButton.GetComponent<Button>().interactable = true;
        // Clears earlier bindings so that each reopening leaves exactly one listener per button.
        blackmailButton.GetComponent<Button>().onClick.RemoveAllListeners();
        leaderRemoveB.interactable = true;
        transferB.interactable = false;
        leaderRemoveB.onClick.RemoveAllListeners();
        transferB.onClick.RemoveAllListeners();

        Show(trgTransform.position);

        trg = target;

        // For example, level 2 with popularity 3 costs 15 information.
        blackmailCost = 10 + trg.level + trg.popularity;
        blackmailButton.GetComponentInChildren<Text>().text = LocalizationManager.Localize
            ("Human.blckm", blackmailCost);

        leaderRemoveCost = 25;
        leaderRemoveB.GetComponentInChildren<Text>().text = LocalizationManager.Localize
            ("Human.remove", leaderRemoveCost);

        transferCost = 10;
        transferB.GetComponentInChildren<Text>().text = LocalizationManager.Localize
            ("Human.transfer", transferCost);

        // A human already voting for the player cannot be blackmailed again.
        if(blackmailCost > player.information || trg.votingForPlayer)
        {
            blackmailButton.GetComponent<Button>().interactable = false;
        }

        if (leaderRemoveCost > player.information || trg == GameController.instance.noLeader)
        {
            leaderRemoveB.interactable = false;
        }

        // Transfer costs money, not information, and is also blocked while a free leader slot
        // exists.
        if (transferCost > player.money ||GameController.instance.freeLeader > 0)
        {
            transferB.interactable = false;
        }

        blackmailButton.GetComponent<Button>().onClick.AddListener(blackmail);
        leaderRemoveB.onClick.AddListener(removeLeader);
        transferB.onClick.AddListener(transfer);

        lOut = invocingLeaderOut;
    }

    public void blackmail()
    {
        // Re-checks the cost, because the button state was computed when the popup opened.
        if (player.information >= blackmailCost)
        {
            trg.votingForPlayer = true;
            // City force drops by (popularity+1)*level, so popularity 3 and level 2 lower it by 8.
            interactedHumanCity.force -= (trg.popularity + 1) * trg.level;
            blackmailButton.GetComponent<Button>().interactable = false;
            player.information -= blackmailCost;
            lOut.updateInfo(trg, LeaderOut.type.influenceMan);
            // Mirrors in the displayed rate the 0.1 per second drain that Human.Update now
            // applies.
            GameController.instance.plOut.infoSec -= 0.1f;
            GameController.instance.atAgency.uncowerModifier -= 0.05f;
            reset();
        }
    }

    public void removeLeader()
    {
        // Relies on the disabled button as its only cost check.
        player.information -= leaderRemoveCost;
        GameController.instance.freeLeader++;
        // Only the local reference and the LeaderOut display switch to noLeader; the removed Human
        // object is left unchanged.
        trg = GameController.instance.noLeader;
        lOut.updateInfo(trg, LeaderOut.type.influenceMan);
        reset();
    }

    public void transfer()
    {
        GameController.instance.freeLeader--;
        reset();
    }
}
