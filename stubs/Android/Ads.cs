// Stand-in for Google Mobile Ads, an ad service that cannot be reached here: a banner only says
// which ad unit it loads.
using System;
using Android.Content;

namespace Android.Gms.Ads
{
    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdView
    {
        public AdView(Context context)
        {
        }

        public AdSize AdSize { get; set; }

        public string AdUnitId { get; set; }

        public void LoadAd(AdRequest request) => Console.WriteLine($"ad network: load banner {AdUnitId}");
    }
}
