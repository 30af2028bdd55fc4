/*
 * Wraps the Wind advertisement SDK for a Unity game: one persistent component initialises the SDK
 * in Start and offers three methods that play a full-screen video or one of two rewarded
 * placements. Each play method takes the same path. If its placement is ready, it registers close
 * and play-error listeners that lead to the caller's ok or fail callbacks, then starts playback.
 * Otherwise it registers load listeners and requests a load, and the load-success listener calls
 * the same method again. Both rewarded methods register on the one shared rewarded-video instance.
 */
using UnityEngine;
using System;

public class SigmobAd : MonoBehaviour
{
    /// <summary>
    /// Set by the first SigmobAd whose Start runs; later copies remove themselves, so other code
    /// reaches the ads through this field.
    /// </summary>
    public static SigmobAd instance;

    /// <summary>
    /// Passed with apiKey to Advertisement.Init in Start; as public fields, values set in the
    /// Inspector replace these defaults.
    /// </summary>
    public string appid = "YOUR_APP_ID";

    public string apiKey = "YOUR_API_KEY";

    private string rewardAdId = "YOUR_REWARD_PLACEMENT_ID";
    /// <summary>
    /// Placement used by PlayRewardAd for its Ready, PlayAd and LoadRequest calls.
    /// </summary>
    private string playNextrewarAdId = "YOUR_NEXT_LEVEL_REWARD_PLACEMENT_ID";
    /// <summary>
    /// Placement used by PlayGuideRewardAd for its Ready, PlayAd and LoadRequest calls.
    /// </summary>
    private string playGuiderewarAdId = "YOUR_GUIDE_REWARD_PLACEMENT_ID";
    /// <summary>
    /// Placement used by PlayFullScreenAd for its Ready, PlayAd and LoadRequest calls.
    /// </summary>
    private string fullAdId = "YOUR_FULLSCREEN_PLACEMENT_ID";

    void Start()
    {
        //单例保证全局唯一
        if (instance != null)
        {
            // Destroy(this) removes only this component, not its GameObject; the return skips the
            // SDK setup below so Init runs once.
            Destroy(this);
            return;
        }
        //DontDestroyOnLoad保证切换场景不会销毁
        instance = this;
        // Keeps the GameObject holding this component across scene loads, so instance stays valid.
        DontDestroyOnLoad(instance);

        //进行初始化行为
        Wind.Advertisements.Advertisement.SetUserGDPRConsentStatus(Wind.Advertisements.ConsentStatus.ACCEPT);
        Wind.Advertisements.Advertisement.SetIsAgeRestrictedUserIsAge(Wind.Advertisements.AgeRestrictedStatus.ADULT);
        // Consent and age status are set first, then Init starts the SDK with appid and apiKey.
        Wind.Advertisements.Advertisement.Init(appid, apiKey);
    }

    //播放全屏视频的
    public void PlayFullScreenAd(Action ok = null,Action fail = null)
    {
        // The ready branch plays at once; the other branch loads and re-enters this method from
        // the load-success listener.
        if (Wind.Advertisements.WindFullscreenVideoAdvertisement.Instance().Ready(fullAdId))
        {
            // Listeners are set before PlayAd so they are in place when the ad reports back; ok
            // runs on close with no completion check, unlike the rewarded methods.
            Wind.Advertisements.WindFullscreenVideoAdvertisement.Instance().SetFullscreenVideoAdClosedListener((string placementId) => {
                //广告关闭一定是广告播放完成以后才能关闭

                //播放完成的逻辑
                if (ok != null)
                {
                    ok();
                }
            });

            Wind.Advertisements.WindFullscreenVideoAdvertisement.Instance().SetFullscreenVideoAdPlayErrorListener((string placementId, Wind.Advertisements.Error error) => {
                //播放失败逻辑，即播放不完整，中途退出
                //播放失败的逻辑
                Debug.Log("广告 播放失败 Code:" + error.Code + "Message:" + error.Message);
                // fail runs only on a play error; a load error further down only logs and calls
                // neither callback.
                if (fail != null)
                {
                    fail();
                }
            });

            Wind.Advertisements.WindFullscreenVideoAdvertisement.Instance().PlayAd(fullAdId);
            return;
        }

        // Example: a first call with nothing loaded sets these listeners and sends LoadRequest; on
        // success this listener calls PlayFullScreenAd(ok, fail) again, Ready is now true, and the
        // ad plays with the original callbacks.
        Wind.Advertisements.WindFullscreenVideoAdvertisement.Instance().SetFullscreenVideoAdLoadSuccessListener((string placementId) => {
            //没有播放，但是可以播放了，加载成功
            Debug.Log("广告加载成功.......");
            PlayFullScreenAd(ok, fail);
        });

        Wind.Advertisements.WindFullscreenVideoAdvertisement.Instance().SetFullscreenVideoAdLoadErrorListener((string placementId, Wind.Advertisements.Error error) => {
            //广告加载错误
            Debug.Log("广告 加载失败 Code:" + error.Code + "Message:" + error.Message);
        });

        //要先加载完成之后才能播放
        Wind.Advertisements.WindFullscreenVideoAdvertisement.Instance().LoadRequest(fullAdId);

    }


