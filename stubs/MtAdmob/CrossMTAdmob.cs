// Stand-in for the MarcTron AdMob plugin, an ad service that cannot be reached here. Loads are
// answered later on the Forms main thread, and every ad unit has fill unless a test says otherwise.
using System;
using System.Collections.Generic;
using MarcTron.Plugin.CustomEventArgs;
using Xamarin.Forms;

namespace MarcTron.Plugin.CustomEventArgs
{
    public class MTEventArgs : EventArgs
    {
    }
}

namespace MarcTron.Plugin
{
    public static class CrossMTAdmob
    {
        /// <summary>Shared by the whole app; a test may set a fresh one.</summary>
        public static MTAdmob Current { get; set; } = new MTAdmob();
    }

    public class MTAdmob
    {
        private string _readyAdUnit;

        /// <summary>Ad units that the network answers with no fill; only tests add to it.</summary>
        public ISet<string> AdUnitsWithoutFill { get; } = new HashSet<string>();

        public event EventHandler OnRewardedVideoStarted;
        public event EventHandler<MTEventArgs> OnRewarded;
        public event EventHandler OnRewardedVideoAdClosed;
        public event EventHandler<MTEventArgs> OnRewardedVideoAdFailedToLoad;
        public event EventHandler OnRewardedVideoAdLeftApplication;
        public event EventHandler OnRewardedVideoAdLoaded;
        public event EventHandler OnRewardedVideoAdOpened;
        public event EventHandler OnRewardedVideoAdCompleted;
        public event EventHandler OnInterstitialLoaded;
        public event EventHandler OnInterstitialOpened;
        public event EventHandler OnInterstitialClosed;

        public void LoadRewardedVideo(string adUnit, object options = null)
        {
            Console.WriteLine($"ad network: load rewarded video {adUnit}");
            Device.BeginInvokeOnMainThread(() =>
            {
                if (AdUnitsWithoutFill.Contains(adUnit))
                {
                    Console.WriteLine($"ad network: no fill for {adUnit}");
                    OnRewardedVideoAdFailedToLoad?.Invoke(this, new MTEventArgs());
                    return;
                }
                Console.WriteLine($"ad network: rewarded video {adUnit} loaded");
                _readyAdUnit = adUnit;
                OnRewardedVideoAdLoaded?.Invoke(this, EventArgs.Empty);
            });
        }

        public bool IsRewardedVideoLoaded() => _readyAdUnit != null;

        public void ShowRewardedVideo()
        {
            if (_readyAdUnit == null)
            {
                return;
            }
            Console.WriteLine($"ad network: show rewarded video {_readyAdUnit}");
            _readyAdUnit = null;
            OnRewardedVideoAdOpened?.Invoke(this, EventArgs.Empty);
            OnRewardedVideoStarted?.Invoke(this, EventArgs.Empty);
            OnRewarded?.Invoke(this, new MTEventArgs());
            OnRewardedVideoAdCompleted?.Invoke(this, EventArgs.Empty);
            OnRewardedVideoAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
