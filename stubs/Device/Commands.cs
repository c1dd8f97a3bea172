// The device's touch and keys (a plain stand-in of a person using the phone): each command acts on what the last
// screen numbered, through the calls Android and Forms make for that touch.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Android.Runtime;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace AndroidDevice
{
    public sealed class CommandException : Exception
    {
        public CommandException(string message) : base(message) { }
    }

    public static class Commands
    {
        public const string Help =
            "commands: tap N | type N text | pick N value | toggle N | date N yyyy-mm-dd | time N hh:mm | pull N | answer a | text value | back | menu | tab N | map LAT LON | push KEY=VALUE ... | show | quit";

        /// <summary>Runs a command on the UI thread; returns a message for the person, or null.</summary>
        public static string Run(string line, Screen screen)
        {
            var parts = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            var name = parts[0].ToLowerInvariant();
            string Arg(int i) => i < parts.Length ? parts[i] : throw new CommandException("Missing argument. " + Help);
            string Rest() => parts.Length > 2 ? parts[2] : string.Empty;

            switch (name)
            {
                case "show":
                    return null;
                case "help":
                    return Help;
                case "tap":
                    Tap(Find(screen, Arg(1)));
                    return null;
                case "type":
                    Type(Find(screen, Arg(1)).Item, Rest());
                    return null;
                case "pick":
                    Pick(Find(screen, Arg(1)).Item, Rest());
                    return null;
                case "toggle":
                    Toggle(Find(screen, Arg(1)).Item);
                    return null;
                case "date":
                    if (!(Find(screen, Arg(1)).Item is DatePicker datePicker))
                        throw new CommandException("That is not a date picker.");
                    datePicker.Date = DateTime.ParseExact(Arg(2), "yyyy-MM-dd", CultureInfo.InvariantCulture);
                    return null;
                case "time":
                    if (!(Find(screen, Arg(1)).Item is TimePicker timePicker))
                        throw new CommandException("That is not a time picker.");
                    timePicker.Time = TimeSpan.ParseExact(Arg(2), "h\\:mm", CultureInfo.InvariantCulture);
                    return null;
                case "pull":
                    Pull(Find(screen, Arg(1)).Item);
                    return null;
                case "answer":
                    Answer(screen, Arg(1));
                    return null;
                case "text":
                    EnterDialogText(screen, line.Substring(line.IndexOf(' ') + 1).Trim());
                    return null;
                case "back":
                    Back();
                    return null;
                case "menu":
                    var flyout = Platform.VisiblePages().OfType<FlyoutPage>().FirstOrDefault() ?? throw new CommandException("There is no side menu here.");
                    flyout.IsPresented = !flyout.IsPresented;
                    return null;
                case "tab":
                    var tabbed = Platform.VisiblePages().OfType<TabbedPage>().LastOrDefault() ?? throw new CommandException("There are no tabs here.");
                    var index = ParseIndex(Arg(1), tabbed.Children.Count);
                    tabbed.CurrentPage = tabbed.Children[index];
                    return null;
                case "map":
                    TapMap(Arg(1), Arg(2));
                    return null;
                case "push":
                    Push(line.Substring(line.IndexOf(' ') + 1));
                    return null;
                default:
                    throw new CommandException("Unknown command. " + Help);
            }
        }

        static Target Find(Screen screen, string key) =>
            screen.Find(key.TrimEnd('.')) ?? throw new CommandException($"Nothing numbered {key} on the screen.");

        static int ParseIndex(string text, int count)
        {
            int number;
            if (!int.TryParse(text, out number) || number < 1 || number > count)
                throw new CommandException($"Choose 1 to {count}.");
            return number - 1;
        }

        static void Tap(Target target)
        {
            switch (target.Item)
            {
                case Android.Gms.Maps.Model.Marker marker:
                    ((Android.Gms.Maps.GoogleMap)target.Owner).ClickMarker(marker);
                    return;
                case Cell cell when target.Owner is ListView list:
                    if (target.Group >= 0)
                        ((IListViewController)list).NotifyRowTapped(target.Group, target.Index, cell);
                    else
                        ((IListViewController)list).NotifyRowTapped(target.Index, cell);
                    return;
                case Cell cell:
                    typeof(Cell).GetMethod("OnTapped", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(cell, null);
                    return;
                case View view when target.Owner is SelectableItemsView items && items.SelectionMode != SelectionMode.None:
                    items.SelectedItem = view.BindingContext;
                    return;
                case MenuItem toolbarItem:
                    if (!toolbarItem.IsEnabled)
                        throw new CommandException("That is disabled.");
                    ((IMenuItemController)toolbarItem).Activate();
                    return;
            }
            if (target.Item is VisualElement visual && !visual.IsEnabled)
                throw new CommandException("That is disabled.");
            switch (target.Item)
            {
                case Button button:
                    ((IButtonController)button).SendPressed();
                    ((IButtonController)button).SendReleased();
                    ((IButtonController)button).SendClicked();
                    return;
                case ImageButton imageButton:
                    ((IButtonController)imageButton).SendPressed();
                    ((IButtonController)imageButton).SendReleased();
                    ((IButtonController)imageButton).SendClicked();
                    return;
                case Entry entry:
                    ((IEntryController)entry).SendCompleted();
                    return;
                case SearchBar searchBar:
                    ((ISearchBarController)searchBar).OnSearchButtonPressed();
                    return;
                case Switch _:
                case CheckBox _:
                    Toggle(target.Item);
                    return;
            }
            var tapped = false;
            for (var element = target.Item as Element; element != null && !tapped; element = element.Parent)
            {
                if (element is View view)
                    foreach (var recognizer in view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList())
                    {
                        recognizer.SendTapped(view);
                        tapped = true;
                    }
                if (element is Page)
                    break;
            }
            if (!tapped && target.Item is View native && NativeClick(native))
                return;
            if (!tapped)
                throw new CommandException("Nothing happens when that is tapped.");
        }

        /// <summary>A tap on the native view a renderer made for the element (e.g. a banner).</summary>
        static bool NativeClick(View view)
        {
            var native = Platform.GetRenderer(view)?.View as Android.Views.ViewGroup;
            return native != null && native.Descendants().Any(v => v != native && v.Clickable && v.PerformClick());
        }

        static void Type(object item, string text)
        {
            switch (item)
            {
                case Entry entry: entry.Text = text; return;
                case Editor editor: editor.Text = text; return;
                case SearchBar search: search.Text = text; return;
                default: throw new CommandException("That does not take text.");
            }
        }

        static void Pick(object item, string value)
        {
            if (item is Picker picker)
            {
                var index = picker.Items.IndexOf(picker.Items.FirstOrDefault(i => string.Equals(i, value, StringComparison.OrdinalIgnoreCase)));
                int number;
                if (index < 0 && int.TryParse(value, out number) && number >= 1 && number <= picker.Items.Count)
                    index = number - 1;
                if (index < 0)
                    throw new CommandException("No such option: " + value);
                picker.SelectedIndex = index;
                return;
            }
            var native = item is View view ? Platform.GetRenderer(view)?.View as Android.Views.ViewGroup : null;
            var radios = native?.Descendants().OfType<Android.Widget.RadioButton>().ToList();
            if (radios != null && radios.Count > 0)
            {
                var radio = radios.FirstOrDefault(r => string.Equals(r.Text, value, StringComparison.OrdinalIgnoreCase))
                            ?? throw new CommandException("No such option: " + value);
                radio.PerformClick();
                return;
            }
            if (item is Slider slider)
            {
                slider.Value = double.Parse(value, CultureInfo.InvariantCulture);
                return;
            }
            throw new CommandException("That has nothing to pick.");
        }

        static void Toggle(object item)
        {
            switch (item)
            {
                case Switch toggle: toggle.IsToggled = !toggle.IsToggled; return;
                case CheckBox check: check.IsChecked = !check.IsChecked; return;
                case SwitchCell cell: cell.On = !cell.On; return;
                default: throw new CommandException("That is not a switch.");
            }
        }

        static void Pull(object item)
        {
            switch (item)
            {
                case ListView list:
                    if (!list.IsPullToRefreshEnabled)
                        throw new CommandException("That list does not refresh.");
                    ((IListViewController)list).SendRefreshing();
                    return;
                case RefreshView refresh:
                    refresh.IsRefreshing = true;
                    return;
                default:
                    throw new CommandException("That cannot be pulled to refresh.");
            }
        }

        static void Answer(Screen screen, string letter)
        {
            var dialog = screen.TopDialog ?? throw new CommandException("There is no dialog.");
            var index = letter.Length == 1 ? char.ToLowerInvariant(letter[0]) - 'a' : -1;
            if (index < 0 || index >= dialog.Buttons.Count)
                throw new CommandException("The dialog's buttons are a to " + (char)('a' + dialog.Buttons.Count - 1) + ".");
            dialog.Buttons[index].Value();
        }

        static void EnterDialogText(Screen screen, string value)
        {
            var dialog = screen.TopDialog ?? throw new CommandException("There is no dialog.");
            var edit = dialog.View?.Descendants().OfType<Android.Widget.EditText>().FirstOrDefault()
                       ?? throw new CommandException("The dialog has no text field.");
            edit.Text = value;
        }

        static void Back()
        {
            var dialog = DeviceHost.Dialogs.LastOrDefault();
            if (dialog != null)
            {
                if (!dialog.Cancelable)
                    throw new CommandException("The dialog does not close with back.");
                DeviceHost.CloseDialog(dialog);
                dialog.OnCancel?.Invoke();
                return;
            }
            var activity = DeviceHost.CurrentActivity ?? throw new CommandException("No app is running.");
            activity.OnBackPressed();
        }

        static void TapMap(string latitude, string longitude)
        {
            var map = Platform.VisiblePages().SelectMany(AllElements).OfType<Xamarin.Forms.Maps.Map>().FirstOrDefault()
                      ?? throw new CommandException("There is no map on the screen.");
            var mapView = (Platform.GetRenderer(map)?.View as Android.Views.ViewGroup)?.Descendants().OfType<Android.Gms.Maps.MapView>().FirstOrDefault()
                          ?? throw new CommandException("The map is not ready.");
            mapView.Map.Click(double.Parse(latitude.TrimEnd(','), CultureInfo.InvariantCulture), double.Parse(longitude, CultureInfo.InvariantCulture));
        }

        static IEnumerable<Element> AllElements(Element element)
        {
            yield return element;
            if (element is Page && !(element is ContentPage))
                yield break;
            foreach (var child in Platform.VisibleChildren(element))
                foreach (var descendant in AllElements(child))
                    yield return descendant;
        }

        static void Push(string pairs)
        {
            var data = new Dictionary<string, object>();
            foreach (var pair in pairs.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var equals = pair.IndexOf('=');
                if (equals <= 0)
                    throw new CommandException("push takes KEY=VALUE pairs.");
                data[pair.Substring(0, equals)] = pair.Substring(equals + 1);
            }
            if (!(Plugin.PushNotification.CrossPushNotification.Current is Plugin.PushNotification.DevicePushNotification push))
                throw new CommandException("Push notifications are not available.");
            push.OpenNotification(data);
        }
    }
}
