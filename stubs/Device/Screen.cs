// The device's screen as text (a plain stand-in of the phone's display): the page title, tabs, the side menu when
// open, every visible element numbered, toasts and opened intents since the last screen, and the open dialog with
// lettered buttons. No layout or look is drawn.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Android.Runtime;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using AView = Android.Views.View;

namespace AndroidDevice
{
    /// <summary>Something on the screen a command can act on.</summary>
    public sealed class Target
    {
        public Target(object item, object owner = null, int index = -1, int group = -1)
        {
            Item = item;
            Owner = owner;
            Index = index;
            Group = group;
        }

        /// <summary>The element, cell, toolbar item, list item view or map marker.</summary>
        public object Item { get; }
        /// <summary>The list view, items view or map that holds the item (null for plain elements).</summary>
        public object Owner { get; }
        public int Index { get; }
        public int Group { get; }
    }

    public sealed class Screen
    {
        readonly Dictionary<string, Target> _Targets = new Dictionary<string, Target>();
        StringBuilder _Text;
        int _Next;

        /// <summary>What the last screen numbered, by number ("3", "3.2", "3.2.1").</summary>
        public Target Find(string key)
        {
            Target target;
            return _Targets.TryGetValue(key, out target) ? target : null;
        }

        public DeviceDialog TopDialog => DeviceHost.Dialogs.LastOrDefault();

        /// <summary>Prints the screen (on the UI thread) and numbers what is on it.</summary>
        public string Render()
        {
            _Targets.Clear();
            _Text = new StringBuilder();
            _Next = 0;

            var pages = Platform.VisiblePages();
            if (pages.Count == 0)
            {
                var activity = DeviceHost.CurrentActivity;
                Line(activity == null ? "(no app running)" : "== " + activity.GetType().Name + " (starting)");
            }
            else
                RenderPages(pages);

            lock (DeviceHost.Toasts)
            {
                foreach (var toast in DeviceHost.Toasts)
                    Line("toast: " + toast?.Replace("\r", string.Empty).Replace("\n", " / "));
                DeviceHost.Toasts.Clear();
            }
            lock (DeviceHost.Opened)
            {
                foreach (var opened in DeviceHost.Opened)
                    Line("opened: " + opened);
                DeviceHost.Opened.Clear();
            }
            var dialog = TopDialog;
            if (dialog != null)
                RenderDialog(dialog);
            return _Text.ToString();
        }

        void RenderPages(List<Page> pages)
        {
            var root = Application.Current.MainPage;
            var modal = root.Navigation.ModalStack.Count > 0;
            var flyout = pages.OfType<FlyoutPage>().FirstOrDefault();
            var menuOpen = flyout != null && flyout.IsPresented;
            var content = pages.Where(p => !(p is FlyoutPage || p is NavigationPage || p is TabbedPage || p is CarouselPage)).ToList();
            var menu = menuOpen ? flyout.Flyout : null;
            while (menu is NavigationPage menuNavigation)
                menu = menuNavigation.CurrentPage;
            var page = content.LastOrDefault(p => flyout == null || p != flyout.Flyout) ?? pages.Last();

            var titled = page.Parent is TabbedPage tabs && !string.IsNullOrEmpty(tabs.Title) ? tabs : page; // the action bar shows the tabbed page's title
            Line("== " + (string.IsNullOrEmpty(titled.Title) ? page.GetType().Name : titled.Title) + (modal ? " [modal]" : string.Empty));
            foreach (var tabbed in pages.OfType<TabbedPage>())
                Line("tabs: " + string.Join("  ", tabbed.Children.Select((c, i) => $"{i + 1}) {c.Title}" + (c == tabbed.CurrentPage ? "*" : string.Empty))));

            if (menu != null)
            {
                Line("-- menu --");
                RenderElement(menu, string.Empty);
                return;
            }
            foreach (var item in page.ToolbarItems)
                Add(new Target(item), $"[toolbar] {item.Text}");
            RenderElement(page, string.Empty);
        }

