/*
 * Checks the world scene's map features through the Game helpers: each test loads scene 1, drives
 * it with command strings, then reads named objects, texts and GameController fields. Boosts are
 * bought by direct calls on sAbilities. Clearing GameController.instance before a reload means the
 * reloaded scene cannot reach the earlier controller through that field, so the boost counts and
 * unlocked objects seen afterwards must outlive it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MapTests : Game
{
    [Fact]
    public void BoostsAreUsedAndKeptAcrossRestarts()
    {
        // Before any purchase both boosts are refused: there are two denied sounds and money stays
        // at the starting 50.
        StartWorld("click UseHackers", "click UseCash");
        Assert.Equal(2, Sounds("denied"));
        Assert.Equal(50, Player.money);

        // Purchases are the store's: here the test's own calls.
        Data.sAbilities.buyHackers();
        Data.sAbilities.buyCashAndInfo();
        Data.sAbilities.buyMotherBase();
        // Once bought, the two boosts give Munich 5 hackers and lift money from 50 to 550 and
        // information from the starting 200 to 1200, so together they add 500 k$ and 1000 GB.
        Play("click UseHackers", "click UseCash");
        Assert.Equal(5, City("Munich").hackers);
        Assert.Equal(550, Player.money);
        Assert.Equal(1200, Player.information);
        Assert.Equal("2", Text("HackerBoosts"));

        // Nulling the field makes the next Load run without the controller used so far, so the
        // counts below must come from kept state.
        GameController.instance = null;
        Load(1);
        Assert.Equal("2", Text("HackerBoosts"));
        Assert.Equal("4", Text("CashBoosts"));
        Assert.True(GameObject.Find("MotherBase").activeSelf);
        // AllWorld stays absent until UnlockWorld is called; the reload after that shows it and
        // removes SoonText.
        Assert.Null(GameObject.Find("AllWorld"));
        Data.sAbilities.UnlockWorld();
        GameController.instance = null;
        Load(1);
        Assert.True(GameObject.Find("AllWorld").activeSelf);
        Assert.Null(GameObject.Find("SoonText"));
    }

    [Fact]
    public void TheHudShowsResourcesAndRates()
    {
        StartWorld("wait 1");
        // Money and information are shown on two lines with their units, and rates with one
        // decimal each; a fresh world has no income yet.
        Assert.Equal("50 k$\n200 GB", Text("Resources"));
        Assert.Equal("0.0k$ 0.0GB", Text("Rates"));
        Player.money = 0;
        // With money at 0 the economic tech, which costs 10 k$ and 30 GB in ProgressTests, is
        // refused, so information stays 200, and zero money is printed as an empty string, not 0.
        Play("click economic");
        Assert.Equal(" k$\n200 GB", Text("Resources"));
    }

    [Fact]
    public void TheCameraPansZoomsAndFocusesRegions()
    {
        Load(1);
        var camera = Camera.main;
        // A drag of 10 moves the camera x to -1, one unit per 10 in the opposite direction, and a
        // pinch of 10 leaves orthographicSize at 5.
        Play("drag 10 0");
        Assert.Equal(-1, camera.transform.position.x, 3);
        Play("pinch 10");
        Assert.Equal(5, camera.orthographicSize, 3);
        Play("click Exit", "wait 1");
        Assert.Null(GameObject.Find("Leipzig"));
        // Focusing Saxony centres the camera at (6,0,0) with size 1, fades the region label to
        // clear and shows its cities; going back restores the origin and size 3, not the pinched
        // 5, and hides Leipzig again.
        Play("click FocusGermany", "click FocusSaxony");
        Assert.Equal(new Vector3(6, 0, 0), camera.transform.position);
        Assert.Equal(1, camera.orthographicSize, 3);
        Assert.Equal(Color.clear, Get<TextMesh>("SaxonyLabel").color);
        Assert.NotNull(GameObject.Find("Leipzig"));
        Play("click BackSaxony");
        Assert.Equal(Vector3.zero, camera.transform.position);
        Assert.Equal(3, camera.orthographicSize, 3);
        Assert.Null(GameObject.Find("Leipzig"));
    }

    [Fact]
    public void TheRevoltMapSelectsPeopleGroupsButTheIgnoredOne()
    {
        // Revolt mode removes the world cities and tilts the camera to 90 degrees around x.
        StartWorld("click ToRevolt");
        Assert.Null(GameObject.Find("Munich"));
        Assert.Equal(90, Camera.main.transform.localEulerAngles.x, 1);
        // Students is tapped twice and ends gray, so a tap toggles selection; Police stays
        // unselected after its tap and is the ignored group.
        Play("tap Workers", "tap Police", "tap Students", "tap Students");
        Assert.True(Get<peopleGroup>("Workers").selected);
        Assert.Equal(Color.yellow, Get<SpriteRenderer>("Workers").color);
        Assert.False(Get<peopleGroup>("Police").selected);
        Assert.Equal(Color.gray, Get<SpriteRenderer>("Students").color);
        Play("click PlaceCity");
        Assert.NotNull(GameObject.Find("CityMap(Clone)"));
        Play("click ToWorld");
        Assert.Null(GameObject.Find("Workers"));
        Assert.NotNull(GameObject.Find("Munich"));
    }

    [Fact]
    public void ADecisionPicksAConsequenceFromItsBranch()
    {
        Load(1);
        var root = Scenes.story;
        Play("decide yes");
        Assert.Contains(Scenes.story, root.trueData);
        // After a consequence, another decision leads back to root; a no from root then lands in
        // falseData, and the log records the localized name of the node reached.
        Play("decide no");
        Assert.Equal(root, Scenes.story);
        Play("decide no");
        Assert.Contains(Scenes.story, root.falseData);
        Assert.Contains("Story: " + Assets.SimpleLocalization.LocalizationManager.Localize(Scenes.story.thisData.name), log.ToString());
    }
}
