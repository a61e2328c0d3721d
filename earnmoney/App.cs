/*
 * Starts the Xamarin.Forms app with RewardReadyPage inside a navigation stack, and asks the AdMob
 * plugin to load a rewarded video when the app starts.
 */
using MarcTron.Plugin;
using Xamarin.Forms;

namespace earnmoney
{
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();

            // The NavigationPage wrapper lets later pages be pushed over RewardReadyPage with back
            // navigation.
            MainPage = new NavigationPage(new RewardReadyPage());
        }
        protected override void OnStart()
        {
            //Получение наград
            CrossMTAdmob.Current.LoadRewardedVideo("ca-app-pub-0000000000000000/0000000000");
        }

        protected override void OnSleep()
        {
        }

        protected override void OnResume()
        {
        }

        
    }
}