        void RenderDialog(DeviceDialog dialog)
        {
            Line("-- dialog --");
            if (!string.IsNullOrEmpty(dialog.Title))
                Line(dialog.Title);
            if (!string.IsNullOrEmpty(dialog.Message))
                Line(dialog.Message);
            if (dialog.View != null)
                foreach (var view in dialog.View.Descendants())
                {
                    if (view is Android.Widget.EditText edit)
                        Line($"[edit] \"{edit.Text}\"");
                    else if (view is Android.Widget.TextView text && !string.IsNullOrEmpty(text.Text))
                        Line(text.Text);
                }
            Line(string.Join("  ", dialog.Buttons.Select((b, i) => $"{(char)('a' + i)}) {b.Key}")));
        }

        void RenderElement(Element element, string prefix)
        {
            var line = Describe(element);
            string key = null;
            if (line != null)
                key = Add(new Target(element), line, prefix);

            switch (element)
            {
                case ListView list:
                    RenderList(list, key);
                    return;
                case CollectionView _:
                case Xamarin.Forms.CarouselView _:
                    RenderItems((ItemsView)element, key);
                    return;
                case TableView table:
                    RenderTable(table, key);
                    return;
                case Xamarin.Forms.Maps.Map map:
                    RenderMap(map, key);
                    return;
            }
            if (!(element is Page) || element is ContentPage)
                foreach (var child in Platform.VisibleChildren(element))
                    RenderElement(child, prefix);
        }

        void RenderList(ListView list, string key)
        {
            var templated = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
            int row = 0;
            if (list.IsGroupingEnabled)
            {
                for (int g = 0; g < templated.Count; g++)
                {
                    var group = templated.GetGroup(g);
                    if (group.HeaderContent != null)
                        Line($"   {CellText(group.HeaderContent)}");
                    for (int i = 0; i < group.Count; i++)
                        RenderRow(key, ++row, new Target(group[i], list, i, g), group[i]);
                }
            }
            else
                for (int i = 0; i < templated.Count; i++)
                    RenderRow(key, ++row, new Target(templated[i], list, i), templated[i]);
        }

        void RenderItems(ItemsView itemsView, string key)
        {
            var views = Platform.ItemViews(itemsView).ToList();
            if (itemsView is Xamarin.Forms.CarouselView carousel)
            {
                if (views.Count > 0)
                    RenderElement(views[Math.Max(0, Math.Min(carousel.Position, views.Count - 1))], string.Empty);
                return;
            }
            for (int i = 0; i < views.Count; i++)
                RenderRow(key, i + 1, new Target(views[i], itemsView, i), views[i]);
        }

        void RenderTable(TableView table, string key)
        {
            int row = 0;
            foreach (var section in table.Root)
            {
                if (!string.IsNullOrEmpty(section.Title))
                    Line("   " + section.Title);
                foreach (var cell in section)
                    RenderRow(key, ++row, new Target(cell, table), cell);
            }
        }

        void RenderRow(string key, int row, Target target, Element content)
        {
            var rowKey = $"{key}.{row}";
            _Targets[rowKey] = target;
            Line($"{rowKey}. {CellText(content)}");
            int inner = 0;
            foreach (var element in Descendants(content).Where(e => e != content && IsActionable(e)))
            {
                var innerKey = $"{rowKey}.{++inner}";
                _Targets[innerKey] = new Target(element);
                Line($"  {innerKey}. {Describe(element)}");
            }
            if (content is Cell cell) // a long press shows the cell's context actions
                foreach (var action in cell.ContextActions)
                {
                    var innerKey = $"{rowKey}.{++inner}";
                    _Targets[innerKey] = new Target(action);
                    Line($"  {innerKey}. [long press] {(string.IsNullOrEmpty(action.Text) ? (action.IconImageSource as FileImageSource)?.File : action.Text)}");
                }
        }

