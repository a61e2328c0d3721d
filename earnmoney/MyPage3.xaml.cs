/*
 * Builds MyPage3 from its compiled XAML and adds no behavior of its own.
 */
namespace earnmoney
{
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyPage3
    {
        public MyPage3()
        {
            this.InitializeComponent();
        }
    }
}
