/*
 * Holds the scene-wide game state and references that other scripts reach through the static
 * instance. These include modifiers, tech lists, prefabs, panels and sounds. Awake registers the
 * singleton, keeps it across scene loads and resets the global modifiers. Start resolves the
 * player controller from the camera and shows the start message. endGame restores the same
 * modifier defaults before loading scene 0, because the persistent instance would otherwise carry
 * them into a new game.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Assets.SimpleLocalization;

public class GameController : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake. HCity, Human, Line and the panels all read shared data through it.
    /// </summary>
    public static GameController instance = null;
    public Transform center;

    public bool canBeSelected;
    public PL_controller player;
    public PL_Out plOut;

    public LeadersData createData;

    public Human[] humans;
    public Human defaultLeader;
    public int freeLeader;

    public Human noLeader;

    public Sprite ruinIco;

    public LineRenderer defLine;
    public bool buildingMode;
    public HCity newLineStartCity;
    public LineBuildingZone lineBuildingZ;
    public worldDecay wDecay;

    [Header("Techs")]
    public Tech[] ecnTech;
    public Tech[] polTech;
    public Tech[] milTech;

    public AntiTerroristAgency atAgency;

    public float globalFinancyState;

    public MessageManager m_Manager;

    public TechDescriptionPanel techDescrPanel;

    public float globalInfoModifier;
    public float globalMoneyModifier;

    public float globalAgencyInvestigationModifier;

    public specialAbilities sAbilities;

    public UnityAdsExample ads;

    [Header("miscMaterials")]
    public Material noneMaterial;
    public Material defMaterial;
    public Material cityCreativityIndicatorMaterial;

    [Header("Sounds")]
    [SerializeField] private AudioSource aSource;
    public AudioClip deniedSound;
    public AudioClip activatingSound;
    public AudioClip smallBassSound;
    public AudioClip cityOnFire;

    public AdvancedCityInfo cityInfoPanel;

    public Item[] allItems;
    public ProjectManager projectManager;
    public MissionGoal goalManager;
    public bool hasBlackMarket;
    public BlackMarket blackMarket;
    public BlackMarketItem[] allBlackMarketItems;

    private void Awake()
    {
        // Objects that resolve the map center and popups through this reference depend on an
        // object tagged "Respawn" existing in the scene.
        center = GameObject.FindGameObjectWithTag("Respawn").GetComponent<Transform>();
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            // A second controller destroys its own object, so only one instance survives.
            Destroy(this.gameObject);
        }
        DontDestroyOnLoad(this.gameObject);
        // m_Manager must already be assigned in the inspector here, because MessageManager
        // registers itself only in its own Start.
        m_Manager.showMessage(MessageManager.message_type.start);

        globalFinancyState = 0;
        globalAgencyInvestigationModifier = 0.8f;
        globalInfoModifier = 1f;
        globalMoneyModifier = 1f;

    }

    private void Start()
    {
        center = GameObject.FindGameObjectWithTag("Respawn").GetComponent<Transform>();
        // A stored 1 means the squad flag was set in an earlier session, and it is written again
        // through superSquadActivation.
        if (PlayerPrefs.GetInt("hasSquad") == 1)
        {
            superSquadActivation();
        }

        player = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<PL_controller>();
        m_Manager.showMessage(MessageManager.message_type.start);
    }

    public void accesDenied()
    {
        // PlayOneShot overlaps clips instead of interrupting the one already playing.
        aSource.PlayOneShot(deniedSound);
    }

    public void activateSound ()
    {
        aSource.PlayOneShot(activatingSound);
    }

    public void smallBass()
    {
        aSource.PlayOneShot(smallBassSound);
    }

    public void fireSound()
    {
        aSource.PlayOneShot(cityOnFire);
    }

    public void endGame()
    {
        globalFinancyState = 0;
        globalAgencyInvestigationModifier = 0.8f;
        globalInfoModifier = 1f;
        globalMoneyModifier = 1f;
        // Values not reset here, such as canBeSelected, freeLeader or buildingMode, survive the
        // reload on this object.
        SceneManager.LoadScene(0);
    }

    public void superSquadActivation()
    {
        // Persists the flag in PlayerPrefs, so it survives restarts and endGame.
        PlayerPrefs.SetInt("hasSquad", 1);
    }

    public void changeSelectedState()
    {
        canBeSelected = !canBeSelected;
    }
}
