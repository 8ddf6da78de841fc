// Stand-in for Xamarin.Forms, which no registry reachable here serves: the element tree that pages, views and cells form.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Xamarin.Forms
{
    public class Element
    {
        internal Dictionary<string, object> Names;

        public Element Parent { get; internal set; }

        /// <summary>the names that the XAML of this element gives, in the order of the document</summary>
        public IReadOnlyDictionary<string, object> NameScope => Names;

        public virtual IEnumerable<Element> LogicalChildren => Enumerable.Empty<Element>();

        public object FindByName(string name)
        {
            for (Element element = this; element != null; element = element.Parent)
            {
                if (element.Names != null)
                {
                    return element.Names.TryGetValue(name, out object value) ? value : null;
                }
            }
            // When neither the element nor any ancestor has a name scope, this stub returns null,
            // whereas Xamarin.Forms throws InvalidOperationException.
            return null;
        }

        /// <summary>the one child of an element that holds one, if it is set</summary>
        protected static IEnumerable<Element> Only(Element child)
        {
            return child == null ? Enumerable.Empty<Element>() : new[] { child };
        }

        internal T Adopt<T>(T child) where T : Element
        {
            if (child != null)
            {
                child.Parent = this;
            }
            return child;
        }
    }

    /// <summary>a list whose items take the owner as their parent</summary>
    internal class ElementList<T> : Collection<T> where T : Element
    {
        private readonly Element _owner;

        public ElementList(Element owner)
        {
            _owner = owner;
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, _owner.Adopt(item));
        }
    }

    public class VisualElement : Element
    {
        public double WidthRequest { get; set; } = -1;

        public double HeightRequest { get; set; } = -1;

        public Color BackgroundColor { get; set; }
    }

    public class View : VisualElement
    {
        public IList<GestureRecognizer> GestureRecognizers { get; } = new List<GestureRecognizer>();
    }

    public class ContentView : View
    {
        private View _content;

        public View Content { get => _content; set => _content = Adopt(value); }

        public override IEnumerable<Element> LogicalChildren => Only(Content);
    }

    public class ScrollView : ContentView
    {
    }

    public class Grid : View
    {
        public Grid()
        {
            Children = new ElementList<View>(this);
        }

        public IList<View> Children { get; }

        public IList<RowDefinition> RowDefinitions { get; } = new List<RowDefinition>();

        public IList<ColumnDefinition> ColumnDefinitions { get; } = new List<ColumnDefinition>();

        public override IEnumerable<Element> LogicalChildren => Children;
    }

    public class RowDefinition
    {
    }

    public class ColumnDefinition
    {
    }

    public class Page : VisualElement
    {
        /// <summary>
        /// In Xamarin.Forms each NavigationPage keeps its own stack. Here every page returns the
        /// one shared Navigator, so all pages see a single page stack and a single modal stack.
        /// </summary>
        public INavigation Navigation => Navigator.Shared;

        protected virtual void OnAppearing()
        {
        }

        internal void SendAppearing()
        {
            OnAppearing();
        }

        protected virtual void OnDisappearing()
        {
        }

        internal void SendDisappearing()
        {
            OnDisappearing();
        }
    }

    public class ContentPage : Page
    {
        private View _content;

        public View Content { get => _content; set => _content = Adopt(value); }

        public override IEnumerable<Element> LogicalChildren => Only(Content);
    }

    public class TableView : View
    {
        private TableRoot _root;

        public TableView()
        {
            Root = new TableRoot();
        }

        public TableRoot Root { get => _root; set => _root = Adopt(value); }

        public override IEnumerable<Element> LogicalChildren => new Element[] { Root };
    }

    public abstract class TableSectionBase : Element
    {
        public string Title { get; set; }
    }

    public class TableSectionBase<T> : TableSectionBase where T : Element
    {
        private readonly ElementList<T> _items;

        public TableSectionBase()
        {
            _items = new ElementList<T>(this);
        }

        public void Add(T item)
        {
            _items.Add(item);
        }

        public override IEnumerable<Element> LogicalChildren => _items;
    }

    public class TableRoot : TableSectionBase<TableSection>
    {
    }

    public class TableSection : TableSectionBase<Cell>
    {
        public TableSection()
        {
        }

        public TableSection(string title)
        {
            Title = title;
        }
    }

    public class Cell : Element
    {
    }

    public class ViewCell : Cell
    {
        private View _view;

        public View View { get => _view; set => _view = Adopt(value); }

        public override IEnumerable<Element> LogicalChildren => Only(View);
    }
}
