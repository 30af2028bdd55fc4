// Stand-in for the Sigmob ad SDK for Unity (namespace Wind.Advertisements). No ad network is
// reached: Init records its values, a load succeeds once Init has given an app id, and a ready
// placement plays at once to its end, or is left early while ViewerLeavesEarly is on.
using System;
using System.Collections.Generic;

namespace Wind.Advertisements
{
    public enum ConsentStatus { ACCEPT }

    public enum AgeRestrictedStatus { ADULT }

    public class Error
    {
        public int Code { get; }
        public string Message { get; }

        public Error(int code, string message)
        {
            Code = code;
            Message = message;
        }
    }

    public class RewardInfo
    {
        public bool IsCompletedView { get; set; }
    }

    public static class Advertisement
    {
        public static ConsentStatus? GDPRConsentStatus { get; private set; }
        public static AgeRestrictedStatus? AgeStatus { get; private set; }
        public static string AppId { get; private set; }
        public static string AppKey { get; private set; }

        /// <summary>Set by the example and the tests only: the viewer leaves each ad before its end.</summary>
        public static bool ViewerLeavesEarly { get; set; }

        public static void SetUserGDPRConsentStatus(ConsentStatus status) => GDPRConsentStatus = status;

        public static void SetIsAgeRestrictedUserIsAge(AgeRestrictedStatus status) => AgeStatus = status;

        public static void Init(string appId, string appKey)
        {
            AppId = appId;
            AppKey = appKey;
        }

        /// <summary>For tests: forgets all that was recorded, loaded and set.</summary>
        public static void Reset()
        {
            GDPRConsentStatus = null;
            AgeStatus = null;
            AppId = AppKey = null;
            ViewerLeavesEarly = false;
            WindFullscreenVideoAdvertisement.instance = null;
            WindRewardVideoAdvertisement.instance = null;
        }
    }

    /// <summary>Loading and playing, shared by both kinds of video ad.</summary>
    public abstract class VideoAdvertisement
    {
        private readonly HashSet<string> ready = new HashSet<string>();
        protected Action<string> loadSuccess;
        protected Action<string, Error> loadError;
        protected Action<string, Error> playError;

        public void LoadRequest(string placementId)
        {
            if (string.IsNullOrEmpty(Advertisement.AppId))
            {
                loadError?.Invoke(placementId, new Error(1, "Init was given no app id"));
                return;
            }
            ready.Add(placementId);
            loadSuccess?.Invoke(placementId);
        }

        public bool Ready(string placementId) => ready.Contains(placementId);

        public void PlayAd(string placementId)
        {
            if (!ready.Remove(placementId))
            {
                playError?.Invoke(placementId, new Error(2, "placement " + placementId + " is not ready"));
                return;
            }
            Played(placementId, !Advertisement.ViewerLeavesEarly);
        }

        protected abstract void Played(string placementId, bool completed);
    }

    public class WindFullscreenVideoAdvertisement : VideoAdvertisement
    {
        internal static WindFullscreenVideoAdvertisement instance;
        private Action<string> closed;

        public static WindFullscreenVideoAdvertisement Instance() => instance ??= new WindFullscreenVideoAdvertisement();

        public void SetFullscreenVideoAdLoadSuccessListener(Action<string> listener) => loadSuccess = listener;
        public void SetFullscreenVideoAdLoadErrorListener(Action<string, Error> listener) => loadError = listener;
        public void SetFullscreenVideoAdPlayErrorListener(Action<string, Error> listener) => playError = listener;
        public void SetFullscreenVideoAdClosedListener(Action<string> listener) => closed = listener;

        protected override void Played(string placementId, bool completed)
        {
            if (completed)
            {
                closed?.Invoke(placementId);
            }
            else
            {
                playError?.Invoke(placementId, new Error(3, "the viewer left before the end"));
            }
        }
    }

    public class WindRewardVideoAdvertisement : VideoAdvertisement
    {
        internal static WindRewardVideoAdvertisement instance;
        private Action<string, RewardInfo> closed;

        public static WindRewardVideoAdvertisement Instance() => instance ??= new WindRewardVideoAdvertisement();

        public void SetAdLoadSuccessListener(Action<string> listener) => loadSuccess = listener;
        public void SetAdLoadFailedListener(Action<string, Error> listener) => loadError = listener;
        public void SetAdPlayFailedListener(Action<string, Error> listener) => playError = listener;
        public void SetAdClosedListener(Action<string, RewardInfo> listener) => closed = listener;

        protected override void Played(string placementId, bool completed)
        {
            closed?.Invoke(placementId, new RewardInfo { IsCompletedView = completed });
        }
    }
}
