// Plain stand-in of Xamarin.Forms' Android platform: what is on the screen. It follows the app's pages (modal,
// flyout, navigation and tab pages), sends Appearing/Disappearing as pages come and go, creates the renderers
// and effects the app exports for the elements shown and calls them as Forms does, then "draws" them (no pixels).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    public static class Platform
    {
        static readonly ConditionalWeakTable<VisualElement, IVisualElementRenderer> _Renderers = new ConditionalWeakTable<VisualElement, IVisualElementRenderer>();
        static readonly ConditionalWeakTable<ItemsView, Dictionary<object, View>> _ItemViews = new ConditionalWeakTable<ItemsView, Dictionary<object, View>>();
        static readonly PropertyInfo _IsPlatformEnabled = typeof(VisualElement).GetProperty("IsPlatformEnabled", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        static List<Page> _Shown = new List<Page>();
        static bool _Updating;

        /// <summary>The renderer created for an element, null when it has none.</summary>
        public static IVisualElementRenderer GetRenderer(VisualElement element)
        {
            IVisualElementRenderer renderer;
            return element != null && _Renderers.TryGetValue(element, out renderer) ? renderer : null;
        }

        /// <summary>The pages on the screen, outer first: the top modal (else the main page) and the pages it shows (a flyout's menu included).</summary>
        public static List<Page> VisiblePages()
        {
            var pages = new List<Page>();
            var root = Application.Current?.MainPage;
            if (root == null)
                return pages;
            var top = root.Navigation.ModalStack.LastOrDefault() ?? root;
            AddPage(pages, top);
            return pages;
        }

        static void AddPage(List<Page> pages, Page page)
        {
            if (page == null)
                return;
            pages.Add(page);
            switch (page)
            {
                case FlyoutPage flyout:
                    // The menu is in the drawer from the start (shown or not), as on Android.
                    AddPage(pages, flyout.Flyout);
                    AddPage(pages, flyout.Detail);
                    break;
                case NavigationPage navigation:
                    AddPage(pages, navigation.CurrentPage);
                    break;
                case TabbedPage tabbed:
                    AddPage(pages, tabbed.CurrentPage);
                    break;
                case CarouselPage carousel:
                    AddPage(pages, carousel.CurrentPage);
                    break;
            }
        }

        /// <summary>The elements shown inside an element (visible ones only; list items through their cells).</summary>
        public static IEnumerable<Element> VisibleChildren(Element element)
        {
            switch (element)
            {
                case ListView list:
                    return ListCells(list);
                case TableView table:
                    return table.Root?.SelectMany(section => section.Cast<Element>()) ?? Enumerable.Empty<Element>();
                case ViewCell cell:
                    return cell.View == null ? Enumerable.Empty<Element>() : new Element[] { cell.View };
                case CarouselView carousel:
                    {
                        var items = ItemViews(carousel).ToList();
                        return items.Count == 0 ? items : new[] { items[Math.Max(0, Math.Min(carousel.Position, items.Count - 1))] };
                    }
                case ItemsView items:
                    return ItemViews(items);
                case Page _:
                    return (element as ContentPage)?.Content is View content ? new Element[] { content } : Enumerable.Empty<Element>();
                default:
                    return element.LogicalChildren.Where(c => !(c is VisualElement v) || v.IsVisible).ToList();
            }
        }

        /// <summary>The cells of a list view (for grouped lists: each group's header cell, then its cells).</summary>
        public static IEnumerable<Cell> ListCells(ListView list)
        {
            var templated = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
            var cells = new List<Cell>();
            if (list.IsGroupingEnabled)
            {
                for (int g = 0; g < templated.Count; g++)
                {
                    var group = templated.GetGroup(g);
                    if (group.HeaderContent != null)
                        cells.Add(group.HeaderContent);
                    cells.AddRange(group);
                }
            }
            else
                cells.AddRange(templated);
            return cells;
        }

        /// <summary>The views of an items view's items (created once per item from its template).</summary>
        public static IEnumerable<View> ItemViews(ItemsView itemsView)
        {
            var source = itemsView.ItemsSource;
            if (source == null)
                return Enumerable.Empty<View>();
            var cache = _ItemViews.GetOrCreateValue(itemsView);
            var views = new List<View>();
            foreach (var item in source.Cast<object>().ToList())
            {
                View view;
                if (item == null || !cache.TryGetValue(item, out view))
                {
                    var template = itemsView.ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, itemsView) : itemsView.ItemTemplate;
                    view = template?.CreateContent() as View ?? new Label { Text = item?.ToString() };
                    view.BindingContext = item;
                    view.Parent = itemsView;
                    if (item != null)
                        cache[item] = view;
                }
                views.Add(view);
            }
            return views;
        }

        /// <summary>
        /// Brings the platform up to the app's state: pages that came on screen appear, pages that left disappear,
        /// the elements shown get their renderers and effects, and the renderers draw.
        /// </summary>
        public static void Update()
        {
            if (_Updating || !Forms.IsInitialized)
                return;
            _Updating = true;
            try
            {
                var pages = VisiblePages();
                foreach (var page in _Shown.Where(p => !pages.Contains(p)).Reverse().ToList())
                    page.SendDisappearing();
                foreach (var page in pages)
                {
                    if ((bool?)_IsPlatformEnabled?.GetValue(page) == false)
                        _IsPlatformEnabled.SetValue(page, true);
                    if (!_Shown.Contains(page))
                        page.SendAppearing();
                }
                _Shown = pages;

                var renderers = new List<IVisualElementRenderer>();
                foreach (var page in pages)
                    Attach(page, renderers);
                foreach (var renderer in renderers)
                    (renderer.View as global::Android.Views.ViewGroup)?.DrawChildren();
            }
            finally
            {
                _Updating = false;
            }
        }

        static void Attach(Element element, List<IVisualElementRenderer> renderers)
        {
            if (element is VisualElement visual)
            {
                var renderer = GetRenderer(visual) ?? CreateRenderer(visual);
                if (renderer != null)
                    renderers.Add(renderer);
            }
            if (element is Page && !(element is ContentPage))
                return;
            foreach (var child in VisibleChildren(element))
                Attach(child, renderers);
        }

        static IVisualElementRenderer CreateRenderer(VisualElement element)
        {
            var handler = Registrar.Registered.GetHandlerType(element.GetType());
            IVisualElementRenderer renderer = null;
            if (handler != null && typeof(IVisualElementRenderer).IsAssignableFrom(handler))
                renderer = (IVisualElementRenderer)Activator.CreateInstance(handler, Forms.Context);
            else if (element is View && element.Effects.Count > 0)
                renderer = new DefaultRenderer(Forms.Context);
            if (renderer == null)
                return null;
            _Renderers.Add(element, renderer);
            renderer.SetElement(element);
            DeviceHost.Touch();
            return renderer;
        }
    }
}
