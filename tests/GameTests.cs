using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// One class: the engine's state is static.
public class GameTests
{
    static int Colour(string screen) => int.Parse(Regex.Match(screen, @"ColorImage (\d+)").Groups[1].Value) % 7;

    [Fact]
    public void MenuOpensTheShopAndAsksBeforeExiting()
    {
        Assert.Equal("level 0 | MenuPanel", Program.Start());
        Assert.Equal("level 0 | MenuPanel | ShopPanel", Program.Run("click ShopOpenClose"));
        Assert.Equal("level 0 | MenuPanel", Program.Run("click ShopOpenClose"));
        Assert.Equal("level 0 | MenuPanel | ExitPanel", Program.Run("key Escape"));
        Assert.Equal("level 0 | MenuPanel | ExitPanel", Program.Run("click ShopOpenClose"));
        Assert.Equal("level 0 | MenuPanel | ExitPanel", Program.Run("click BeginGame"));
        Assert.Equal("level 0 | MenuPanel", Program.Run("click HiddenExitPanel"));
        Program.Run("key Escape");
        Program.Run("click ExitGame");
        Assert.True(Engine.HasQuit);
    }

    [Fact]
    public void GameCountsDownScoresTheRightButtonAndEndsOnAWrongOne()
    {
        PlayerPrefs.SetInt("MaxScore", 0);
        PlayerPrefs.SetInt("payScore", 50);
        Program.Start();
        Program.Run("click BeginGame");
        Assert.Equal("level 1 | ColorImage 15 | CurScoreText 50 | MaxScoreText 0", Program.Run("wait 1.5"));
        Assert.Contains("ColorImage 16", Program.Run("wait 1"));
        Assert.Contains("ColorImage 17", Program.Run("wait 1"));
        Assert.Contains("ColorImage 17 | CurScoreText 50", Program.Run("click But 1"));
        int colour = Colour(Program.Run("wait 0.5"));
        Assert.EndsWith("CurScoreText 55 | MaxScoreText 55", Program.Run("click But " + (colour + 1)));
        colour = Colour(Program.Run("wait 3"));
        Assert.EndsWith("OverPanel", Program.Run("click But " + ((colour + 1) % 7 + 1)));
        Assert.Equal(0, PlayerPrefs.GetInt("payScore"));
        Assert.Equal("level 1 | ColorImage 15 | CurScoreText 0 | MaxScoreText 55", Program.Run("click RestartGame"));
        Program.Run("click But " + ((colour + 1) % 7 + 1));
        Assert.StartsWith("level 0", Program.Run("click BackMenu"));
    }

    [Fact]
    public void ShopSellsStartingPointsOnlyWhenTheBillingAnswersPaid()
    {
        PlayerPrefs.SetInt("payScore", 0);
        Program.Start();
        Program.Run("click BeginGame");
        Assert.StartsWith("level 0", Program.Run("key Escape"));
        Program.Run("click ShopOpenClose");
        Assert.EndsWith("payPanel 是否花4元购买开局300积分(注：重复购买后会覆盖前一次购买)", Program.Run("click PayProtect3"));
        Program.Run("click PayBut");
        Assert.Equal(0, PlayerPrefs.GetInt("payScore"));
        AndroidJavaObject.AnswerPaid = true;
        Program.Run("click PayProtect3");
        Assert.Equal("level 0 | MenuPanel | ShopPanel", Program.Run("click PayBut"));
        AndroidJavaObject.AnswerPaid = false;
        Program.Run("click ShopOpenClose");
        Program.Run("click BeginGame");
        Assert.Contains("CurScoreText 300", Program.Run("wait 1.5"));
    }
}