        void RenderMap(Xamarin.Forms.Maps.Map map, string key)
        {
            var mapView = (Platform.GetRenderer(map)?.View as Android.Views.ViewGroup)?.Descendants().OfType<Android.Gms.Maps.MapView>().FirstOrDefault();
            if (mapView != null)
            {
                var markers = mapView.Map.Markers;
                for (int i = 0; i < markers.Count; i++)
                {
                    var marker = markers[i];
                    var rowKey = $"{key}.{i + 1}";
                    _Targets[rowKey] = new Target(marker, mapView.Map, i);
                    Line($"{rowKey}. pin {marker.Title} ({Number(marker.Position.Latitude)}, {Number(marker.Position.Longitude)})" + (mapView.Map.ShownMarker == marker ? " [open]" : string.Empty));
                }
            }
            else
                for (int i = 0; i < map.Pins.Count; i++)
                    Line($"{key}.{i + 1}. pin {map.Pins[i].Label} ({Number(map.Pins[i].Position.Latitude)}, {Number(map.Pins[i].Position.Longitude)})");
        }

        static string Number(double value) => value.ToString("0.#####", CultureInfo.InvariantCulture);

        static IEnumerable<Element> Descendants(Element element)
        {
            yield return element;
            if (element is ListView || element is ItemsView)
                yield break;
            foreach (var child in Platform.VisibleChildren(element))
                foreach (var descendant in Descendants(child))
                    yield return descendant;
        }

        static bool IsActionable(Element element) =>
            element is Button || element is ImageButton || element is Entry || element is Editor || element is Switch || element is CheckBox
            || element is Picker || element is DatePicker || element is TimePicker || element is SearchBar || (element is View view && IsTappable(view) && !(element is Layout));

        static bool IsTappable(View view) => view.GestureRecognizers.OfType<TapGestureRecognizer>().Any();

        /// <summary>The texts shown in a row (cell or item view), joined.</summary>
        static string CellText(Element content)
        {
            switch (content)
            {
                case TextCell text:
                    return string.Join(" | ", new[] { text.Text, text.Detail }.Where(t => !string.IsNullOrEmpty(t)));
                case SwitchCell switchCell:
                    return $"{switchCell.Text} [{(switchCell.On ? "on" : "off")}]";
                case EntryCell entryCell:
                    return $"{entryCell.Label} \"{entryCell.Text}\"";
            }
            var texts = Descendants(content).Select(e =>
            {
                switch (e)
                {
                    case Label label: return LabelText(label);
                    case Image image: return image.Source == null ? null : "[" + SourceName(image.Source) + "]";
                    case Switch toggle: return toggle.IsToggled ? "[on]" : "[off]";
                    default: return null;
                }
            }).Where(t => !string.IsNullOrWhiteSpace(t)).ToList();
            return texts.Count == 0 ? "(item)" : string.Join(" | ", texts);
        }

        static string LabelText(Label label)
        {
            var text = label.FormattedText != null ? string.Concat(label.FormattedText.Spans.Select(s => s.Text)) : label.Text;
            return text?.Replace("\r", string.Empty).Replace("\n", " / ");
        }

        static string SourceName(ImageSource source)
        {
            switch (source)
            {
                case FileImageSource file: return file.File;
                case UriImageSource uri: return uri.Uri?.ToString();
                case FontImageSource font: return "glyph " + font.Glyph;
                default: return source.GetType().Name;
            }
        }

