/*
 * Checks the menu scene: Play opens the world, a locked scenario shows BuyPanel until buyScenario
 * opens it, a language change relocalizes menu texts and the next scene, and drag and mouse input
 * turn the camera and globe.
 */
using Assets.SimpleLocalization;
using UnityEngine;
using Xunit;

public class MenuTests : Game
{
    [Fact]
    public void PlayLoadsTheWorldAndMoldovaWaitsForItsPurchase()
    {
        Load(0);
        Play("click Play");
        Assert.Equal(1, Scene);

        Load(0);
        Play("click Moldova");
        // Moldova is locked: the click keeps scene 0 and opens BuyPanel; after buyScenario the
        // same click loads scene 2 directly.
        Assert.Equal(0, Scene);
        Assert.True(GameObject.Find("BuyPanel").activeSelf);

        // Only the store buys: here the test's own call.
        Get<Menu>("Menu").buyScenario();
        Assert.Equal(2, Scene);
        Assert.NotNull(GameObject.Find("Chisinau"));
        Load(0);
        Play("click Moldova");
        Assert.Equal(2, Scene);
    }

    [Fact]
    public void TextsFollowALanguageChange()
    {
        Load(0);
        Assert.Equal("Hacker world", Text("Title"));
        Play("lang Russian");
        Assert.Equal("Мир хакеров", Text("Title"));
        // The dropdown's caption and option texts are relocalized too, and the next scene's
        // message follows the new language.
        Assert.Equal("Английский", Text("LanguageCaption"));
        Assert.Equal("Русский", Get<UnityEngine.UI.Dropdown>("Language").options[1].text);
        Play("click Play");
        Assert.Equal("Новая сеть", Text("MessageName"));
    }

    [Fact]
    public void TheOrbitCameraAndTheGlobeFollowTheFingerAndTheMouse()
    {
        Load(0);
        var camera = GameObject.Find("MenuCamera").transform;
        var globe = GameObject.Find("Globe").transform;
        Play("drag 10 0");
        // Both inputs turn 3 degrees per unit: a drag of 10 turns the camera 30 degrees while it
        // stays 5 from the origin, and a mouse move of (5,2) turns the globe 15 around y and -6
        // around x, read as 354 because Unity reports euler angles in 0..360.
        Assert.Equal(30, camera.localEulerAngles.y, 2);
        Assert.Equal(5, camera.position.magnitude, 2);
        Play("mouse 5 2");
        Assert.Equal(15, globe.localEulerAngles.y, 2);
        Assert.Equal(360 - 6, globe.localEulerAngles.x, 2);
    }
}
