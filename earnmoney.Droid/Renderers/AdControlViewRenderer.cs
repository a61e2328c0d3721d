/*
 * Shows the shared AdControlView on Android as a smart-banner AdView that is built and loaded
 * once, and sets the element's height from the screen's height in dp.
 */
using Android.Content;
using Android.Gms.Ads;
using Android.Runtime;
using earnmoney.Controls;
using earnmoney.Droid.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(AdControlView), typeof(AdControlViewRenderer))]
namespace earnmoney.Droid.Renderers
{
    public class AdControlViewRenderer : ViewRenderer<AdControlView, AdView>
    {
        public AdControlViewRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<AdControlView> e)
        {
            base.OnElementChanged(e);
            // SetNativeControl fills Control, so the AdView is built and an ad requested only once
            // per renderer.
            if (Control == null)
            {
                AdView adView = new AdView(Context)
                {
                    AdSize = AdSize.SmartBanner,
                    AdUnitId = Element.AdUnitId,
                };

                adView.LoadAd(new AdRequest.Builder().Build());
                // Reserves layout space that matches the banner's height.
                e.NewElement.HeightRequest = GetSmartBannerDpHeight();

                SetNativeControl(adView);
            }
        }
        private int GetSmartBannerDpHeight()
        {
            // Pixels divided by density gives dp; 1920 px at density 3 is 640 dp, so 50 is
            // returned.
            float screenHeight = Resources.DisplayMetrics.HeightPixels / Resources.DisplayMetrics.Density;
            if (screenHeight <= 400)
            {
                return 32;
            }
            else if (screenHeight > 400 && screenHeight <= 720)
            {
                return 50;
            }
            return 90;
        }
    }
}
