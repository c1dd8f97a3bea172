/*
 * Runs field scenarios on the device program through DeviceSession: each test starts one or two
 * device processes from a fresh install, steps through screens with text commands, and asserts on
 * the screen text that comes back. Most element numbers are found from their visible labels with
 * DeviceSession.Key; a few fixed numbers such as "tap 10" or "type 2" address form elements
 * directly. Spray status depends on the server's weather, so tests find which of the three status
 * texts is showing and use its index to choose the expected filter or image. Two-device tests
 * share an account through one generated email.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace MidaDex.Mobile.Tests.Jobs
{
    /// <summary>
    /// Fields, map, preview, edit, delete and the calculator, driven on the device against the server, each from a
    /// fresh install as a free user.
    /// </summary>
    public class FieldsJobsTests
    {
        /// <summary>
        /// The order matters: indexes 0, 1 and 2 are matched to the filter labels in the list test
        /// and to the preview image names in the preview test.
        /// </summary>
        static readonly string[] Statuses = { "Spraying is recommended :)", "You can spray in the coming hours.", "You should not spray in the coming hours." };

        [Fact]
        public void FieldsListShowsTheFieldsWeatherAndFiltersThemBySprayStatus()
        {
            // Started leaves the launch ad on screen; CloseLaunchAd moves on to the fields list.
            using (var device = DeviceSession.Started())
            {
                device.CloseLaunchAd();
                // AddField ends on the map, so "back" is needed to return to the list row.
                device.AddField("52.1 21.0", "North", "Grains", "12");
                var row = Line(device.Do("back"), "North |");
                Assert.Contains("[ic_field_grain.png]", row);
                // A row ends with time, min/max temperature, wind speed, a wind arrow icon and a
                // percentage.
                Assert.Matches(@"\d:\d\d [AP]M \| -?\d+ / -?\d+ °C \| \d+\.\d m/sec \| \[ic_\w+_arrow.png\] \| \d+%$", row);

                var filters = new[] { "Spray treatment", "Field can be sprayed", "On these conditions you should not spray" };
                // For example, status 1 picks "Field can be sprayed", where North must appear;
                // then (1 + 1) % 3 = 2 picks the "should not spray" filter, where North must be
                // hidden. If no status text shows, status is -1 and indexing filters throws, which
                // fails the test.
                int status = Array.FindIndex(Statuses, row.Contains);
                var choice = DeviceSession.Key(device.Screen, "[choice]");
                Assert.Contains("North |", device.Do($"pick {choice} {filters[status]}"));
                Assert.DoesNotContain("North |", device.Do($"pick {choice} {filters[(status + 1) % 3]}"));
            }
        }

        [Fact]
        public void PullToRefreshShowsAFieldTheAccountsOtherDeviceAdded()
        {
            // A new email for each test keeps accounts apart, because one server serves the whole
            // run.
            var email = LoginJobsTests.NewEmail();
            using (var first = DeviceSession.Started("--account", email))
            using (var second = DeviceSession.Started("--account", email))
            {
                LoginJobsTests.LogIn(first, email);
                // First is logged in, but the account has no fields yet.
                Assert.DoesNotContain("Orchard", first.Menu("Fields' list"));
                LoginJobsTests.LogInToTheAccountsData(second, email);
                LoginJobsTests.AddField(second, "Orchard");
                // Pulling the "(pull to refresh)" element re-fetches the list, so Orchard, added
                // on the other device, appears on first.
                Assert.Contains("Orchard |", first.Do("pull " + DeviceSession.Key(first.Screen, "(pull to refresh)")));
            }
        }

        [Fact]
        public void AFieldAddedToAnEmptyListLeavesTheNameCheckToTheServersWholeList()
        {
            var email = LoginJobsTests.NewEmail();
            using (var first = DeviceSession.Started("--account", email))
            using (var second = DeviceSession.Started("--account", email))
            {
                LoginJobsTests.LogIn(first, email);
                // Redeems the FIELDS10 code on this screen so that first can hold more than the
                // single free field.
                first.Menu("More fields!");
                first.Do("type 9 FIELDS10");
                first.Do("tap 10");
                LoginJobsTests.AddField(first, "Barn");
                LoginJobsTests.LogInToTheAccountsData(second, email);
                LoginJobsTests.AddField(second, "Orchard");
                // First never refreshed, so Orchard is not in its local list, yet the name is
                // still refused.
                Assert.Contains("There is field with such a name.", first.AddField("50.06 19.94", "Orchard"));
            }
        }

        [Fact]
        public void AddFieldRefusesWrongInputAndASecondFreeFieldLeadsToTheMoreFieldsOffer()
        {
            using (var device = DeviceSession.Started())
            {
                device.CloseLaunchAd();
                // With no name, AddField leaves the form open and unfilled and returns the map's
                // tip.
                Assert.Contains("Tap on map to add location point of field.", device.AddField("52.1 21.0", null));
                // Element 10 confirms the form; each refusal is a dialog that "answer a"
                // dismisses, and the checks come in order: land usage, then name, then area.
                Assert.Contains("Please input land usage of field.", device.Do("tap 10"));
                device.Do("answer a");
                device.Do("tap " + DeviceSession.Key(device.Screen, "Grains"));
                Assert.Contains("Please input name of field.", device.Do("tap 10"));
                device.Do("answer a");
                device.Do("type 2 North");
                device.Do("type 6 0");
                Assert.Contains("Please input correct area of field.", device.Do("tap 10"));
                device.Do("answer a");
                device.Do("type 6 12");
                // The pin prints 21.0 as 21.
                Assert.Contains("pin North (52.1, 21)", device.Do("tap 10"));
                Assert.Contains("North |", device.Do("back"));

                // Lower-case "north" is refused because it clashes with the existing "North"
                // regardless of case.
                Assert.Contains("There is field with such a name.", device.AddField("50.06 19.94", "north", "Vegetables"));
                device.Do("answer a");
                device.Do("type 2 South");
                // Once the name is valid, the one-field free limit applies, and "answer b" on that
                // dialog opens the More fields! screen.
                Assert.Contains("In free version you can manage notifications about one field.", device.Do("tap 10"));
                Assert.Contains("== More fields!", device.Do("answer b"));
            }
        }

        [Fact]
        public void SearchMovesTheMapToAKnownPlaceAndTellsOfAnUnknownOne()
        {
            using (var device = DeviceSession.Started())
            {
                device.CloseLaunchAd();
                device.Do("tap " + DeviceSession.Key(device.Screen, "] Map ["));
                // The same search element is typed into and then tapped to run the search.
                var search = DeviceSession.Key(device.Screen, "[search]");
                device.Do($"type {search} Atlantis");
                Assert.Contains("Failed to localize this position.", device.Do("tap " + search));
                device.Do($"type {search} krakow");
                // A lower-case query still resolves to the place.
                Assert.Contains("[map] centre (50.0647, 19.945)", device.Do("tap " + search));
            }
        }

        [Fact]
        public void TappingAFieldsPinShowsItsDetailsAndTappingElsewhereHidesThem()
        {
            using (var device = DeviceSession.Started())
            {
                device.CloseLaunchAd();
                device.AddField("52.1 21.0", "North");
                // Tapping the pin opens its detail bubble; tapping elsewhere on the map closes it
                // again.
                var screen = device.Do("tap " + DeviceSession.Key(device.Screen, "pin North"));
                Assert.Contains("pin North (52.1, 21) [open]", screen);
                Assert.Contains("\"North\"", screen);
                screen = device.Do("map 51 20");
                Assert.DoesNotContain("[open]", screen);
                Assert.DoesNotContain("\"North\"", screen);
            }
        }

        [Fact]
        public void FieldPreviewShowsDetailsWeatherForecastAndTheActions()
        {
            using (var device = DeviceSession.Started())
            {
                device.CloseLaunchAd();
                device.AddField("52.1 21.0", "North", "Grains", "12");
                device.Do("back");
                var screen = device.Do("tap " + DeviceSession.Key(device.Screen, "North |"));
                Assert.Contains("== North", screen);
                Assert.Contains("\"12 ha\"", screen);
                int status = Array.FindIndex(Statuses, screen.Contains);
                // Status 0, 1 and 2 map to the spray, can_spray and do_not_spray preview images.
                Assert.Contains($"[image field_preview_{new[] { "spray", "can_spray", "do_not_spray" }[status]}.png]", screen);
                Assert.Matches(@"""-?\d+ / -?\d+ °C""", screen);
                // Requires at least 12 forecast rows shaped like "N.M. Day HH:00 | icon | min /
                // max °C".
                Assert.True(Regex.Matches(screen, @"\n\d+\.\d+\. \w{3} \d\d:00 \| \[ic_weather_\w+\.png\] \| -?\d+ / -?\d+ °C").Count >= 12, screen);
                foreach (var action in new[] { "\"Calculator\"", "\"Edit\"", "\"Field notes\"", "\"Crop production\"" })
                    Assert.Contains(action, screen);
            }
        }

        [Fact]
        public void EditFieldSendsTheChangesAndRefusesAnotherFieldsName()
        {
            using (var device = DeviceSession.Started())
            {
                device.CloseLaunchAd();
                device.Menu("More fields!");
                // FIELDS5 is redeemed so that a second field can be added.
                device.Do("type " + DeviceSession.Key(device.Screen, "[entry]") + " FIELDS5");
                device.Do("tap " + DeviceSession.Key(device.Screen, "Please input code you got from us"));
                device.Menu("Fields' list");
                device.AddField("52.1 21.0", "North", "Grains", "12");
                device.AddField("50.06 19.94", "South", "Vegetables", "7");
                device.Do("back");
                device.Do("tap " + DeviceSession.Key(device.Screen, "North |"));

                Assert.Contains("[entry] \"North\"", device.Do("tap " + DeviceSession.Key(device.Screen, "ic_edit.png")));
                // Lower-case "south" clashes with the other field, South.
                device.Do("type 2 south");
                Assert.Contains("There is field with such a name.", device.Do("tap 10"));
                device.Do("answer a");
                device.Do("type 2 North field");
                device.Do("type 6 15");
                // Name and area are saved together, and the preview shows both.
                var screen = device.Do("tap 10");
                Assert.Contains("Changes was saved", screen);
                Assert.Contains("== North field", screen);
                Assert.Contains("\"15 ha\"", screen);
                Assert.Contains("North field |", device.Do("back"));
            }
        }

        [Fact]
        public void DeleteFieldAsksFirstAndYesRemovesItFromTheList()
        {
            using (var device = DeviceSession.Started())
            {
                device.CloseLaunchAd();
                device.AddField("52.1 21.0", "North");
                device.Do("back");
                // Long-press Remove asks first; "answer a" keeps the field and "answer b" deletes
                // it.
                Assert.Contains("This operation will delete field with all records!", device.Do("tap " + DeviceSession.Key(device.Screen, "[long press] Remove")));
                Assert.Contains("North |", device.Do("answer a"));
                device.Do("tap " + DeviceSession.Key(device.Screen, "[long press] Remove"));
                Assert.DoesNotContain("North |", device.Do("answer b"));
                // The deleted field's pin is also gone from the map.
                Assert.DoesNotContain("pin North", device.Do("tap " + DeviceSession.Key(device.Screen, "] Map [")));
            }
        }

        [Fact]
        public void CalculatorRefusesInvalidLimitsAndShowsTheServersWindows()
        {
            using (var device = DeviceSession.Started())
            {
                device.CloseLaunchAd();
                device.AddField("52.1 21.0", "North");
                device.Do("back");
                device.Do("tap " + DeviceSession.Key(device.Screen, "North |"));
                device.Do("tap " + DeviceSession.Key(device.Screen, "ic_calculator.png"));
                // The Calculate key is looked up once and reused across every attempt.
                var calculate = "tap " + DeviceSession.Key(device.Screen, "[button] Calculate");
                Assert.Contains("Conditions period not set.", device.Do(calculate));
                device.Do("answer a");
                // Element 19 holds the conditions period: 0 is refused, while 24 is accepted.
                device.Do("type 19 0");
                Assert.Contains("Test conditions period currently available only for 72 h.", device.Do(calculate));
                device.Do("answer a");
                device.Do("type 19 24");
                // Temperatures of 10 and 3 in elements 8 and 10 are refused, whereas 30 and 40
                // pass validation but match no forecast window.
                device.Do("type 8 10");
                device.Do("type 10 3");
                Assert.Contains("Temperature provided value is incorrect.", device.Do(calculate));
                device.Do("answer a");
                device.Do("type 8 30");
                device.Do("type 10 40");
                Assert.Contains("There is no result for provided criteria.", device.Do(calculate));
                device.Do("answer a");
                // Sent with no value, these two commands leave elements 8 and 10 empty before
                // element 4 is set.
                device.Do("type 8");
                device.Do("type 10");
                device.Do("type 4 50");
                var screen = device.Do(calculate);
                Assert.Contains("== Result", screen);
                // Result row 3.1 shows a window as start " - " end.
                Assert.Matches(@"\n3\.1\. \w{3} \d+:00 [AP]M \|  -  \| \w{3} \d+:00 [AP]M \|", screen);
            }
        }

        /// <summary>
        /// Returns the first line containing the text, or fails the test and shows the whole
        /// screen.
        /// </summary>
        static string Line(string screen, string text) =>
            screen.Split('\n').FirstOrDefault(l => l.Contains(text)) ?? throw new Xunit.Sdk.XunitException($"No \"{text}\" on:\n{screen}");
    }
}