    //播放关卡广告的
    public void PlayRewardAd(Action ok = null, Action fail = null)
    {
        // Uses the next-level placement; on close, ok needs a completed view, otherwise fail runs.
        if (Wind.Advertisements.WindRewardVideoAdvertisement.Instance().Ready(playNextrewarAdId))
        {
            //广告已经加载完成，并且准备好了，广告可以播放
            Wind.Advertisements.WindRewardVideoAdvertisement.Instance().SetAdClosedListener((string placementId, Wind.Advertisements.RewardInfo rewardInfo) => {
            	//回调会在广告完播以后再执行，所以在此判断广告是否完整
            	if (rewardInfo.IsCompletedView)
            	{
            	    //播放成功的代码写在这里
            	    if (ok != null)
            	    {
            	        ok();
            	    }
            	}
            	else 
            	{
            	    //播放失败的代码写在这里
            	    if (fail != null)
            	    {
            	        fail();
            	    }
            	}
            });


            // A play failure only logs here; neither ok nor fail is called from this listener.
            Wind.Advertisements.WindRewardVideoAdvertisement.Instance().SetAdPlayFailedListener((string placementId, Wind.Advertisements.Error error) => {

                Debug.Log("广告 播放失败 Code:" + error.Code + "Message:" + error.Message);

            });

            
            Wind.Advertisements.WindRewardVideoAdvertisement.Instance().PlayAd(playNextrewarAdId);
            return;
        }
        // The lambda captures ok and fail, so the retried call keeps the caller's callbacks.
        Wind.Advertisements.WindRewardVideoAdvertisement.Instance().SetAdLoadSuccessListener((string placementId) => {
             Debug.Log("广告加载成功.......");
            // 加载已经完成，此时可以播放广告
            PlayRewardAd(ok, fail);
        });


        //如果加载失败了就显示加载失败
        Wind.Advertisements.WindRewardVideoAdvertisement.Instance().SetAdLoadFailedListener((string placementId, Wind.Advertisements.Error error) => {
            //加载失败
            //失败
            Debug.Log("广告 加载失败 Code:" + error.Code + "Message:" + error.Message);
        });

        //要广告加载完成之后才能进行播放
        Wind.Advertisements.WindRewardVideoAdvertisement.Instance().LoadRequest(playNextrewarAdId);
    } 
         

    //播放引导广告的
    public void PlayGuideRewardAd(Action ok = null, Action fail = null)
    {
        // Same flow as PlayRewardAd but with the guide placement, on the same shared
        // rewarded-video instance.
        if (Wind.Advertisements.WindRewardVideoAdvertisement.Instance().Ready(playGuiderewarAdId))
        {

            //广告已经加载完成，并且准备好了，广告可以播放
            Wind.Advertisements.WindRewardVideoAdvertisement.Instance().SetAdClosedListener((string placementId, Wind.Advertisements.RewardInfo rewardguideInfo) => {
                //回调会在广告完播以后再执行，所以在此判断广告是否完整
                if (rewardguideInfo.IsCompletedView)
                {
                    //播放成功的代码写在这里
                    if (ok != null)
                    {
                        ok();
                    }
                }
                else
                {
                    //播放失败的代码写在这里
                    if (fail != null)
                    {
                        fail();
                    }
                }
            });


            Wind.Advertisements.WindRewardVideoAdvertisement.Instance().SetAdPlayFailedListener((string placementId, Wind.Advertisements.Error error) => {

                Debug.Log("广告 播放失败 Code:" + error.Code + "Message:" + error.Message);

            });


            Wind.Advertisements.WindRewardVideoAdvertisement.Instance().PlayAd(playGuiderewarAdId);
            return;
        }


        // The parameter named rewardguideInfo receives the placement id string and is ignored; the
        // method re-enters with the same callbacks.
        Wind.Advertisements.WindRewardVideoAdvertisement.Instance().SetAdLoadSuccessListener((string rewardguideInfo) => {
            Debug.Log("广告加载成功.......");
            // 加载已经完成，此时可以播放广告
            PlayGuideRewardAd(ok, fail);
        });


        //如果加载失败了就显示加载失败
        Wind.Advertisements.WindRewardVideoAdvertisement.Instance().SetAdLoadFailedListener((string placementId, Wind.Advertisements.Error error) => {
            //加载失败
            //失败
            Debug.Log("广告 加载失败 Code:" + error.Code + "Message:" + error.Message);
        });


        //要广告加载完成之后才能进行播放
        Wind.Advertisements.WindRewardVideoAdvertisement.Instance().LoadRequest(playGuiderewarAdId);
    }
        
}
