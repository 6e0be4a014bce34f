using System;
using System.Globalization;
using Heyzap;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class AdsTests : GameTest
{
    public AdsTests()
    {
        new GameObject("AdsVideoController").AddComponent<AdsVideoController>();
        Host.Frame(1f / 60);
    }

    [Fact]
    public void AwakeFetchesARewardedAdStartAnInterstitialAndTheObjectStaysAcrossScenes()
    {
        Environment.SetEnvironmentVariable("HEYZAP_RESULT", "incentivized_result_complete");
        HZIncentivizedAd.Show();
        HZInterstitialAd.Show();
        Output.GetStringBuilder().Clear();

        new GameObject("Ads").AddComponent<AdsVideoController>();
        SceneManager.LoadScene("LoadingShop");
        Host.Frame(1f / 60);

        Assert.NotNull(GameObject.Find("Ads"));
        Assert.True(Facebook.Unity.FB.IsInitialized);
        Assert.True(HZIncentivizedAd.IsAvailable());
        AdsVideoController.ShowAdFull();
        AdsVideoController.ShowAdFull();
        Assert.Equal(2, Output.ToString().Split("interstitial ad shown").Length - 1);
    }

    [Theory]
    [InlineData(0, 9, 3000, 0, 0)]
    [InlineData(0, 24, 5000, 0, 0)]
    [InlineData(0, 39, 8000, 0, 0)]
    [InlineData(0, 40, 10000, 0, 0)]
    [InlineData(1, 19, 0, 1, 0)]
    [InlineData(1, 20, 0, 2, 0)]
    [InlineData(2, 0, 0, 0, 10)]
    public void FinishedUnityAdGivesTheGiftAndCountsTheMissions(int gift, int stage, int coins, int hp, int gems)
    {
        Environment.SetEnvironmentVariable("UNITY_ADS_RESULT", "Finished");
        GameManager.BonusGift = gift;
        GameManager.key_stage = stage;

        AdsVideoController.ShowRewardedVideo();

        Assert.Contains("Congratulations: The Gift has been received successfully!", Output.ToString());
        Assert.Equal(new[] { coins, hp, gems }, new[] { GameManager.totalCoin, GameManager.totalHP, GameManager.totalGem });
        Assert.Equal(1, GameManager.progressMission[7]);
        Assert.Equal(1, GameManager.progressMissionDaily[4]);
    }

    [Fact]
    public void GiftThreeOrMoreGivesNothingAndVietnameseGetsItsPopup()
    {
        Environment.SetEnvironmentVariable("UNITY_ADS_RESULT", "Finished");
        GameManager.BonusGift = 3;
        CultureInfo culture = CultureInfo.CurrentUICulture;
        CultureInfo.CurrentUICulture = new CultureInfo("vi-VN");

        AdsVideoController.ShowRewardedVideo();

        CultureInfo.CurrentUICulture = culture;
        Assert.Contains("Chúc mừng: ", Output.ToString());
        Assert.Equal(new[] { 0, 0, 0, 0, 0 }, new[] { GameManager.totalCoin, GameManager.totalHP, GameManager.totalGem, GameManager.progressMission[7], GameManager.progressMissionDaily[4] });
    }

    [Theory]
    [InlineData("UNITY_ADS_RESULT", "Skipped", "Opps: Not completed Ads! Please try again!")]
    [InlineData("UNITY_ADS_RESULT", "Failed", "Opps: Faild to load ads! Please try again later!")]
    [InlineData("HEYZAP_RESULT", "incentivized_result_incomplete", "Opps: Not completed Ads! Please try again!")]
    [InlineData("HEYZAP_RESULT", null, "Opps: Faild to load ads! Please try again later!")]
    public void UnfinishedOrMissingAdGivesNoGift(string setting, string result, string popup)
    {
        Environment.SetEnvironmentVariable(setting, result);

        AdsVideoController.ShowRewardedVideo();

        Assert.Contains(popup, Output.ToString());
        Assert.Equal(0, GameManager.totalCoin);
        Assert.Equal(0, GameManager.progressMission[7]);
    }

    [Fact]
    public void WithoutAUnityAdHeyzapGivesTheGiftAndANewAdIsFetched()
    {
        Environment.SetEnvironmentVariable("HEYZAP_RESULT", "incentivized_result_complete");

        AdsVideoController.ShowRewardedVideo();

        Assert.Contains("Congratulations", Output.ToString());
        Assert.Equal(3000, GameManager.totalCoin);
        Assert.Equal(1, GameManager.progressMissionDaily[4]);
        Assert.True(HZIncentivizedAd.IsAvailable());
    }
}