        /// <summary>The line for an element, or null for elements the screen does not list (layouts, pages).</summary>
        static string Describe(Element element)
        {
            string text;
            switch (element)
            {
                case Label label:
                    text = LabelText(label);
                    if (string.IsNullOrWhiteSpace(text))
                        return null;
                    text = "\"" + text + "\"" + (IsTappable(label) ? " [tap]" : string.Empty);
                    break;
                case Button button:
                    text = $"[button] {button.Text}" + (button.ImageSource != null ? $" [{SourceName(button.ImageSource)}]" : string.Empty);
                    break;
                case ImageButton imageButton:
                    text = $"[image button] {SourceName(imageButton.Source)}";
                    break;
                case Entry entry:
                    text = $"[entry] \"{entry.Text}\"" + (string.IsNullOrEmpty(entry.Placeholder) ? string.Empty : $" ({entry.Placeholder})");
                    break;
                case Editor editor:
                    text = $"[editor] \"{editor.Text}\"" + (string.IsNullOrEmpty(editor.Placeholder) ? string.Empty : $" ({editor.Placeholder})");
                    break;
                case SearchBar search:
                    text = $"[search] \"{search.Text}\"" + (string.IsNullOrEmpty(search.Placeholder) ? string.Empty : $" ({search.Placeholder})");
                    break;
                case Switch toggle:
                    text = $"[switch {(toggle.IsToggled ? "on" : "off")}]";
                    break;
                case CheckBox check:
                    text = $"[checkbox {(check.IsChecked ? "on" : "off")}]";
                    break;
                case Picker picker:
                    text = $"[picker] {(picker.SelectedIndex >= 0 && picker.SelectedIndex < picker.Items.Count ? picker.Items[picker.SelectedIndex] : "(none)")}" +
                           $" (options: {string.Join(" | ", picker.Items)})" + (string.IsNullOrEmpty(picker.Title) ? string.Empty : $" {picker.Title}");
                    break;
                case DatePicker date:
                    text = $"[date {date.Date:yyyy-MM-dd}]";
                    break;
                case TimePicker time:
                    text = $"[time {time.Time:hh\\:mm}]";
                    break;
                case Image image:
                    if (image.Source == null)
                        return null;
                    text = $"[image {SourceName(image.Source)}]" + (IsTappable(image) ? " [tap]" : string.Empty);
                    break;
                case ListView list:
                    text = "[list]" + (list.IsRefreshing ? " (refreshing)" : string.Empty) + (list.IsPullToRefreshEnabled ? " (pull to refresh)" : string.Empty);
                    break;
                case Xamarin.Forms.CarouselView carousel:
                    text = $"[carousel] position {carousel.Position + 1} of {carousel.ItemsSource?.Cast<object>().Count() ?? 0}";
                    break;
                case CollectionView _:
                    text = "[list]";
                    break;
                case TableView _:
                    text = "[table]";
                    break;
                case RefreshView refresh:
                    text = "[refresh]" + (refresh.IsRefreshing ? " (refreshing)" : string.Empty);
                    break;
                case ActivityIndicator busy:
                    if (!busy.IsRunning)
                        return null;
                    text = "[busy]";
                    break;
                case Xamarin.Forms.Maps.Map map:
                    text = "[map]" + (map.VisibleRegion == null ? string.Empty : $" centre ({Number(map.VisibleRegion.Center.Latitude)}, {Number(map.VisibleRegion.Center.Longitude)})");
                    break;
                case WebView web:
                    text = "[web] " + ((Platform.GetRenderer(web)?.View as Android.Views.ViewGroup)?.Descendants().OfType<Android.Webkit.WebView>().FirstOrDefault()?.Url
                                       ?? (web.Source as UrlWebViewSource)?.Url);
                    break;
                case Slider slider:
                    text = $"[slider {Number(slider.Value)}]";
                    break;
                case View view:
                    text = NativeDescription(view);
                    if (text == null && IsTappable(view))
                        text = "[tap] " + string.Join(" | ", Descendants(view).OfType<Label>().Select(LabelText).Where(t => !string.IsNullOrWhiteSpace(t)));
                    if (text == null)
                        return null;
                    break;
                default:
                    return null;
            }
            var visual = element as VisualElement;
            return visual != null && !visual.IsEnabled ? text + " (disabled)" : text;
        }

        /// <summary>Elements drawn by the head's renderers: radio choices and ads.</summary>
        static string NativeDescription(View view)
        {
            var native = Platform.GetRenderer(view)?.View as Android.Views.ViewGroup;
            if (native == null)
                return null;
            var radios = native.Descendants().OfType<Android.Widget.RadioButton>().ToList();
            if (radios.Count > 0)
                return "[choice] " + string.Join(" | ", radios.Select(r => r.Checked ? "(" + r.Text + ")" : r.Text));
            var ad = native.Descendants().OfType<Android.Gms.Ads.AdView>().FirstOrDefault();
            if (ad != null)
                return "[ad banner] " + ad.AdUnitId;
            return null;
        }

        string Add(Target target, string line, string prefix = "")
        {
            var key = (++_Next).ToString(CultureInfo.InvariantCulture);
            _Targets[key] = target;
            Line($"{prefix}{key}. {line}");
            return key;
        }

        void Line(string text) => _Text.AppendLine(text);
    }
}
