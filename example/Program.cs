// The start: plays Unity's part for the game's scripts. It builds the objects a scene would hold,
// calls each component's Start as Unity does, and uses every job once.
using System;
using System.Reflection;
using UnityEngine;
using Wind.Advertisements;
using ZaldaTix;

// Start is private or protected, so Unity, and this host, call it by reflection.
static void Start(object component) =>
    component.GetType().GetMethod("Start", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(component, null);
static Action Say(string what) => () => Console.WriteLine(what);

// Job 1: the first SigmobAd starts the SDK; a second one in the scene removes itself.
SigmobAd ad = new GameObject().AddComponent<SigmobAd>();
Start(ad);
Console.WriteLine($"Job 1: instance is the first SigmobAd: {SigmobAd.instance == ad}; SDK consent {Advertisement.GDPRConsentStatus}, age {Advertisement.AgeStatus}, app id {Advertisement.AppId}");
var copyObject = new GameObject();
SigmobAd copy = copyObject.AddComponent<SigmobAd>();
copy.appid = "SECOND_APP_ID";
Start(copy);
Console.WriteLine($"Job 1: second SigmobAd removed: {copyObject.GetComponent<SigmobAd>() == null}; its GameObject kept; app id still {Advertisement.AppId}");

// Jobs 2 to 4: each ad loads, then plays to its end; then one is left before its end.
ad.PlayFullScreenAd(Say("Job 2 full-screen video: ok"), Say("Job 2 full-screen video: fail"));
ad.PlayRewardAd(Say("Job 3 next-level reward video: ok"), Say("Job 3 next-level reward video: fail"));
ad.PlayGuideRewardAd(Say("Job 4 guide reward video: ok"), Say("Job 4 guide reward video: fail"));
Advertisement.ViewerLeavesEarly = true;
ad.PlayFullScreenAd(Say("Job 2 full-screen video, left early: ok"), Say("Job 2 full-screen video, left early: fail"));

// Job 5: a panel under a canvas scaled by 3, on a notched screen 2436 px high.
Screen.height = 2436;
Screen.safeArea = new Rect(0, 102, 1125, 2202);
var canvasObject = new GameObject();
canvasObject.AddComponent<Canvas>().scaleFactor = 3;
var panelObject = new GameObject();
panelObject.AddComponent<RectTransform>().parent = canvasObject.transform;
var panel = panelObject.AddComponent<AdjustRectTransformForSafeArea>();
panel.RectT.offsetMin = new Vector2(10, 0);
panel.RectT.offsetMax = new Vector2(-10, 0);
Start(panel);
Console.WriteLine($"Job 5: safe area offsetMin ({panel.RectT.offsetMin.x}, {panel.RectT.offsetMin.y}), offsetMax ({panel.RectT.offsetMax.x}, {panel.RectT.offsetMax.y})");
