using Assets.SimpleLocalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LocalizationTests
{
    [Fact]
    public void LocalizedTextReadsTheSheet()
    {
        var text = new GameObject("Title").AddComponent<Text>();
        var localized = text.gameObject.AddComponent<LocalizedText>();
        localized.LocalizationKey = "Human.transfer";
        localized.Start();
        Assert.Equal("Transfer, {0} k$", text.text);
    }
}
