// Stand-in for Xamarin.Forms' XAML loader, which no registry reachable here serves: builds the element tree of a XAML text at run time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Xamarin.Forms.Xaml
{
    /// <summary>
    /// Builds the element tree from XAML text by reflection: each element becomes an instance of
    /// its named type, attributes and property elements set properties, and x:Name entries go into
    /// the root's Names. Unlike the Xamarin.Forms loader, attached properties such as Grid.Row are
    /// skipped, and only the one binding form matched by StaticBinding is understood.
    /// </summary>
    public static class Extensions
    {
        private const string FormsNamespace = "http://xamarin.com/schemas/2014/forms";
        private const string XamlNamespace = "http://schemas.microsoft.com/winfx/2009/xaml";

        private static readonly Regex StaticBinding = new Regex(@"^\{Binding Source=\{x:Static (\w+):(\w+)\.(\w+)\}, Path=(\w+)\}$");

        public static TXaml LoadFromXaml<TXaml>(this TXaml view, string xaml) where TXaml : Element
        {
            view.Names = new Dictionary<string, object>();
            Fill(view, XDocument.Parse(xaml).Root, view);
            return view;
        }

        private static object Create(XElement node, Element root)
        {
            if (node.Name == XName.Get("String", XamlNamespace))
            {
                return node.Value;
            }
            object instance = Activator.CreateInstance(FindType(node.Name.NamespaceName, node.Name.LocalName, root));
            Fill(instance, node, root);
            return instance;
        }

        private static void Fill(object instance, XElement node, Element root)
        {
            foreach (XAttribute attribute in node.Attributes())
            {
                if (attribute.Name == XName.Get("Name", XamlNamespace))
                {
                    root.Names[attribute.Value] = instance;
                }
                else if (attribute.Name.Namespace == XNamespace.None && !attribute.Name.LocalName.Contains('.'))
                {
                    SetValue(instance, attribute.Name.LocalName, attribute.Value, node, root);
                }
            }
            foreach (XElement child in node.Elements())
            {
                string[] parts = child.Name.LocalName.Split('.');
                if (parts.Length == 1)
                {
                    AddContent(instance, Create(child, root));
                    continue;
                }
                PropertyInfo property = instance.GetType().GetProperty(parts[1]);
                if (property == null)
                {
                    continue;
                }
                if (!child.HasElements)
                {
                    SetValue(instance, parts[1], child.Value.Trim(), child, root);
                }
                foreach (XElement item in child.Elements())
                {
                    object value = Create(item, root);
                    if (property.CanWrite && property.PropertyType.IsInstanceOfType(value))
                    {
                        property.SetValue(instance, value);
                    }
                    else
                    {
                        ((IList)property.GetValue(instance)).Add(value);
                    }
                }
            }
        }

        /// <summary>where a child element goes when no property element names it</summary>
        private static void AddContent(object parent, object child)
        {
            switch (parent)
            {
                case ContentPage page: page.Content = (View)child; break;
                case ContentView view: view.Content = (View)child; break;
                case Grid grid: grid.Children.Add((View)child); break;
                case TableView table when child is TableSection section: table.Root.Add(section); break;
                case TableView table: table.Root = (TableRoot)child; break;
                case TableRoot tableRoot: tableRoot.Add((TableSection)child); break;
                case TableSection section: section.Add((Cell)child); break;
                case ViewCell cell: cell.View = (View)child; break;
                default: throw new InvalidOperationException($"{parent.GetType().Name} holds no {child.GetType().Name}");
            }
        }

        /// <summary>sets a property from its text; layout and style properties that this stand-in doesn't hold are skipped</summary>
        private static void SetValue(object instance, string name, string text, XElement node, Element root)
        {
            PropertyInfo property = instance.GetType().GetProperty(name);
            // a property the type lacks is skipped silently, whereas Xamarin.Forms reports a
            // XamlParseException.
            if (property == null || !property.CanWrite)
            {
                return;
            }
            Match binding = StaticBinding.Match(text);
            // any other markup extension text goes to Convert as plain text, where Xamarin.Forms
            // would evaluate it.
            if (!binding.Success)
            {
                property.SetValue(instance, Convert(text, property.PropertyType));
                return;
            }
            string prefix = node.GetNamespaceOfPrefix(binding.Groups[1].Value).NamespaceName;
            Type type = FindType(prefix, binding.Groups[2].Value, root);
            object source = type.GetProperty(binding.Groups[3].Value).GetValue(null);
            PropertyInfo path = source.GetType().GetProperty(binding.Groups[4].Value);
            property.SetValue(instance, path.GetValue(source));
            if (source is INotifyPropertyChanged notifier)
            {
                notifier.PropertyChanged += (sender, args) =>
                {
                    if (args.PropertyName == path.Name)
                    {
                        property.SetValue(instance, path.GetValue(source));
                    }
                };
            }
        }

        private static object Convert(string text, Type type)
        {
            if (type.IsEnum)
            {
                return Enum.Parse(type, text);
            }
            if (type == typeof(Color))
            {
                System.Drawing.Color color = System.Drawing.ColorTranslator.FromHtml(text);
                return Color.FromRgba(color.R, color.G, color.B, color.A);
            }
            if (type == typeof(ImageSource))
            {
                return ImageSource.FromFile(text);
            }
            return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        /// <summary>the default namespace is Xamarin.Forms; "clr-namespace:N;assembly=A" names a namespace of the app or of A</summary>
        private static Type FindType(string xmlns, string name, Element root)
        {
            if (xmlns == FormsNamespace)
            {
                return typeof(Element).Assembly.GetType("Xamarin.Forms." + name, true);
            }
            Match clr = Regex.Match(xmlns, @"^clr-namespace:([\w.]+)(;assembly=([\w.]+))?$");
            Assembly assembly = clr.Groups[3].Success ? Assembly.Load(clr.Groups[3].Value) : root.GetType().Assembly;
            return assembly.GetType(clr.Groups[1].Value + "." + name, true);
        }
    }
}
