// Stand-in for Xamarin.Forms, which no registry reachable here serves: the controls keep their state and raise their events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Xamarin.Forms
{
    /// <summary>
    /// Plain properties and events stand in for the controls the views use; unlike Xamarin.Forms,
    /// where these are bindable properties raising PropertyChanged, setting them here notifies
    /// nothing except the Picker and Slider events.
    /// </summary>
    public class Label : View
    {
        public string Text { get; set; }
    }

    public class Button : View
    {
        public string Text { get; set; }

        public event EventHandler Clicked;

        public void SendClicked()
        {
            Clicked?.Invoke(this, EventArgs.Empty);
        }
    }

    public class Switch : View
    {
        public bool IsToggled { get; set; }
    }

    public class Image : View
    {
        public ImageSource Source { get; set; }
    }

    /// <summary>where an image comes from; nothing is read or downloaded here</summary>
    public class ImageSource
    {
        private readonly string _origin;

        private ImageSource(string origin)
        {
            _origin = origin;
        }

        public static ImageSource FromFile(string file) => new ImageSource(file);

        public static ImageSource FromUri(Uri uri) => new ImageSource(uri.ToString());

        /// <summary>
        /// the stream function is ignored and never called, unlike Xamarin.Forms, which keeps it to
        /// load the image.
        /// </summary>
        public static ImageSource FromStream(Func<Stream> stream) => new ImageSource("(stream)");

        public static implicit operator ImageSource(string file) => FromFile(file);

        public static implicit operator ImageSource(Uri uri) => FromUri(uri);

        public override string ToString() => _origin;
    }

    public class Picker : View
    {
        private IList _itemsSource;
        private int _selectedIndex = -1;

        public IList<string> Items { get; } = new List<string>();

        public IList ItemsSource
        {
            get => _itemsSource;
            set
            {
                _itemsSource = value;
                Items.Clear();
                foreach (object item in value)
                {
                    Items.Add(item.ToString());
                }
            }
        }

        public int SelectedIndex
        {
            get => _selectedIndex;
            set
            {
                value = Math.Clamp(value, -1, Items.Count - 1);
                if (value == _selectedIndex)
                {
                    return;
                }
                _selectedIndex = value;
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public object SelectedItem => _selectedIndex < 0 ? null : _itemsSource != null ? _itemsSource[_selectedIndex] : Items[_selectedIndex];

        public event EventHandler SelectedIndexChanged;
    }

    public class Slider : View
    {
        private double _value;

        public double Minimum { get; set; }

        public double Maximum { get; set; } = 1;

        public double Value
        {
            get => _value;
            set
            {
                double old = _value;
                _value = Math.Clamp(value, Minimum, Maximum);
                if (_value != old)
                {
                    ValueChanged?.Invoke(this, new ValueChangedEventArgs(old, _value));
                }
            }
        }

        public event EventHandler<ValueChangedEventArgs> ValueChanged;
    }

    public class ValueChangedEventArgs : EventArgs
    {
        public ValueChangedEventArgs(double oldValue, double newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public double OldValue { get; }

        public double NewValue { get; }
    }

    public class GestureRecognizer : Element
    {
    }

    public class TapGestureRecognizer : GestureRecognizer
    {
        public event EventHandler Tapped;

        public void SendTapped(View sender)
        {
            Tapped?.Invoke(sender, EventArgs.Empty);
        }
    }

    public struct Color
    {
        public double R { get; private set; }

        public double G { get; private set; }

        public double B { get; private set; }

        public double A { get; private set; }

        public static Color FromRgba(int r, int g, int b, int a)
        {
            return new Color { R = r / 255.0, G = g / 255.0, B = b / 255.0, A = a / 255.0 };
        }
    }

    public struct Size
    {
        public Size(double width, double height)
        {
            Width = width;
            Height = height;
        }

        public double Width { get; }

        public double Height { get; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ContentPropertyAttribute : Attribute
    {
        /// <summary>
        /// the name is dropped, whereas Xamarin.Forms keeps it in a Name property.
        /// </summary>
        public ContentPropertyAttribute(string name)
        {
        }
    }
}

namespace Xamarin.Forms.Xaml
{
    public enum XamlCompilationOptions
    {
        Skip = 1,
        Compile = 2
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Module | AttributeTargets.Assembly)]
    public sealed class XamlCompilationAttribute : Attribute
    {
        /// <summary>
        /// the option is dropped, whereas Xamarin.Forms keeps it on the attribute.
        /// </summary>
        public XamlCompilationAttribute(XamlCompilationOptions options)
        {
        }
    }
}
