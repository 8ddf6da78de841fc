// Terminal host standing in for the phone: the platform's part (screen size, start, taps, back key, URIs, one UI thread) and no more.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;

namespace Humanoid.Host
{
    public class Phone
    {
        private readonly TextWriter _output;
        private readonly UiThread _ui = new UiThread();

        public Phone(TextWriter output)
        {
            _output = output;
        }

        /// <summary>a phone of 1080 x 1920 pixels at density 1</summary>
        public void Start()
        {
            App.ScreenSize = new Size(1080, 1920);
            App.ScreenSizeWoDensityResize = new Size(1080, 1920);
            Device.ScreenSize = App.ScreenSizeWoDensityResize;
            Device.UriOpener = uri => _output.WriteLine("open " + uri.AbsoluteUri);
            Run(() => new App());
        }

        private static INavigation Navigation => Application.Current.MainPage.Navigation;

        public Page TopPage => Navigation.ModalStack.LastOrDefault() ?? Navigation.NavigationStack.Last();

        public void Command(string line)
        {
            string[] words = line.Trim().Split(' ', 3);
            switch (words[0])
            {
                case "tap" when words.Length == 2:
                    Run(() => Tap(Find(words[1])));
                    break;
                case "set" when words.Length == 3:
                    Run(() => Set(Find(words[1]), words[2]));
                    break;
                case "back":
                    Run(() => _ = Navigation.ModalStack.Count > 0 ? Navigation.PopModalAsync() : Navigation.NavigationStack.Count > 1 ? Navigation.PopAsync() : null);
                    break;
                case "png" when words.Length == 2:
                    SaveCanvas(words[1]);
                    break;
                default:
                    _output.WriteLine("commands: tap NAME, set NAME VALUE, back, png FILE, quit");
                    break;
            }
        }

        private object Find(string name)
        {
            return TopPage.FindByName(name) ?? throw new ArgumentException(TopPage.GetType().Name + " has nothing named " + name);
        }

        private static void Tap(object target)
        {
            if (target is Button button)
            {
                button.SendClicked();
                return;
            }
            Xamarin.Forms.View view = Descendants((Element)target).OfType<Xamarin.Forms.View>().FirstOrDefault(v => v.GestureRecognizers.OfType<TapGestureRecognizer>().Any())
                ?? throw new ArgumentException("nothing to tap there");
            view.GestureRecognizers.OfType<TapGestureRecognizer>().First().SendTapped(view);
        }

        private static void Set(object target, string value)
        {
            switch (target)
            {
                case Slider slider: slider.Value = double.Parse(value); break;
                case Picker picker: picker.SelectedIndex = int.Parse(value); break;
                case Switch toggle: toggle.IsToggled = bool.Parse(value); break;
                default: throw new ArgumentException("nothing to set there");
            }
        }

        private void SaveCanvas(string file)
        {
            SKImage image = Descendants(TopPage).OfType<SKCanvasView>().Select(canvas => canvas.LastImage).FirstOrDefault(i => i != null);
            if (image == null)
            {
                _output.WriteLine("nothing painted on " + TopPage.GetType().Name);
                return;
            }
            using (SKData data = image.Encode(SKEncodedImageFormat.Png, 100))
            using (FileStream stream = File.Create(file))
            {
                data.SaveTo(stream);
            }
            _output.WriteLine("saved " + file);
        }

        /// <summary>runs the command on the UI thread, then the work that it set off, then prints the page on top</summary>
        private void Run(Action action)
        {
            try
            {
                _ui.Run(action);
            }
            catch (Exception exception)
            {
                _output.WriteLine("error: " + exception.Message);
            }
            Print(TopPage);
        }

        /// <summary>the page's class, then its named elements and what a person reads on it</summary>
        private void Print(Page page)
        {
            _output.WriteLine(page.GetType().Name);
            var names = page.NameScope.Where(pair => pair.Value is Element).ToDictionary(pair => (Element)pair.Value, pair => pair.Key);
            Print(page, names);
        }

        private void Print(Element element, Dictionary<Element, string> names)
        {
            string text = Read(element);
            if (names.TryGetValue(element, out string name))
            {
                _output.WriteLine("{0}: {1}", name, text ?? string.Join(" ", Descendants(element).OfType<Label>().Select(label => label.Text)));
                if (text == null)
                {
                    return;
                }
            }
            else if (!string.IsNullOrEmpty(text))
            {
                _output.WriteLine(text);
            }
            foreach (Element child in element.LogicalChildren)
            {
                Print(child, names);
            }
        }

        private static string Read(Element element)
        {
            switch (element)
            {
                case Label label: return label.Text;
                case Button button: return button.Text;
                case Picker picker: return picker.SelectedItem?.ToString();
                case Slider slider: return slider.Value.ToString();
                case Switch toggle: return toggle.IsToggled ? "on" : "off";
                case Image image: return image.Source?.ToString();
                case TableSectionBase section: return section.Title;
                default: return null;
            }
        }

        private static IEnumerable<Element> Descendants(Element element)
        {
            return element.LogicalChildren.SelectMany(Descendants).Prepend(element);
        }

        /// <summary>one thread for the app's code, as on a phone: what awaits comes back here</summary>
        private class UiThread : SynchronizationContext
        {
            private readonly BlockingCollection<Action> _queue = new BlockingCollection<Action>();
            private int _running;

            /// <summary>
            /// The base SynchronizationContext hands posted work to the thread pool. This one
            /// queues it until Run takes it, so code after an await resumes on the thread that
            /// called Run.
            /// </summary>
            public override void Post(SendOrPostCallback callback, object state) => _queue.Add(() => callback(state));

            public override void Send(SendOrPostCallback callback, object state) => callback(state);

            /// <summary>
            /// The base class does nothing here. This count lets Run keep waiting for posted work
            /// while an async void handler, which reports its start and end to the current context,
            /// is still running.
            /// </summary>
            public override void OperationStarted() => Interlocked.Increment(ref _running);

            public override void OperationCompleted() => Interlocked.Decrement(ref _running);

            /// <summary>until no handler is left running, or half a second for one that waits on the user (a modal page)</summary>
            public void Run(Action action)
            {
                SynchronizationContext previous = Current;
                SetSynchronizationContext(this);
                try
                {
                    action();
                    DateTime end = DateTime.UtcNow.AddMilliseconds(500);
                    while (_queue.TryTake(out Action next) || (_running > 0 && _queue.TryTake(out next, Remaining(end))))
                    {
                        next();
                    }
                }
                finally
                {
                    SetSynchronizationContext(previous);
                }
            }

            private static TimeSpan Remaining(DateTime end)
            {
                TimeSpan left = end - DateTime.UtcNow;
                return left > TimeSpan.Zero ? left : TimeSpan.Zero;
            }
        }
    }
}
