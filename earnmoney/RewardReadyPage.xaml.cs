/*
 * Shows a banner ad and a rewarded video that the user starts with a ready button, then opens
 * MyPage3 once the video completes. The constructor requests the first rewarded video and adds the
 * banner view to rootLayout. OnAppearing attaches handlers to the shared CrossMTAdmob.Current
 * events, and OnBackButtonPressed detaches them. _shouldSetEvents stops a second attach between
 * those two calls. Several handlers request a new rewarded video: after a start or a reward they
 * use the main id, and after a close or a load failure they use the fallback id.
 */
namespace earnmoney
{
    using MarcTron.Plugin;
    using MarcTron.Plugin.CustomEventArgs;

    using Xamarin.Essentials;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RewardReadyPage
    {
        /// <summary>
        /// True while no handlers are attached; SetEvents clears it and DisableEvents sets it
        /// again, so each handler is added at most once per attach cycle.
        /// </summary>
        private bool _shouldSetEvents = true;

        public RewardReadyPage()
        {
            this.InitializeComponent();
            // Starts loading a rewarded video as soon as the page is built, so ReadyButton_Clicked
            // can find one already loaded.
            CrossMTAdmob.Current.LoadRewardedVideo("YOUR_REWARDED_AD_UNIT_ID", null);
            // The banner is added in code rather than XAML, so rootLayout must exist, which means
            // this line has to run after InitializeComponent.
            this.rootLayout.Children.Add(new Controls.AdControlView { AdUnitId = "YOUR_BANNER_AD_UNIT_ID" });
        }
        protected override void OnAppearing()
        {

            base.OnAppearing();
            // OnAppearing can run many times, for example on returning from MyPage3; the flag
            // inside SetEvents keeps the handlers from stacking up.
            this.SetEvents();
        }
        protected override bool OnBackButtonPressed()
        {

            // CrossMTAdmob.Current is one shared instance, and its events hold references to this
            // page's handlers until they are removed here.
            this.DisableEvents();
            return base.OnBackButtonPressed();
        }
        private void SetEvents()
        {
            if (this._shouldSetEvents)
            {
                this._shouldSetEvents = false;
                CrossMTAdmob.Current.OnRewardedVideoStarted += this.Current_OnRewardedVideoStarted;
                CrossMTAdmob.Current.OnRewarded += this.Current_OnRewarded;
                CrossMTAdmob.Current.OnRewardedVideoAdClosed += this.Current_OnRewardedVideoAdClosed;
                CrossMTAdmob.Current.OnRewardedVideoAdFailedToLoad += this.Current_OnRewardedVideoAdFailedToLoad;
                CrossMTAdmob.Current.OnRewardedVideoAdLeftApplication += this.Current_OnRewardedVideoAdLeftApplication;
                CrossMTAdmob.Current.OnRewardedVideoAdLoaded += this.Current_OnRewardedVideoAdLoaded;
                CrossMTAdmob.Current.OnRewardedVideoAdOpened += this.Current_OnRewardedVideoAdOpened;
                CrossMTAdmob.Current.OnRewardedVideoAdCompleted += this.Current_OnRewardedVideoAdCompleted;

                CrossMTAdmob.Current.OnInterstitialLoaded += this.Current_OnInterstitialLoaded;
                CrossMTAdmob.Current.OnInterstitialOpened += this.Current_OnInterstitialOpened;
                CrossMTAdmob.Current.OnInterstitialClosed += this.Current_OnInterstitialClosed;
            }
        }
        private void DisableEvents()
        {
            // Resetting the flag lets a later OnAppearing attach the handlers again.
            this._shouldSetEvents = true;
            CrossMTAdmob.Current.OnRewardedVideoStarted -= this.Current_OnRewardedVideoStarted;
            CrossMTAdmob.Current.OnRewarded -= this.Current_OnRewarded;
            CrossMTAdmob.Current.OnRewardedVideoAdClosed -= this.Current_OnRewardedVideoAdClosed;
            CrossMTAdmob.Current.OnRewardedVideoAdFailedToLoad -= this.Current_OnRewardedVideoAdFailedToLoad;
            CrossMTAdmob.Current.OnRewardedVideoAdLeftApplication -= this.Current_OnRewardedVideoAdLeftApplication;
            CrossMTAdmob.Current.OnRewardedVideoAdLoaded -= this.Current_OnRewardedVideoAdLoaded;
            CrossMTAdmob.Current.OnRewardedVideoAdOpened -= this.Current_OnRewardedVideoAdOpened;
            CrossMTAdmob.Current.OnRewardedVideoAdCompleted -= this.Current_OnRewardedVideoAdCompleted;

            CrossMTAdmob.Current.OnInterstitialLoaded -= this.Current_OnInterstitialLoaded;
            CrossMTAdmob.Current.OnInterstitialOpened -= this.Current_OnInterstitialOpened;
            CrossMTAdmob.Current.OnInterstitialClosed -= this.Current_OnInterstitialClosed;
        }
        void Current_OnInterstitialClosed(object sender, System.EventArgs e)
        {

        }

        void Current_OnInterstitialOpened(object sender, System.EventArgs e)
        {

        }

        void Current_OnInterstitialLoaded(object sender, System.EventArgs e)
        {

        }

        void Current_OnRewardedVideoAdOpened(object sender, System.EventArgs e)
        {


        }

        void Current_OnRewardedVideoAdLoaded(object sender, System.EventArgs e)
        {


        }

        void Current_OnRewardedVideoAdLeftApplication(object sender, System.EventArgs e)
        {



        }

        void Current_OnRewardedVideoAdFailedToLoad(object sender, MTEventArgs e)
        {
              // After a failed load, a video is requested from the fallback id instead of the main
              // one.
              CrossMTAdmob.Current.LoadRewardedVideo("YOUR_FALLBACK_REWARDED_AD_UNIT_ID", null);
        }

        void Current_OnRewardedVideoAdClosed(object sender, System.EventArgs e)
        {
            // Closing the video uses up the loaded ad, so another is requested from the fallback
            // id.
            CrossMTAdmob.Current.LoadRewardedVideo("YOUR_FALLBACK_REWARDED_AD_UNIT_ID", null);
        }

        void Current_OnRewarded(object sender, MTEventArgs e)
        {

            CrossMTAdmob.Current.LoadRewardedVideo("YOUR_REWARDED_AD_UNIT_ID", null);
        }

        void Current_OnRewardedVideoStarted(object sender, System.EventArgs e)
        {

            CrossMTAdmob.Current.LoadRewardedVideo("YOUR_REWARDED_AD_UNIT_ID", null);
        }

        void Current_OnRewardedVideoAdCompleted(object sender, System.EventArgs e)
        {
            // Completion is the only event that navigates. The push is not awaited, so the handler
            // returns before the page change finishes.
            Navigation.PushAsync(new MyPage3());
        }


        void ReadyButton_Clicked(object sender, System.EventArgs e)
        {
            // If no video has loaded yet, the click does nothing.
            if (CrossMTAdmob.Current.IsRewardedVideoLoaded())
            {

                CrossMTAdmob.Current.ShowRewardedVideo();
                // A new rewarded video is requested right after showing, so a later click has one
                // to show.
                CrossMTAdmob.Current.LoadRewardedVideo("YOUR_REWARDED_AD_UNIT_ID", null);
            }
        }
    }
}
