using System.Linq;
using Xamarin.Forms;

namespace earnmoney.Controls
{
    /// <summary>
    /// Holds only the ad unit id; it draws nothing itself in shared code.
    /// </summary>
    public class AdControlView : View
    {
        // New bindable property
        public static readonly BindableProperty AdUnitIdProperty = BindableProperty.Create(nameof(AdUnitId), typeof(string), typeof(AdControlView), null);

        // Property to get or set value from binding
        public string AdUnitId
        {
            get { return (string)GetValue(AdUnitIdProperty); }
            set { SetValue(AdUnitIdProperty, value); }
        }
    }
}
