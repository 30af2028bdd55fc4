/*
 * Runs SigmobAd against the stubbed SDK. Each test starts a fresh component through Host and plays
 * ads with callbacks that append to heard, so one string shows which callbacks fired and how
 * often. Static state outlives the instance that xUnit builds for each test, so the constructor
 * clears SigmobAd.instance and the stub before every test.
 */
using System;
using System.Reflection;
using UnityEngine;
using Wind.Advertisements;
using Xunit;

/// <summary>Plays Unity's part: Start is private or protected, so it is called by reflection.</summary>
static class Host
{
    public static void Start(object component) =>
        component.GetType().GetMethod("Start", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(component, null);
}

public class SigmobAdTests
{
    private string heard = "";
    private Action Ok => () => heard += "ok";
    private Action Fail => () => heard += "fail";

    public SigmobAdTests()
    {
        SigmobAd.instance = null;
        Advertisement.Reset();
    }

    /// <summary>
    /// appid must be set before Start, because the first test expects Start to pass it to
    /// Advertisement.Init.
    /// </summary>
    private static SigmobAd StartedAd(string appid = "APP")
    {
        SigmobAd ad = new GameObject().AddComponent<SigmobAd>();
        ad.appid = appid;
        Host.Start(ad);
        return ad;
    }

    [Fact]
    public void FirstStartInitialisesTheSdkAndASecondSigmobAdRemovesOnlyItself()
    {
        SigmobAd ad = StartedAd();
        Assert.Same(ad, SigmobAd.instance);
        Assert.Equal(ConsentStatus.ACCEPT, Advertisement.GDPRConsentStatus);
        Assert.Equal(AgeRestrictedStatus.ADULT, Advertisement.AgeStatus);
        Assert.Equal(("APP", "YOUR_API_KEY"), (Advertisement.AppId, Advertisement.AppKey));

        // A second SigmobAd must leave both the instance and the SDK's app id as they were, and it
        // must remove only its own component.
        var copyObject = new GameObject();
        SigmobAd copy = copyObject.AddComponent<SigmobAd>();
        copy.appid = "OTHER";
        Host.Start(copy);
        Assert.Same(ad, SigmobAd.instance);
        Assert.Null(copyObject.GetComponent<SigmobAd>());
        Assert.Equal("APP", Advertisement.AppId);
    }

    [Fact]
    public void FullScreenAdLoadsThenPlaysToOk()
    {
        SigmobAd ad = StartedAd();
        ad.PlayFullScreenAd(Ok, Fail);
        Assert.Equal("ok", heard);
        ad.PlayFullScreenAd();
    }

    [Fact]
    public void NextLevelRewardAdLoadsThenPlaysToOk()
    {
        StartedAd().PlayRewardAd(Ok, Fail);
        Assert.Equal("ok", heard);
    }

    [Fact]
    public void GuideRewardAdLoadsThenPlaysToOk()
    {
        StartedAd().PlayGuideRewardAd(Ok, Fail);
        Assert.Equal("ok", heard);
    }

    [Fact]
    public void WithoutAnAppIdLoadsFailAndTheCallerHearsNothing()
    {
        // Every load fails while the app id is empty, and no callback may run then, not even Fail.
        SigmobAd ad = StartedAd("");
        ad.PlayFullScreenAd(Ok, Fail);
        ad.PlayRewardAd(Ok, Fail);
        ad.PlayGuideRewardAd(Ok, Fail);
        Assert.Equal("", heard);
    }

    [Fact]
    public void AdsLeftBeforeTheirEndCallFail()
    {
        SigmobAd ad = StartedAd();
        // From here the stub ends a full-screen ad with a play error and a reward ad with
        // IsCompletedView false, and each of them must reach Fail once.
        Advertisement.ViewerLeavesEarly = true;
        ad.PlayFullScreenAd(Ok, Fail);
        ad.PlayRewardAd(Ok, Fail);
        Assert.Equal("failfail", heard);
    }
}
