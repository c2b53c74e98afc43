/*
 * Shows the game's modal messages: start, warnings, losses and win. showMessage fills the popup
 * from a MessagesData asset chosen by type, rebinds the exit button and opens the popup at the map
 * center. On loss and win messages the exit button also calls GameController.endGame. Start
 * registers this manager on the controller.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.SimpleLocalization;

public class MessageManager : MonoBehaviour
{

    private GameController data;

    [SerializeField] private PopupMessage message;
    [SerializeField] private LocalizedText nameOut;
    [SerializeField] private LocalizedText descrOut;
    [SerializeField] private Image icoOut;
    [SerializeField] private Button exitButton;

    [SerializeField] private Transform center;

    public enum message_type { start, agencyWarning, agencyLoose, noresourcesWarning, noresourcesLoose, win}

    [SerializeField] private MessagesData startMessage;
    [SerializeField] private MessagesData agencyWarning;
    [SerializeField] private MessagesData agencyLoose;
    [SerializeField] private MessagesData noresourcesWarning;
    [SerializeField] private MessagesData noresourcesLoose;
    [SerializeField] private MessagesData win;

    [SerializeField] private GameObject adButton;

    [SerializeField] private GameObject trainButton;


    void Start()
    {
        data = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
        GameController.instance.m_Manager = this;
        center = GameController.instance.center;
    }

    public void showMessage(message_type mType)
    {
        // Every message closes the popup on exit. The branches below add extra exit actions after
        // this reset.
        exitButton.onClick.RemoveAllListeners();
        exitButton.onClick.AddListener(message.reset);

        if (mType == message_type.start)
        {
            updateMessage(startMessage);
            trainButton.SetActive(true);
            // The start message also shows the training button and hides it again on exit.
            exitButton.onClick.AddListener(startTraining);
        }

        if (mType == message_type.agencyWarning)
        {
            updateMessage(agencyWarning);
        }

        if (mType == message_type.agencyLoose)
        {
            updateMessage(agencyLoose);
            withAdd();
        }

        if (mType == message_type.noresourcesWarning)
        {
            updateMessage(noresourcesWarning);
        }

        if (mType == message_type.noresourcesLoose)
        {
            updateMessage(noresourcesLoose);
            exitMessage();
        }

        if (mType == message_type.win)
        {
            updateMessage(win);
            // Zeroing the uncover modifier stops agency progress after a win.
            data.atAgency.uncowerModifier = 0;
            exitMessage();
        }

        message.Show(center.position);
    }

    public void updateMessage(MessagesData mData)
    {
        // The asset's name is the localization key for the title, and description holds the key
        // for the body.
        nameOut.LocalizationKey = mData.name;
        // Calling Start again re-localizes the text with the new key immediately.
        nameOut.Start();
        descrOut.LocalizationKey = mData.description;
        descrOut.Start();
        icoOut.sprite = mData.icon;
    }

    private void exitMessage()
    {
        exitButton.onClick.AddListener(data.endGame);
    }

    private void withAdd()
    {
        adButton.SetActive(true);
        exitButton.onClick.AddListener(data.endGame);
    }

    private void startTraining()
    {
        trainButton.SetActive(false);
    }
}
