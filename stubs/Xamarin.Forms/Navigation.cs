// Stand-in for Xamarin.Forms, which no registry reachable here serves: the application, its one page stack and one modal stack, and the device.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Xamarin.Forms
{
    public interface INavigation
    {
        IReadOnlyList<Page> NavigationStack { get; }

        IReadOnlyList<Page> ModalStack { get; }

        Task PushAsync(Page page);

        Task<Page> PopAsync();

        Task PushModalAsync(Page page);

        Task<Page> PopModalAsync();

        Task<Page> PopModalAsync(bool animated);
    }

    /// <summary>the stacks that every page shares; the page that comes on top appears, the page popped disappears</summary>
    internal class Navigator : INavigation
    {
        public static readonly Navigator Shared = new Navigator();

        private readonly List<Page> _stack = new List<Page>();
        private readonly List<Page> _modal = new List<Page>();

        public IReadOnlyList<Page> NavigationStack => _stack;

        public IReadOnlyList<Page> ModalStack => _modal;

        public void Reset(Page root)
        {
            _stack.Clear();
            _modal.Clear();
            _stack.Add(root);
            root.SendAppearing();
        }

        public Task PushAsync(Page page)
        {
            _stack.Add(page);
            page.SendAppearing();
            return Task.CompletedTask;
        }

        public Task PushModalAsync(Page page)
        {
            _modal.Add(page);
            page.SendAppearing();
            return Task.CompletedTask;
        }

        public Task<Page> PopAsync() => Task.FromResult(Pop(_stack));

        public Task<Page> PopModalAsync() => Task.FromResult(Pop(_modal));

        /// <summary>
        /// The animated flag is ignored here, while Xamarin.Forms animates the pop when it is true.
        /// </summary>
        public Task<Page> PopModalAsync(bool animated) => PopModalAsync();

        private Page Pop(List<Page> pages)
        {
            Page page = pages[pages.Count - 1];
            pages.RemoveAt(pages.Count - 1);
            page.SendDisappearing();
            (_modal.Count > 0 ? _modal[_modal.Count - 1] : _stack[_stack.Count - 1]).SendAppearing();
            return page;
        }
    }

    public class NavigationPage : Page
    {
        public NavigationPage(Page root)
        {
            RootPage = root;
        }

        public Page RootPage { get; }

        /// <summary>no bar is drawn here</summary>
        public static void SetHasNavigationBar(Page page, bool value)
        {
        }
    }

    public class Application : Element
    {
        private Page _mainPage;

        public Application()
        {
            Current = this;
        }

        public static Application Current { get; set; }

        public Page MainPage
        {
            get => _mainPage;
            set
            {
                _mainPage = value;
                Navigator.Shared.Reset(value is NavigationPage navigation ? navigation.RootPage : value);
            }
        }
    }

    public static class Device
    {
        /// <summary>the phone's screen in pixels, set by the host</summary>
        public static Size ScreenSize { get; set; }

        /// <summary>what the phone does with a URI, set by the host</summary>
        public static Action<Uri> UriOpener { get; set; }

        public static void OpenUri(Uri uri)
        {
            // With no opener set, the URI is silently dropped, unlike Xamarin.Forms, which hands
            // it to the platform.
            UriOpener?.Invoke(uri);
        }
    }
}
