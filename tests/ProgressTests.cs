/*
 * Checks tech purchases, the tech tree and the two end states, world decay and agency suspicion
 * each reaching 100. Tests set Player and Data fields directly near a threshold and let a wait of
 * 1 cross it. Ad results arrive at once because the Advertisement stub reports every ad as
 * finished.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ProgressTests : Game
{
    [Fact]
    public void TieredTechsCostResourcesUntilTheNullSlotEndsTheTier()
    {
        StartWorld("click economic");
        // The first economic tier costs 10 k$ and 30 GB (50 to 40, 200 to 170), sets techlevel to
        // 1 and both modifiers, and the cost label then reads 30 k$ and 90 GB.
        Assert.Equal(40, Player.money);
        Assert.Equal(170, Player.information);
        Assert.Equal(1, Player.techlevel);
        Assert.Equal(0.55f, Data.wDecay.wDecayModifier, 4);
        Assert.Equal(0.4f, Data.atAgency.uncowerModifier, 4);
        Assert.Equal("Datacentres\nDatacentres for the network", Text("economicText"));
        Assert.Equal("30 k$\n90 GB", Text("economicCost"));

        Play("click economic", "click economic");
        // Two more clicks end the tier: the button turns non-interactable and techlevel reaches 2,
        // while the text stays on Datacentres.
        Assert.False(Get<Button>("economic").interactable);
        Assert.Equal("Datacentres\nDatacentres for the network", Text("economicText"));
        Assert.Equal(2, Player.techlevel);

        Player.money = 10;
        Play("click military");
        // With 10 k$ the military tech is refused: one denied sound and unchanged money, though
        // its description is still shown.
        Assert.Equal(1, Sounds("denied"));
        Assert.Equal(10, Player.money);
        Assert.Equal("Drones\nDrones for the network", Text("militaryText"));
    }

    [Fact]
    public void TheTechTreeDescribesResearchesAndUnlocks()
    {
        StartWorld("click Techs");
        Assert.Null(GameObject.Find("TechBotnet"));
        Play("click TechNet");
        Assert.Equal("Deep net", Text("TechName"));
        Assert.Equal("Hidden routes for your data.", Text("TechText"));
        Assert.Equal("Research: 10 k$, 40 GB", Text("ResearchTechLabel"));
        // Researching Deep net takes 10 k$ (50 to 40), sets globalInfoModifier to 1.4 and the
        // decay modifier to 0.81, and colours its node red, the researched mark checked again
        // below.
        Play("click ResearchTech");
        Assert.Equal(40, Player.money);
        Assert.Equal(1.4f, Data.globalInfoModifier, 4);
        Assert.Equal(Color.red, Get<Image>("TechNet").color);
        Assert.Equal(0.81f, Data.wDecay.wDecayModifier, 4);
        Play("click TechNet", "click TechBotnet", "click ResearchTech");
        Assert.Equal("Botnet", Text("TechName"));
        // TechAI appears only once Botnet is researched, just as Botnet needed Deep net.
        Assert.NotNull(GameObject.Find("TechAI"));

        // The panel that shows modifier marks
        Scenes.Set(Data.techDescrPanel, "withModifier", true);
        Play("lang Russian", "click TechAI");
        Assert.Equal("ИИ-хакер", Text("TechName"));
        // In Russian the name is translated, but the modifier marks enabled by withModifier stay
        // in English.
        Assert.Equal("Money ++++\nInfo +++++\nAgency -", Text("TechText"));
        Play("click ResearchTech");
        Assert.Equal(1, Sounds("denied"));
        // The AI research is refused with one denied sound and its node does not turn red.
        Assert.NotEqual(Color.red, Get<Image>("TechAI").color);
    }

    [Fact]
    public void ResearchSpeedsTheDecayWhichWinsAt100()
    {
        StartWorld();
        Player.money = 30;
        // Each Research click costs 10 k$ and 50 GB (30 to 10, 200 to 100) and leaves techlevel at
        // 1; two clicks give a decay modifier of 1.5.
        Play("click Research", "click Research");
        Assert.Equal(1.5f, Data.wDecay.wDecayModifier);
        Assert.Equal(10, Player.money);
        Assert.Equal(100, Player.information);
        Assert.Equal(1, Player.techlevel);

        Data.wDecay.wDecay = 99.9f;
        // From 99.9, one second reaches 100: the slider shows 100, the fall message opens and the
        // agency modifier drops to 0.
        Play("wait 1");
        Assert.Equal(100, Get<Slider>("DecaySlider").value);
        Assert.Equal("The world has fallen", Text("MessageName"));
        Assert.Equal(0, Data.atAgency.uncowerModifier);
        Play("click Exit");
        Assert.Equal(0, Scene);

        // The next game runs on the controller kept from this one.
        Play("click Play", "click Exit", "wait 1", "click FocusGermany", "click FocusBavaria", "tap Munich", "click Voter1", "click Blackmail");
        // GameController.instance is reset only in the test constructor, so the second game,
        // started from the menu, must still let Munich be tapped and its first voter blackmailed.
        Assert.True(City("Munich").votingPeople[0].votingForPlayer);
    }

    [Fact]
    public void TheAgencyWarnsAt50AndCatchesThePlayerAt100()
    {
        StartWorld();
        Data.atAgency.uncowerState = 49.9f;
        Play("wait 1");
        // From 49.9, one second crosses 50 and shows the warning; from 99.9 it crosses 100 and
        // shows the caught message with the Ad button, and Exit returns to the menu.
        Assert.Equal("The agency is close", Text("MessageName"));
        Play("click Exit");
        Data.atAgency.uncowerState = 99.9f;
        Play("wait 1");
        Assert.Equal("You are caught", Text("MessageName"));
        Assert.True(GameObject.Find("Ad").activeSelf);
        Play("click Exit");
        Assert.Equal(0, Scene);
    }

    [Fact]
    public void ARewardedAdLowersSuspicionOrAddsAHackerPlace()
    {
        StartWorld();
        Data.atAgency.uncowerState = 99.9f;
        // The ad reports Finished at once, so suspicion drops to 50, the Ad button goes away and
        // selection is enabled again.
        Play("wait 1", "click Ad");
        Assert.Equal(50, Data.atAgency.uncowerState, 0);
        Assert.Null(GameObject.Find("Ad"));
        Assert.True(Data.canBeSelected);
        Data.atAgency.uncowerState = 99.9f;
        Play("wait 1");
        // A second catch moves Message to y 0, where it is visible; while hidden it sits at -1000.
        Assert.Equal(0, GameObject.Find("Message").transform.position.y);
        Assert.Equal("You are caught", Text("MessageName"));

        Play("click Ad", "tap Munich", "click AdPlace");
        // The second ad is spent on a hacker place: Munich's capacity goes from the 3 a new city
        // shows to 4, and suspicion is still 50 afterwards.
        Assert.Equal(4, City("Munich").maxHackers);
        Assert.Equal("0 / 4", Text("CityHackers"));
        Assert.Equal(50, Data.atAgency.uncowerState, 0);
    }
}
