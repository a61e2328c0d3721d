// Plays Android's part: launches MainActivity, then reads the user's actions, one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.App;
using Android.OS;
using earnmoney.Controls;
using earnmoney.Droid;
using Xamarin.Forms;

// Both size arguments must be given for either to take effect, so with fewer than two the screen
// is 1920 pixels high at density 3; invariant culture lets a density such as 2.5 parse under any
// locale.
MainActivity activity = Activity.Launch<MainActivity>(
    args.Length > 1 ? int.Parse(args[0], CultureInfo.InvariantCulture) : 1920,
    args.Length > 1 ? float.Parse(args[1], CultureInfo.InvariantCulture) : 3);
PrintScreen();
string line;
while (!activity.IsFinishing && (line = Console.ReadLine()) != null)
{
    switch (line.Trim())
    {
        case "tap":
            // Clicks the first Button in the tree walk, and does nothing when the shown page has
            // none.
            ShownViews().OfType<Button>().FirstOrDefault()?.SendClicked();
            break;
        case "back":
            activity.OnBackPressed();
            break;
        case "wait":
            // Runs the main-thread work queued so far, such as the ad network's answers to loads.
            MainLoop.Turn();
            break;
        default:
            Console.WriteLine("tap, back or wait");
            // Unknown input skips the screen reprint below.
            continue;
    }
    if (activity.IsFinishing)
    {
        Console.WriteLine("The app is closed.");
    }
    else
    {
        PrintScreen();
    }
}

static IEnumerable<Element> ShownViews() => Tree(((NavigationPage)Application.Current.MainPage).CurrentPage);

// Walks depth first, giving each element before its logical children.
static IEnumerable<Element> Tree(Element element) => ((IElementController)element).LogicalChildren.SelectMany(Tree).Prepend(element);

static void PrintScreen()
{
    Console.WriteLine("--- screen");
    foreach (Element view in ShownViews())
    {
        switch (view)
        {
            case Page page: Console.WriteLine($"page: {page.GetType().Name}"); break;
            case Label label: Console.WriteLine($"label: {label.Text}"); break;
            case Button button: Console.WriteLine($"button: {button.Text}"); break;
            // Other views, such as layouts, are not printed.
            case AdControlView banner: Console.WriteLine($"banner: {banner.AdUnitId}, height {banner.HeightRequest}"); break;
        }
    }
}
