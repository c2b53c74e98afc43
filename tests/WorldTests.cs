/*
 * Checks the world scene's main loop: the start message and tutorial, the home node and city
 * panel, hackers producing information, lines that earn money for a limited time, force spreading
 * along lines, elections and chaos turning a city to ruins, country totals from regions, and voter
 * blackmail. Each test taps cities and clicks buttons by name, then reads texts, components and
 * GameController fields.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WorldTests : Game
{
    [Fact]
    public void TheStartMessageBlocksTheMapUntilItsExit()
    {
        Load(1);
        Assert.Equal("A new network", Text("MessageName"));
        Assert.Equal("Build a hacker network, push the world to decay and stay hidden from the agency.", Text("MessageText"));
        Assert.True(GameObject.Find("Train").activeSelf);
        Play("wait 1", "click FocusGermany", "click FocusBavaria", "tap Munich");
        // While the start message is open, a tap on Munich leaves CityPanel at alpha 0; after Exit
        // the message moves to y -1000, Train is removed and the tap shows the panel.
        Assert.Equal(0, Get<CanvasGroup>("CityPanel").alpha);
        Play("click Exit", "tap Munich");
        Assert.Equal(-1000, GameObject.Find("Message").transform.position.y);
        Assert.Null(GameObject.Find("Train"));
        Assert.Equal(1, Get<CanvasGroup>("CityPanel").alpha);
    }

    [Fact]
    public void TheTutorialFollowsThePlayer()
    {
        Load(1);
        Play("click Train");
        Assert.Equal("Tap a city: the first one becomes your home node.", Text("HelpText"));
        Play("click Exit", "click CloseHelp", "wait 1", "click FocusGermany", "click FocusBavaria", "tap Munich", "wait 0.5");
        Assert.NotEqual("Hire hackers here or start a line to another city.", Text("HelpText"));
        Play("wait 0.6");
        // The home-node hint appears between 0.5 and 1.1 seconds after the tap; each later hint
        // follows the button just clicked once the previous one is closed.
        Assert.Equal("Hire hackers here or start a line to another city.", Text("HelpText"));
        Play("click CloseHelp", "click BuildLine");
        Assert.Equal("Tap a city near the start to link the two.", Text("HelpText"));
        Play("click CloseHelp", "click Techs");
        Assert.Equal("Research techs to speed up the world's decay.", Text("HelpText"));
    }

    [Fact]
    public void TheFirstCityTappedIsTheHomeNodeAndThePanelShowsIt()
    {
        StartWorld("tap Munich");
        var munich = City("Munich");
        // The first tapped city becomes the home node with force -1 and is the only connected
        // city; a later tap on Nuremberg only opens it, leaving its force at 20 and the list at
        // one.
        Assert.Equal(-1, munich.force);
        Assert.Equal(new[] { munich }, Player.connectedCity);
        Assert.Equal("Munich", Text("CityName"));
        Assert.Equal("0 / 3", Text("CityHackers"));
        Assert.Equal(munich.leader.name, Text("LeaderName"));
        // Voter labels count from 1, so Voter3Name shows votingPeople[2].
        Assert.Equal(munich.votingPeople[2].name, Text("Voter3Name"));
        Play("tap Nuremberg");
        Assert.Equal(20, City("Nuremberg").force);
        Assert.Single(Player.connectedCity);
    }

    [Fact]
    public void HackersTurnCreativityIntoInformationOnlyOnTheDeepWeb()
    {
        StartWorld("tap Munich", "click HireHacker", "click HireHacker", "click HireHacker", "click HireHacker");
        var munich = City("Munich");
        Assert.Equal(3, munich.hackers);
        // Munich holds 3 hackers, so the fourth hire is refused with a denied sound.
        Assert.Equal(1, Sounds("denied"));
        Assert.Equal("3 / 3", Text("CityHackers"));
        Assert.Contains("Hackers: 3", Get<TextMesh>("MunichInfo").text);
        var information = Player.information;
        Play("wait 5");
        Assert.True(Player.information > information + 6);
        Assert.True(munich.creativity < 4.5f);
        // In 5 seconds the hackers add more than 6 GB while creativity falls below 4.5; the bar's
        // x scale is creativity over 14, so 3.5 gives 0.25.
        Assert.Equal(munich.creativity / 14f, GameObject.Find("MunichCreativity").transform.localScale.x, 4);
        Assert.Equal("creativity", Get<MeshRenderer>("MunichCreativity").material.name);

        Play("tap Nuremberg", "click HireHacker");
        // Nuremberg is not held, so hiring there is refused and gives the second denied sound.
        Assert.Equal(0, City("Nuremberg").hackers);
        Assert.Equal(2, Sounds("denied"));
    }

    [Fact]
    public void ALineEarnsMoneyForInformationFor35Seconds()
    {
        StartWorld("tap Munich", "click BuildLine", "wait 1.2", "tap Nuremberg");
        var nuremberg = City("Nuremberg");
        // The line links both cities in both directions and ends building mode; its second point
        // sits at (-15,0,0).
        Assert.Contains(City("Munich"), nuremberg.connectedCity);
        Assert.Contains(nuremberg, City("Munich").connectedCity);
        Assert.False(Data.buildingMode);
        Assert.Equal("earning", Get<MeshRenderer>("NurembergMoney").material.name);
        var line = nuremberg.GetComponentInChildren<LineRenderer>();
        Assert.Equal(new Vector3(-15, 0, 0), line.positions[1]);
        Play("wait 2");
        // Two seconds in, the line earns money while the information rate reads -0.2 GB.
        Assert.Equal("0.0k$ -0.2GB", Text("Rates"));
        Assert.True(Player.money > 50);
        Play("wait 35");
        // After 37 seconds in all, past the 35-second life, the line turns gray, the rates return
        // to zero and money no longer changes.
        Assert.Equal(Color.gray, line.startColor);
        Assert.Equal("0.0k$ 0.0GB", Text("Rates"));
        var money = Player.money;
        Play("wait 1");
        Assert.Equal(money, Player.money);
    }

    [Fact]
    public void AHeldCityPushesTheForceOfTheCitiesLinkedToIt()
    {
        StartWorld("tap Munich", "click BuildLine", "wait 1.2", "tap Nuremberg");
        City("Munich").force = -10;
        Play("wait 5");
        // With Munich at -10, five seconds move the two forces toward each other: Nuremberg goes
        // below its 20 and Munich above -10.
        Assert.True(City("Nuremberg").force < 20);
        Assert.True(City("Munich").force > -10);
    }

    [Fact]
    public void LeadersAreElectedAndChaosTurnsACityToRuins()
    {
        StartWorld();
        var augsburg = City("Augsburg");
        Assert.NotNull(augsburg.leader);
        var bavaria = Get<Region>("Bavaria");
        // A city's leader also sits in its region's votingPeople, here third, and the regions and
        // the country elect leaders too.
        Assert.Equal(augsburg.leader, bavaria.votingPeople[2]);
        Assert.NotNull(bavaria.leader);
        Assert.NotNull(Get<Region>("Germany").leader);

        Play("click economic");
        augsburg.leader.popularity = -5;
        // The modifiers are read after the economic tech, so only the ruin's own changes are
        // compared: +0.5 decay and +0.1 agency.
        var decay = Data.wDecay.wDecayModifier;
        var agency = Data.atAgency.uncowerModifier;
        Play("wait 40");
        // Popularity -5 drives Augsburg's chaos to 100 within 40 seconds; the city is renamed
        // Ruins, its sprite is swapped, a fire sound plays once and globalFinancyState becomes 1.
        Assert.Equal(100, augsburg.chaosLevel);
        Assert.Equal("Ruins", augsburg.name);
        Assert.Equal("ruins", augsburg.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(decay + 0.5f, Data.wDecay.wDecayModifier, 4);
        Assert.Equal(agency + 0.1f, Data.atAgency.uncowerModifier, 4);
        Assert.Equal(1, Sounds("fire"));
        Assert.Equal(1, Data.globalFinancyState);
    }

    [Fact]
    public void ACountryFollowsMostOfItsRegionsAndCountsThemOnceTheyStart()
    {
        // Germany starts before its regions: they are held back one frame.
        UnityEngine.SceneManagement.SceneManager.LoadScene(1);
        var regions = new[] { Get<Region>("Bavaria"), Get<Region>("Saxony") };
        // A disabled region skips its start on the first frame, so Germany's start runs before
        // theirs; enabling them lets them start on the next frame.
        foreach (var region in regions) region.enabled = false;
        Engine.Frame(Commands.FrameLength);
        foreach (var region in regions) region.enabled = true;
        Engine.Frame(Commands.FrameLength);
        // With both region leaders voting for the player, Germany's leader popularity reads -1
        // after a second.
        foreach (var region in regions) region.leader.votingForPlayer = true;
        Play("wait 1");
        var germany = Get<Region>("Germany");
        Assert.Equal(-1, germany.leader.popularity);
        // The total is 1500 + 500 + 300 + 550 + 600 = 3450, and the label shows it in k.
        Assert.Equal(1500 + 500 + 300 + 550 + 600, germany.regionPopulation);
        Assert.Contains("Population: 3450 k", Get<TextMesh>("GermanyLabel").text);
    }

    [Fact]
    public void ABlackmailedVoterDrainsInformationAndUnaffordableActionsAreDisabled()
    {
        StartWorld("tap Munich", "click Voter1");
        var voter = City("Munich").votingPeople[0];
        // Blackmail costs 10 + level + popularity; level 2 and popularity 3 cost 15, leaving 200 -
        // 15 - 0.01 = 184.99 information, and Munich's force becomes -1 - (3 + 1) * 2 = -9.
        var cost = 10 + voter.level + voter.popularity;
        Play("click Blackmail");
        Assert.True(voter.votingForPlayer);
        Assert.Equal(200 - cost - 0.01f, Player.information, 1);
        Assert.Equal(-1 - (voter.popularity + 1) * voter.level, City("Munich").force);
        Assert.Equal(Color.red, Get<Image>("Voter1Mark").color);
        Play("wait 10");
        // Ten more seconds take another 1 GB, the 0.1 GB drain the rates text shows.
        Assert.Equal(200 - cost - 1.01f, Player.information, 1);
        Assert.Equal("0.0k$ -0.1GB", Text("Rates"));

        Play("click Voter2", "click RemoveLeader");
        Assert.Equal("No leader", Text("Voter2Name"));
        // Removing the second voter's leader frees one leader, counted in freeLeader.
        Assert.Equal(1, Data.freeLeader);

        Player.information = 5;
        Play("click Voter3", "click Blackmail", "click RemoveLeader");
        // With 5 GB both actions are unaffordable: their buttons are disabled, the Blackmail click
        // is logged as not interactable, and the third voter stays against the player.
        Assert.False(Get<Button>("Blackmail").interactable);
        Assert.False(Get<Button>("RemoveLeader").interactable);
        Assert.Contains("Blackmail is not interactable", log.ToString());
        Assert.False(City("Munich").votingPeople[2].votingForPlayer);
    }
}
