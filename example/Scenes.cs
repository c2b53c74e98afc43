/*
 * Builds each scene in code and registers the builders by index with SceneManager: 0 the menu, 1
 * and 2 the same world game for two countries, 3 the prototype economy. Builders create
 * GameObjects with Obj, attach components with Add and fill their fields by name through Set,
 * which reaches private fields declared on base classes by reflection, while Asset does the same
 * for ScriptableObjects. Objects are wired in build order, so a component exists before any field
 * that refers to it, and groups that start hidden are deactivated only after their children are
 * made. The static story field carries the current StoryLine for Decide: World sets it, Menu and
 * Prototype clear it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Assets.SimpleLocalization;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The scenes that the project does not ship, built in code with the objects, components, assets,
/// prefabs and inspector references that the scripts need: 0 menu, 1 world game, 2 Moldova, 3 the
/// older economy model.
/// </summary>
public static class Scenes
{
    /// <summary>Where a popup waits while hidden: off the screen.</summary>
    const float Hidden = -1000;

    /// <summary>The story line that the next decision resolves.</summary>
    public static StoryLine story;

    public static void Register()
    {
        // Index 0 is the scene the host loads first.
        SceneManager.Register(0, Menu);
        // Each region is (name, x, y, cities) and each city (name, dev, population); both
        // countries put their two regions at x = -6 and x = 6.
        SceneManager.Register(1, () => World("Germany",
            ("Bavaria", -6, 0, new[] { ("Munich", 3, 1500f), ("Nuremberg", 2, 500f), ("Augsburg", 1, 300f) }),
            ("Saxony", 6, 0, new[] { ("Dresden", 2, 550f), ("Leipzig", 3, 600f) })));
        SceneManager.Register(2, () => World("Moldova",
            ("North", -6, 0, new[] { ("Balti", 2, 150f), ("Soroca", 1, 40f) }),
            ("Centre", 6, 0, new[] { ("Chisinau", 3, 700f), ("Orhei", 1, 30f), ("Ungheni", 2, 35f) })));
        SceneManager.Register(3, Prototype);
    }

    public static void Decide(bool yes)
    {
        // Only World leaves a story line, so after Menu or Prototype this message is all that
        // happens.
        if (story == null)
        {
            Console.WriteLine("No story line in this scene");
            return;
        }
        // The out argument overwrites the static field, so the next decide continues from the line
        // just chosen.
        story.resolveStoryLine(yes, out story);
        // Localize throws KeyNotFoundException if the loaded sheets lack the language or the
        // message's key.
        Console.WriteLine("Story: " + LocalizationManager.Localize(story.thisData.name));
    }

    static void Menu()
    {
        story = null;
        var menu = Obj("Menu");
        var buy = Obj("BuyPanel", menu);
        Label("BuyText", buy, "The Moldova scenario is sold in the store");
        Btn("CloseBuy", buy, () => buy.SetActive(false), "Close");
        // The panel is hidden only after its label and close button exist, so its children are
        // built while it is active.
        buy.SetActive(false);
        // The Menu component receives the panel through its buyGObject field, and the buttons
        // below call Menu's methods.
        var m = Add<Menu>(menu, "buyGObject", buy);
        Btn("Play", menu, () => m.loadGame(1));
        // The Moldova button is both stored in the MoldovanWar field and wired to
        // loadMoldovaCivilWar.
        Set(m, "MoldovanWar", Btn("Moldova", menu, m.loadMoldovaCivilWar));
        Btn("Prototype", menu, () => m.loadGame(3));
        // The title label starts empty; its text comes from the menu.title key.
        Add<LocalizedText>(Label("Title", menu).gameObject, "LocalizationKey", "menu.title");
        var language = Obj("Language", menu);
        Add<Dropdown>(language, "captionText", Label("LanguageCaption", language),
            "options", new List<Dropdown.OptionData> { new Dropdown.OptionData("English"), new Dropdown.OptionData("Russian") });
        // Keys follow the option order: lang.en for English, lang.ru for Russian.
        Add<LocalizedDropdown>(language, "LocalizationKeys", new[] { "lang.en", "lang.ru" });
        var globe = Obj("Globe");
        globe.AddComponent<ObjectRotate>();
        var camera = Obj("MenuCamera", null, 0, 0, -5, "MainCamera");
        camera.AddComponent<Camera>();
        Add<CameraRotateAround>(camera, "target", globe.transform);
    }

    /// <summary>
    /// Builds the world game for one country. GameController, the player and the popups come first
    /// because nearly every later component is handed gc or one of them, and the controller's own
    /// references are filled last, once all exist.
    /// </summary>
    static void World(string country, params (string name, float x, float y, (string name, int dev, float population)[] cities)[] regions)
    {
        var gcObject = Obj("GameController", null, 0, 0, 0, "GameController");
        // The agency adds uncowerModifier times the controller's investigation modifier per second
        // of frame time, so 0.3 sets how soon the warning at 50 and the loss at 100 arrive.
        var agency = Add<AntiTerroristAgency>(gcObject, "uncowerModifier", 0.3f);
        var gc = gcObject.AddComponent<GameController>();
        // Tagged Respawn and passed to MessageManager as its center.
        var centre = Obj("Centre", null, 0, 0, 0, "Respawn");
        var camera = Obj("Camera", null, 0, 0, -10, "MainCamera");
        Add<Camera>(camera, "orthographicSize", 10f);
        var worldMap = Obj("WorldMap");
        var revoltMap = Obj("RevoltMap");
        // The player lives on the camera and starts with 50 money, 200 information and an empty
        // list of connected cities.
        var player = Add<PL_controller>(camera, "data", gc, "worldMap", worldMap, "revoltMap", revoltMap,
            "connectedCity", new List<HCity>(), "money", 50f, "information", 200f);
        var hud = Obj("HUD");
        Add<PL_Out>(hud, "paramOut", Label("Resources", hud), "chngsOut", Label("Rates", hud));

        // The message popup, its manager and the ad offer
        var popup = Popup<PopupMessage>("Message", out var message);
        var training = Obj("Training");
        var trainButton = Btn("Train", popup, () => training.SetActive(true), "Training").gameObject;
        // Built with no handler because its listener is ShowRewardedAd on the UnityAdsExample
        // created next; the button is hidden once wired.
        var adButton = Btn("Ad", popup, null, "Watch an ad").gameObject;
        var ads = Add<UnityAdsExample>(adButton, "data", gc, "mInvocing", message);
        adButton.GetComponent<Button>().onClick.AddListener(ads.ShowRewardedAd);
        adButton.SetActive(false);
        // Six message assets whose order matters: index 0 is the start message and the story root,
        // indexes 1 to 5 fill the named MessageManager fields and the five story leaves.
        var messages = new[] { "start", "agencyWarning", "agencyLoose", "noresourcesWarning", "noresourcesLoose", "win" }
            .Select(k => Asset<MessagesData>("msg." + k, "description", "msg." + k + ".d")).ToArray();
        var mManager = Add<MessageManager>(Obj("Messages"), "message", message, "center", centre.transform,
            "nameOut", Add<LocalizedText>(Label("MessageName", popup).gameObject),
            "descrOut", Add<LocalizedText>(Label("MessageText", popup).gameObject),
            "icoOut", Add<Image>(Obj("MessageIcon", popup)), "exitButton", Btn("Exit", popup, null),
            "adButton", adButton, "trainButton", trainButton,
            "startMessage", messages[0], "agencyWarning", messages[1], "agencyLoose", messages[2],
            "noresourcesWarning", messages[3], "noresourcesLoose", messages[4], "win", messages[5]);
        var leaves = messages.Skip(1).Select(m => Asset<StoryLine>("story", "thisData", m)).ToArray();
        // The root answers yes with the first three leaves (agencyWarning, agencyLoose,
        // noresourcesWarning) and no with the last two (noresourcesLoose, win).
        story = Asset<StoryLine>("story", "thisData", messages[0], "trueData", leaves.Take(3).ToArray(), "falseData", leaves.Skip(3).ToArray());
        // Each leaf lists only the root for both answers.
        foreach (var leaf in leaves) Set(leaf, "trueData", new[] { story }, "falseData", new[] { story });

        // The city panel, the voters' panel and the line-building zone
        var panel = Obj("CityPanel");
        // Alpha 0 hides every text and button under the panel from Visible until
        // AdvancedCityInfo.updateMenu sets it to 1; goBack sets 0 again.
        var panelGroup = Add<CanvasGroup>(panel, "alpha", 0f);
        Popup<HumanInteractionPanel>("VoterPanel", out var voterPanel);
        Set(voterPanel, "player", player, "blackmailButton", Btn("Blackmail", voterPanel.gameObject, null).gameObject,
            "leaderRemoveB", Btn("RemoveLeader", voterPanel.gameObject, null), "transferB", Btn("Transfer", voterPanel.gameObject, null));
        Btn("CloseVoter", voterPanel.gameObject, voterPanel.reset, "Close");
        // Three voter outputs match the three voting people each city gets in City, since
        // updateMenu indexes votersOut by the city's voter count.
        var cityInfo = Add<AdvancedCityInfo>(panel, "canvasRender", panelGroup, "nameOut", Label("CityName", panel),
            "hackersOut", Label("CityHackers", panel), "leaderOut", Leader("Leader", panel, voterPanel),
            "votersOut", Enumerable.Range(1, 3).Select(i => Leader("Voter" + i, panel, voterPanel)).ToArray());
        Btn("BuildLine", panel, cityInfo.buildLine, "Build a line");
        Btn("HireHacker", panel, cityInfo.hireHacker, "Hire a hacker");
        Btn("AdPlace", panel, cityInfo.hackerPlaceForAd, "One more place for an ad");
        Btn("CloseCity", panel, cityInfo.goBack, "Close");
        // A trigger collider scaled by 8, so LineZone also shows up among the names that show
        // lists as taps.
        var zone = Obj("LineZone", null, 0, -250);
        zone.transform.localScale = new Vector3(8, 8, 1);
        Add<Collider>(zone, "isTrigger", true);
        // availebleCities has room for ten cities.
        var lineZone = Add<LineBuildingZone>(zone, "availebleCities", new HCity[10], "CityInteractionPanel", cityInfo);

        // The map: a country of regions of cities
        var cities = new List<HCity>();
        var regionObjects = regions.Select(r =>
        {
            // Cities sit 3 apart, centred on the region: Bavaria at x = -6 puts its three at -9,
            // -6 and -3, Saxony at 6 its two at 4.5 and 7.5. Each HCity is appended to cities in
            // this order.
            var cityObjects = r.cities.Select((c, i) => City(c.name, r.x + (i - (r.cities.Length - 1) / 2f) * 3, r.y, c.dev, c.population, panel, cities)).ToArray();
            return Region(r.name, r.x, r.y, false, cityObjects);
        }).ToArray();
        // The country is a Region too, with bigRegions set and the regions as its sub-regions.
        var countryObject = Region(country, 0, 0, true, regionObjects);
        // The country first, then each region, gets a focus and a back button; SetParent then
        // moves every region, which Region had placed under the country, and the country itself
        // directly under worldMap.
        foreach (var region in regionObjects.Prepend(countryObject))
        {
            Btn("Focus" + region.name, worldMap, region.GetComponent<Region>().focusOn, region.name);
            Btn("Back" + region.name, worldMap, region.GetComponent<Region>().focusOff, "Back from " + region.name);
            region.transform.SetParent(worldMap.transform);
        }

        // The revolt map: groups of people, one not selectable, and a city map to place
        foreach (var (name, x) in new[] { ("Workers", -3f), ("Students", 0f), ("Police", 3f) })
        {
            var group = Obj(name, revoltMap, x, -20, -10, "PeopleGroup");
            group.AddComponent<SpriteRenderer>();
            group.AddComponent<peopleGroup>();
            // Only Police gets the material named Ignored; the other groups get Default.
            Add<Collider>(group, "sharedMaterial", new PhysicMaterial { name = name == "Police" ? "Ignored" : "Default" });
        }
        var cityMap = Engine.Asset(Obj("CityMap", null, 0, -21, -10));
        cityMap.AddComponent<SpriteRenderer>();
        var revolt = revoltMap.AddComponent<revoltMapController>();
        Btn("PlaceCity", revoltMap, () => revolt.reloadScene(cityMap), "Place a city map");
        Btn("ToRevolt", hud, () => player.changeMap(true), "Revolt map");
        Btn("ToWorld", revoltMap, () => player.changeMap(false), "World map");
        // Deactivated after its groups and buttons exist; ToRevolt and ToWorld switch maps through
        // the player's changeMap.
        revoltMap.SetActive(false);

        // Decay, techs and the tech menu
        var decay = Obj("Decay");
        var wDecay = Add<worldDecay>(decay, "data", gc, "decayOut", Obj("DecaySlider", decay).AddComponent<Slider>(), "wDecayModifier", 0.5f);
        Btn("Research", decay, wDecay.newResearch, "Research the decay");
        foreach (var type in new[] { TechOut.tType.economic, TechOut.tType.politic, TechOut.tType.military })
        {
            var button = Btn(type.ToString(), hud, null).gameObject;
            Add<TechOut>(button, "thisType", type, "descrOut", Label(type + "Text", button), "costsOut", Label(type + "Cost", button));
        }
        var techMenu = Obj("TechMenu");
        var techPanel = Obj("TechPanel", techMenu);
        Add<TechDescriptionPanel>(techPanel, "nameText", Label("TechName", techPanel), "descrText", Label("TechText", techPanel),
            "researchButton", Btn("ResearchTech", techPanel, null, "Research"));
        // Each tech button lists the buttons it leads to, Net to Botnet and Botnet to AI, so they
        // are built in reverse. Tech takes money cost, information cost, then the agency,
        // information and money modifiers.
        GameObject techAI = TechButton("TechAI", techMenu, Tech("tech.ai", 40, 150, -0.1f, 0.5f, 0.4f));
        GameObject techBotnet = TechButton("TechBotnet", techMenu, Tech("tech.botnet", 20, 80, 0.2f, 0.3f, 0.2f), techAI);
        TechButton("TechNet", techMenu, Tech("tech.net", 10, 40, 0.1f, 0.2f, 0.1f), techBotnet);
        // Opening and closing the menu both call changeSelectedState.
        Btn("Techs", hud, () => { techMenu.SetActive(true); gc.changeSelectedState(); }, "Techs");
        Btn("CloseTechs", techMenu, () => { techMenu.SetActive(false); gc.changeSelectedState(); }, "Close");
        techMenu.SetActive(false);

        // The tutorial, started by the training button
        var helpObject = Popup<PopupMessage>("Help", out var help);
        Btn("CloseHelp", helpObject, help.reset, "OK");
        // The tutorial gets four anchor points at (0, 5), (4, 3), (0, 3) and (-4, 3), plus the
        // panels and buttons it refers to.
        Add<PL_training>(training, "helpPanel", help, "txt", Label("HelpText", helpObject), "advMenuTrigger", cityInfo,
            "techMenuTrigger", techMenu, "data", gc, "trainB", trainButton,
            "transformHelp1", Obj("Help1", training, 0, 5).transform, "transformHelp2", Obj("Help2", training, 4, 3).transform,
            "transformHelp3", Obj("Help3", training, 0, 3).transform, "transformHelp4", Obj("Help4", training, -4, 3).transform);
        // Inactive until the Train button in the message popup activates it.
        training.SetActive(false);

        // Boosts
        var boosts = Obj("Boosts");
        var motherBase = Obj("MotherBase", worldMap);
        motherBase.SetActive(false);
        var allWorld = Obj("AllWorld", worldMap);
        allWorld.SetActive(false);
        // cities[0] is the first city of the first region: Munich or Balti.
        var abilities = Add<specialAbilities>(boosts, "hCity", cities[0], "motherBase", motherBase, "allWorld", allWorld,
            "hackerSpecialAmountOut", Label("HackerBoosts", boosts), "cashAndInfoSpecialAmountOut", Label("CashBoosts", boosts),
            "inFutureUpdatesWorldText", Label("SoonText", boosts, "The whole world: in future updates").gameObject);
        Btn("UseHackers", boosts, abilities.useHackerSpecial, "+5 hackers");
        Btn("UseCash", boosts, abilities.useCashAndInfo, "+500 k$, +1000 GB");

        // The controller's assets and prefabs
        var human = Engine.Asset(Obj("Human"));
        var line = Engine.Asset(Obj("Line"));
        human.AddComponent<Human>();
        line.AddComponent<Line>();
        // A level-1 Human whose name reads No leader.
        var noLeader = Add<Human>(Obj("NoLeader"), "level", 1);
        noLeader.name = "No leader";
        // Filled last because it needs the message manager, city panel, zone, decay and ads made
        // above. Each tech array ends with a null entry.
        Set(gc, "aSource", gcObject.AddComponent<AudioSource>(), "atAgency", agency, "m_Manager", mManager, "cityInfoPanel", cityInfo,
            "lineBuildingZ", lineZone, "wDecay", wDecay, "ads", ads, "defaultLeader", human.GetComponent<Human>(), "noLeader", noLeader,
            "defLine", line.AddComponent<LineRenderer>(), "ruinIco", new Sprite { name = "ruins" },
            "createData", Asset<LeadersData>("Leaders", "firstNames", new[] { "Ivan", "Anna", "Mihai", "Olga", "Hans" },
                "lastNames", new[] { "Petrov", "Schulz", "Rusu", "Weber", "Ceban" }, "photos", new[] { new Sprite { name = "photo" } }),
            "ecnTech", new[] { Tech("Servers", 10, 30, 0, 0, 0), Tech("Datacentres", 30, 90, 0, 0, 0), null },
            "polTech", new[] { Tech("Trolls", 15, 40, 0, 0, 0), null }, "milTech", new[] { Tech("Drones", 25, 60, 0, 0, 0), null },
            "noneMaterial", new Material { name = "none" }, "defMaterial", new Material { name = "earning" },
            "cityCreativityIndicatorMaterial", new Material { name = "creativity" },
            "deniedSound", new AudioClip { name = "denied" }, "activatingSound", new AudioClip { name = "activation" },
            "smallBassSound", new AudioClip { name = "bass" }, "cityOnFire", new AudioClip { name = "fire" },
            "allItems", new[] { Asset<Item>("Exploit") },
            "allBlackMarketItems", new[] { Asset<BlackMarketItem>("Zero-day"), Asset<BlackMarketItem>("Botnet kit") });
    }

    /// <summary>
    /// A city is tagged City, gets a collider so tap can find it by name, and an HCity with room
    /// for three voters and six connected cities, which is also appended to the caller's list.
    /// </summary>
    static GameObject City(string name, float x, float y, int dev, float population, GameObject panel, List<HCity> cities)
    {
        var city = Obj(name, null, x, y, 0, "City");
        city.AddComponent<Collider>();
        city.AddComponent<SpriteRenderer>();
        var indicator = Obj(name + "Money", city);
        Add<CityMoneyIndicator>(indicator, "financyOut", indicator.AddComponent<MeshRenderer>(),
            "creativityBar", Obj(name + "Creativity", indicator).AddComponent<MeshRenderer>());
        cities.Add(Add<HCity>(city, "dev", dev, "population", population, "advancedInfobox", panel,
            "dataOut", Obj(name + "Info", city).AddComponent<TextMesh>(), "forceOut", Obj(name + "Force", city).AddComponent<TextMesh>(),
            "votingPeople", new Human[3], "connectedCity", new HCity[6]));
        return city;
    }

    static GameObject Region(string name, float x, float y, bool country, GameObject[] subRegions)
    {
        var region = Obj(name, null, x, y);
        region.AddComponent<SpriteRenderer>();
        // One voting slot per sub-region.
        Add<Region>(region, "bigRegions", country, "subRegions", subRegions, "votingPeople", new Human[subRegions.Length],
            "subQuad", Obj(name + "Quad", region).AddComponent<SpriteRenderer>(), "dataOut", Obj(name + "Label", region).AddComponent<TextMesh>());
        // Sub-regions become children of the region.
        foreach (var sub in subRegions) sub.transform.SetParent(region.transform);
        return region;
    }

    static LeaderOut Leader(string name, GameObject panel, HumanInteractionPanel interactions)
    {
        // Every leader and voter output sits at (6, 2) under the panel and carries a Button.
        var leader = Obj(name, panel, 6, 2);
        leader.AddComponent<Button>();
        return Add<LeaderOut>(leader, "nameOut", Label(name + "Name", leader), "icoOut", Add<Image>(Obj(name + "Photo", leader)),
            "indicator", Add<Image>(Obj(name + "Mark", leader)), "interactions", interactions);
    }

    /// <summary>
    /// A name beginning with tech. gets a localization key as its description, any other a plain
    /// text: tech.ai gives tech.ai.d, Servers gives Servers for the network.
    /// </summary>
    static Tech Tech(string name, int money, int info, float agency, float infoEarn, float moneyEarn) =>
        Asset<Tech>(name, "Description", name.StartsWith("tech.") ? name + ".d" : name + " for the network", "moneyCost", money, "infoCost", info,
            "agencyMod", agency, "infoEarnMod", infoEarn, "moneyEarnMod", moneyEarn, "icon", new Sprite { name = name });

    static GameObject TechButton(string name, GameObject menu, Tech tech, params GameObject[] futureTech)
    {
        // The label drops the first four characters: TechBotnet reads Botnet.
        var button = Btn(name, menu, null, name.Substring(4)).gameObject;
        Add<Tech_Out>(button, "image", button.AddComponent<Image>(), "tech", tech, "futureTech", futureTech);
        return button;
    }

    /// <summary>
    /// The prototype economy scene, which has no story line.
    /// </summary>
    static void Prototype()
    {
        story = null;
        // Tagged Player, not MainCamera, which is the tag Tap falls back to.
        var camera = Obj("Camera", null, 0, 0, -10, "Player");
        camera.AddComponent<Camera>();
        var names = Asset<cityNames>("Names", "firstNamePart", new[] { "Nord", "Sud", "Ost" }, "secondNamePart", new[] { "burg", "grad", "ville" });
        var online = new Material { name = "online" };
        var cities = Enumerable.Range(0, 4).Select(i =>
        {
            // Four cities at x = -4.5, -1.5, 1.5 and 4.5, three apart around the origin.
            var city = Obj("City" + i, null, i * 3 - 4.5f, 0, 0, "City");
            city.AddComponent<Collider>();
            Obj("Mesh", city).AddComponent<MeshRenderer>();
            return Add<City>(city, "namingData", names, "onMaterial", online);
        }).ToArray();
        var stats = Obj("Stats");
        // The player starts with 100000 money and room for four cities.
        Add<Player>(camera, "Out_money", Label("Money", stats), "Out_users", Label("Users", stats), "Out_bytes", Label("Bytes", stats),
            "citiz", new City[4], "money", 100000f, "spreadModifier", 0.5f, "developness", 1f, "economicWealth", 1f, "costs", 10f);
        var info = Obj("InfoPanel", null, 0, 0, 0, "InfoPanel");
        Add<CityInfo>(info, "spreadInternet", Btn("Connect", info, null), "dataOut", Label("CityData", info),
            "cityNameOut", Label("CityName", info), "target", cities[0].transform, "camTransform", camera.transform);

        var noMoney = Obj("NoMoneyPanel", null, 0, 0, 0, "NoMoneyPanel");
        Label("NoMoneyText", noMoney, "Not enough money");
        Btn("NoMoneyOK", noMoney, () => noMoney.SetActive(false), "OK");
        noMoney.SetActive(false);
        var row = Obj("ShopRow");
        row.AddComponent<Button>();
        Add<magazineItem>(row, "NameOut", Label("ItemName", row), "icon", Add<Image>(Obj("ItemIcon", row)),
            "descriptonOut", Label("ItemText", row), "priceOut", Label("ItemPrice", row), "amount", 1, "noMoneyMessage", noMoney);
        var shop = Obj("Shop", null, 400, 300);
        // The row built above becomes defaultItemInDropdown, and the list's top anchor sits 200
        // above the shop.
        Add<magazineContentList>(shop, "defaultItemInDropdown", Engine.Asset(row), "lastTransform", Obj("ShopTop", shop, 400, 500).AddComponent<RectTransform>(),
            "itemList", new[]
            {
                Asset<BonusItems>("Faster modems", "Description", "Users spread faster", "spreadBonus", 0.2f),
                Asset<BonusItems>("Data centre", "Description", "More data from each user", "developnesBonus", 0.5f),
                Asset<BonusItems>("Ads network", "Description", "More money from the data", "economicBonus", 0.5f),
            });
    }

    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.position = new Vector3(x, y, z);
        // The position is set before parenting and SetParent keeps the world position by default,
        // so x, y and z are world coordinates even under a parent.
        go.transform.SetParent(parent?.transform);
        return go;
    }

    static GameObject Popup<T>(string name, out T popup) where T : PopupMessage
    {
        // The popup and its shade both wait at y = Hidden, and defaultPosition records that spot.
        var go = Obj(name, null, 0, Hidden);
        popup = Add<T>(go, "deactivator", Obj(name + "Shade", null, 0, Hidden), "defaultPosition", new Vector3(0, Hidden, 0));
        return go;
    }

    static Text Label(string name, GameObject parent, string text = "") => Add<Text>(Obj(name, parent), "text", text);

    static Button Btn(string name, GameObject parent, UnityAction onClick, string label = null)
    {
        var button = Obj(name, parent).AddComponent<Button>();
        // The child label reads the given text or else the button's own name, which lets Click
        // find the button by either.
        Label(name + "Label", button.gameObject, label ?? name);
        // A null handler leaves the button to be wired by the caller, or not at all.
        if (onClick != null) button.onClick.AddListener(onClick);
        return button;
    }

    static T Add<T>(GameObject go, params object[] fields) where T : Component => Set(go.AddComponent<T>(), fields);

    static T Asset<T>(string name, params object[] fields) where T : ScriptableObject
    {
        var asset = ScriptableObject.CreateInstance<T>();
        asset.name = name;
        return Set(asset, fields);
    }

    /// <summary>What the inspector does: sets fields, private ones too, by name.</summary>
    public static T Set<T>(T target, params object[] fields)
    {
        // fields alternates field name and value: ("money", 50f, "information", 200f) sets two
        // fields.
        for (int i = 0; i < fields.Length; i += 2)
        {
            var type = target.GetType();
            FieldInfo field = null;
            // GetField does not return private fields declared on a base class, so the search
            // climbs BaseType until some type declares the name.
            for (; field == null; type = type.BaseType)
                field = type.GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            field.SetValue(target, fields[i + 1]);
        }
        return target;
    }
}
