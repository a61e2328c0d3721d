/*
 * Launches MainActivity, then checks which page is shown, whether a rewarded video is loaded and
 * how tall the banner is. Ad loads are answered only when a test calls MainLoop.Turn, so each test
 * chooses how many turns pass before it taps or presses back.
 */
using System.Linq;
using Android.App;
using Android.OS;
using earnmoney;
using earnmoney.Controls;
using earnmoney.Droid;
using MarcTron.Plugin;
using Xamarin.Forms;
using Xunit;

// Drives the app as Android's part does. One class, so the tests run one at a time, and each
// starts with a fresh ad network and a new process.
public class AppTests
{
    private MainActivity _activity;

    private static Page Shown => ((NavigationPage)Application.Current.MainPage).CurrentPage;

    /// <summary>
    /// A fresh MTAdmob is set before launching so the app's event handlers attach to it; when no
    /// units are listed, every load has fill.
    /// </summary>
    private void Launch(int heightPixels = 1920, float density = 3, params string[] adUnitsWithoutFill)
    {
        CrossMTAdmob.Current = new MTAdmob();
        CrossMTAdmob.Current.AdUnitsWithoutFill.UnionWith(adUnitsWithoutFill);
        _activity = Activity.Launch<MainActivity>(heightPixels, density);
    }

    /// <summary>
    /// Single throws unless the shown page holds exactly one Button.
    /// </summary>
    private static void Tap() => ((IElementController)Shown).Descendants().OfType<Button>().Single().SendClicked();

    [Fact]
    public void LaunchShowsRewardReadyPageAndPreloadsAVideo()
    {
        // The page's own unit has no fill, so only App's preload can bring a video in one turn.
        Launch(adUnitsWithoutFill: "YOUR_REWARDED_AD_UNIT_ID");
        Assert.IsType<RewardReadyPage>(Shown);
        // Nothing is loaded yet, because the network answers loads only when the main loop turns.
        Assert.False(CrossMTAdmob.Current.IsRewardedVideoLoaded());
        MainLoop.Turn();
        Assert.True(CrossMTAdmob.Current.IsRewardedVideoLoaded());
    }

    [Theory]
    [InlineData(1000, 2.5f, 32)]
    [InlineData(1920, 3f, 50)]
    [InlineData(2400, 2f, 90)]
    public void BannerHeightFollowsTheScreen(int heightPixels, float density, double height)
    {
        Launch(heightPixels, density);
        View banner = Shown.FindByName<StackLayout>("rootLayout").Children.Last();
        Assert.Equal(height, Assert.IsType<AdControlView>(banner).HeightRequest);
    }

    [Fact]
    public void TapShowsMyPage3OnlyOnceAVideoIsReady()
    {
        Launch();
        Tap();
        Assert.IsType<RewardReadyPage>(Shown);
        MainLoop.Turn();
        Tap();
        Assert.IsType<MyPage3>(Shown);
    }

    [Fact]
    public void FailedLoadsBringTheFallbackVideo()
    {
        Launch(adUnitsWithoutFill: new[] { "ca-app-pub-0000000000000000/0000000000", "YOUR_REWARDED_AD_UNIT_ID" });
        // A second turn is needed because a load requested while the first turn delivers the
        // failures is queued after that turn began.
        MainLoop.Turn();
        MainLoop.Turn();
        Tap();
        Assert.IsType<MyPage3>(Shown);
    }

    [Fact]
    public void BackLeavesMyPage3ThenClosesTheApp()
    {
        Launch();
        MainLoop.Turn();
        Tap();
        _activity.OnBackPressed();
        Assert.IsType<RewardReadyPage>(Shown);
        MainLoop.Turn();
        Tap();
        // RewardReadyPage is at the root, with MyPage3 on top.
        Assert.Equal(2, Shown.Navigation.NavigationStack.Count);
        _activity.OnBackPressed();
        // The first press pops MyPage3; the second finds nothing to pop at the root, so the
        // activity finishes.
        _activity.OnBackPressed();
        Assert.True(_activity.IsFinishing);
        MainLoop.Turn();
        Assert.True(CrossMTAdmob.Current.IsRewardedVideoLoaded());
        CrossMTAdmob.Current.ShowRewardedVideo();
        Assert.IsType<RewardReadyPage>(Shown);
    }
}
