/*
 * Checks scene 3, where cities carry the City tag and the Player component sits on Camera. Money
 * checks accept a result up to 2 below the exact cost.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PrototypeTests : Game
{
    [Fact]
    public void ACityConnectedFromItsPanelSpreadsUsersAndMakesData()
    {
        Load(3);
        var cities = GameObject.FindGameObjectsWithTag("City");
        // Only a city whose name is unique among tagged cities is used, so lookups and taps by
        // name reach it and not a namesake.
        var city = cities.First(c => cities.Count(o => o.name == c.name) == 1).GetComponent<City>();
        var player = Get<Player>("Camera");
        Play("tap " + city.name);
        Assert.Equal(city.name, Text("CityName"));
        // Before connecting, the number in the users line is empty.
        Assert.StartsWith("Population: " + city.population + "\nInternet users:  users\nDevelopment: ", Text("CityData"));
        var money = player.money;
        Play("click Connect");
        // Connecting costs developmentLevel times population; for example, level 3 and population
        // 20 cost 60, and a drop of 60 to 62 passes.
        Assert.InRange(player.money, money - city.developmentLevel * city.population - 2, money - city.developmentLevel * city.population);
        Assert.Equal("online", city.GetComponentInChildren<MeshRenderer>().material.name);
        Assert.False(Get<Button>("Connect").interactable);
        Play("wait 6");
        // After 6 seconds users have grown past developmentLevel + 1, data has been produced, and
        // the player's users lie between 1 and the city's count.
        Assert.True(city.internetUsers > city.developmentLevel + 1);
        Assert.True(player.bytes > 0);
        Assert.InRange(player.users, 1, city.internetUsers);
    }

    [Fact]
    public void TheShopRaisesItsPricesAndTurnsAwayAnEmptyPurse()
    {
        Load(3);
        Play("wait 0.5");
        Assert.Null(GameObject.Find("NoMoneyPanel"));
        var player = Get<Player>("Camera");
        var modems = Object.FindObjectsOfType<magazineItem>().Single(i => i.currentItem.name == "Faster modems");
        // The first price lies in 101..198 and one purchase lifts it into 201..298; priceOut uses
        // the C0 currency format, whose symbol depends on the current culture.
        Assert.InRange(modems.price, 101, 198);
        Assert.Equal(new Vector3(400, 440, 0), modems.transform.position);
        var money = player.money;
        var price = modems.price;
        Play("click Faster modems");
        Assert.InRange(player.money, money - price - 2, money - price);
        Assert.InRange(modems.price, 201, 298);
        Assert.Equal(modems.price.ToString("C0"), modems.priceOut.text);
        // The purchase adds 0.2 to a spreadModifier of 0.5.
        Assert.Equal(0.5f + 0.2f, player.spreadModifier, 1);

        player.money = 0;
        Play("click Faster modems");
        // With an empty purse the click opens NoMoneyPanel, and amount reads 2 afterwards.
        Assert.True(GameObject.Find("NoMoneyPanel").activeSelf);
        Assert.Equal(2, modems.amount);
    }
}
