// Stand-in for Xamarin.Forms' Android platform, which runs only on an Android device: it starts
// the app, shows its pages, registers the app's renderers and hands each its element.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target)
        {
        }
    }

    public static class Forms
    {
        public static void Init(Context activity, Bundle bundle)
        {
            var services = new PlatformServices();
            Device.PlatformServices = services;
            DependencyService.RegisterSingleton<ISystemResourcesProvider>(services);
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
        }

        /// <summary>Does the least that Forms needs; work for the main thread goes to its loop.</summary>
        private class PlatformServices : IPlatformServices, ISystemResourcesProvider
        {
            /// <summary>
            /// This stub always returns false, so Forms never marshals a call, whereas
            /// Xamarin.Forms on Android compares the current looper with the main one.
            /// </summary>
            public bool IsInvokeRequired => false;

            public OSAppTheme RequestedTheme => OSAppTheme.Unspecified;

            public string RuntimePlatform => Device.Android;

            public void BeginInvokeOnMainThread(Action action) => MainLoop.Post(action);

            public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

            public IResourceDictionary GetSystemResources() => new ResourceDictionary();

            public Ticker CreateTicker() => throw new NotSupportedException();

            public string GetHash(string input) => throw new NotSupportedException();

            public string GetMD5Hash(string input) => throw new NotSupportedException();

            /// <summary>
            /// Every named size is 14 in this stub, whereas Xamarin.Forms on Android gives each
            /// NamedSize its own value.
            /// </summary>
            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => 14;

            public Color GetNamedColor(string name) => throw new NotSupportedException();

            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();

            public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();

            public void OpenUriAction(Uri uri) => throw new NotSupportedException();

            public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();

            public void QuitApplication() => throw new NotSupportedException();

            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => throw new NotSupportedException();
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : Activity
    {
        private readonly HashSet<Element> _drawn = new HashSet<Element>();
        private Application _application;
        private Page _shown;

        public override void OnBackPressed()
        {
            if (!_application.MainPage.SendBackButtonPressed())
            {
                Finish();
                // This stub sends Sleep when back closes the app, whereas Xamarin.Forms on Android
                // sends it from the activity's pause in its lifecycle.
                _application.SendSleep();
            }
        }

        protected void LoadApplication(Application application)
        {
            _application = application;
            Page page = application.MainPage;
            if (page is NavigationPage navigation)
            {
                navigation.Pushed += (sender, e) => Show(e.Page);
                navigation.Popped += (sender, e) => Show(navigation.CurrentPage);
            }
            Draw(page);
            page.SendAppearing();
            _shown = (page as NavigationPage)?.CurrentPage ?? page;
            application.SendStart();
        }

        private void Show(Page page)
        {
            _shown.SendDisappearing();
            Draw(_shown = page);
            page.SendAppearing();
        }

        /// <summary>Backs each view that has a registered renderer with one, made once.</summary>
        private void Draw(Element page)
        {
            foreach (Element view in ((IElementController)page).Descendants())
            {
                if (_drawn.Add(view))
                {
                    Registrar.Registered.GetHandlerForObject<IVisualElementRenderer>(view, this)?.SetElement((VisualElement)view);
                }
            }
        }
    }

    public interface IVisualElementRenderer : IRegisterable
    {
        void SetElement(VisualElement element);
    }

    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement)
        {
            OldElement = oldElement;
            NewElement = newElement;
        }

        public TElement OldElement { get; }

        public TElement NewElement { get; }
    }

    public abstract class ViewRenderer<TView, TNativeView> : IVisualElementRenderer where TView : View
    {
        protected ViewRenderer(Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        public Resources Resources => Context.Resources;

        public TNativeView Control { get; private set; }

        public TView Element { get; private set; }

        public void SetElement(VisualElement element)
        {
            TView oldElement = Element;
            Element = (TView)element;
            OnElementChanged(new ElementChangedEventArgs<TView>(oldElement, Element));
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<TView> e)
        {
        }

        protected void SetNativeControl(TNativeView control) => Control = control;
    }
}
