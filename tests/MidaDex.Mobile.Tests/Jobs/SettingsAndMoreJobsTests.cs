/*
 * Drives settings, the notifications history, the more-fields page, partners, ads, logs and push
 * through DeviceSession. Each test starts a new session, with options such as location,
 * notification permission or language. Screens are reached with device.Menu or with keys that
 * DeviceSession.Key finds by label. Effects outside the screen are read from
 * DeviceSession.ServerLog or from the log file in the session's data directory. Lines reads that
 * file without blank lines, so its counts compare written entries.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace MidaDex.Mobile.Tests.Jobs
{
    /// <summary>
    /// Notifications history, settings, subscription, more fields, partners, links, logs, ads and push, driven on the
    /// device against the server, each from a fresh install as a free user.
    /// </summary>
    public class SettingsAndMoreJobsTests
    {
        [Fact]
        public void NotificationsHistoryListsTheServersNotificationsReadsMoreAndDeletesOnlyTheSelected()
        {
            // The location option puts the device at the same coordinates as the field added
            // below.
            using (var device = DeviceSession.Started("--location", "52.1,21.0"))
            {
                device.Menu("Fields' list");
                device.AddField("52.1 21.0", "Hill");
                device.Do("back");
                // Key finds the key of the element whose text holds the label, so the test does
                // not rely on a fixed menu key.
                var screen = device.Do("tap " + DeviceSession.Key(device.Screen, "Notifications history"));
                Assert.Contains("== Notification center", screen);
                // Each notification from the server is listed under its field's name.
                Assert.Contains("Hill: ", screen);
                // Key 2.1.1 opens the notification's link, which points at the local server and
                // carries the field id.
                Assert.Contains("opened: http://127.0.0.1:", device.Do("tap 2.1.1"));
                Assert.Contains("fieldId=", device.Screen);
                // Two taps on 2.1 select and then unselect the field's notifications, so delete
                // (key 1) only shows a message. A single tap then selects them, and delete asks
                // for confirmation.
                device.Do("tap 2.1");
                device.Do("tap 2.1");
                Assert.Contains("No notifications in notification center", device.Do("tap 1"));
                device.Do("answer a");
                device.Do("tap 2.1");
                Assert.Contains("This operation will delete all notifications related to this field.", device.Do("tap 1"));
                Assert.DoesNotContain("Hill: ", device.Do("answer b"));
                device.Do("back");
                // Reopening the history shows that the deletion lasted beyond the page it was made
                // on.
                Assert.DoesNotContain("Hill: ", device.Do("tap " + DeviceSession.Key(device.Screen, "Notifications history")));
            }
        }

        [Fact]
        public void SettingsEntriesOpenTheirScreensAndBlockedNotificationsShowTheAppsMessage()
        {
            using (var device = DeviceSession.Started("--notifications", "off"))
            {
                // With notifications blocked, the settings entry reports them as disabled and
                // opens an info dialog instead of the push settings page.
                var screen = device.Menu("Settings");
                Assert.Contains("1.1. [ic_notifications] | Enable push notifications | Notifications are disabled.", screen);
                Assert.Contains("-- dialog --\nInfo\nNotifications are disabled.", device.Do("tap 1.1"));
                Assert.Contains("== Settings", device.Do("answer a"));
                // Entry 1.2 opens the logs page and entry 1.3 the tutorial.
                Assert.Contains("== Logs to support", device.Do("tap 1.2"));
                device.Do("back");
                Assert.Contains("== TutorialPage", device.Do("tap 1.3"));
            }
        }

        [Fact]
        public void NotificationSettingsAreSavedOnTheServerAndReadBack()
        {
            using (var device = DeviceSession.Started())
            {
                Assert.Contains("Notifications are enabled.", device.Menu("Settings"));
                var screen = device.Do("tap 1.1");
                Assert.Contains("== Push notifications", screen);
                // A new user starts with switch 2 off and the change filter set to all changes.
                Assert.Contains("2. [switch off]", screen);
                Assert.Contains("[picker] All changes", screen);
                device.Do("toggle 2");
                device.Do("toggle 5");
                device.Do("toggle 8");
                device.Do("pick 11 Bad changes");
                // Key 12 saves. The settings line then reports a 30-day suspension, and reopening
                // shows the three toggled switches and the picked filter as stored.
                screen = device.Do("tap 12");
                Assert.Contains("toast: Notifications setting was updated.", screen);
                Assert.Contains("Notifications are suspended for 30 days.", screen);
                screen = device.Do("tap 1.1");
                Assert.Contains("2. [switch on]", screen);
                Assert.Contains("5. [switch off]", screen);
                Assert.Contains("8. [switch off]", screen);
                Assert.Contains("[picker] Bad changes", screen);
            }
        }

        [Fact]
        public void APremiumCodeDoesNotMakeTheUserPro()
        {
            using (var device = DeviceSession.Started())
            {
                device.Menu("More fields!");
                device.Do("type 9 FIELDS10");
                // The code is accepted with a thank-you toast, yet the user stays free: settings
                // show no subscription entry, and the menu still offers more fields.
                Assert.Contains("toast: Thanks! We have activate pro version for you.", device.Do("tap 10"));
                var screen = device.Menu("Settings");
                Assert.Contains("Enable push notifications", screen);
                Assert.DoesNotContain("Subscription", screen);
                Assert.Contains("More fields!", device.Do("menu"));
            }
        }

        [Fact]
        public void MoreFieldsOpensTheStoreContactsSalesAndRedeemsAPremiumCode()
        {
            using (var device = DeviceSession.Started("--location", "52.1,21.0"))
            {
                device.Menu("Fields' list");
                device.AddField("52.1 21.0", "Upper");
                device.Do("back");
                // The free version allows one field, so adding a second opens the limit dialog.
                // Its second choice leads to the more-fields page.
                Assert.Contains("In free version you can manage notifications about one field.", device.AddField("52.2 21.1", "Lower"));
                Assert.Contains("== More fields!", device.Do("answer b"));
                // Keys 1, 6 and 7 open the store page, a phone call and a mail to sales.
                Assert.Contains("opened: market://details?id=", device.Do("tap 1"));
                Assert.Contains("opened: tel:+", device.Do("tap 6"));
                Assert.Contains("[e-mail] to: sales@", device.Do("tap 7"));
                // An empty code is answered with a toast and an unknown code with a dialog.
                Assert.Contains("toast: PRO code is empty.", device.Do("tap 10"));
                device.Do("type 9 NOPE");
                Assert.Contains("Input code is incorrect", device.Do("tap 10"));
                device.Do("answer a");
                device.Do("type 9 FIELDS5");
                Assert.Contains("toast: Thanks! We have activate pro version for you.", device.Do("tap 10"));
                // A second redeem is refused because the user already has more fields.
                Assert.Contains("You have already more fields", device.Do("tap 10"));
                device.Do("answer a");
                device.Do("back");
                // After going back, key 10 shows the pin for the second field, and going back
                // again lists both fields.
                Assert.Contains("pin Lower (52.2, 21.1)", device.Do("tap 10"));
                var screen = device.Do("back");
                Assert.Contains("Upper |", screen);
                Assert.Contains("Lower |", screen);
            }
        }

        [Fact]
        public void PartnersShowTheServersBannersAndOpenTheirLinks()
        {
            using (var device = DeviceSession.Started())
            {
                var screen = device.Menu("Partners");
                // Partner banners link to static pages on the local server.
                Assert.Contains("1.3. [http://127.0.0.1:", screen);
                Assert.Contains("/static/partners/sprayers.html", device.Do("tap 1.2"));
            }
        }

        [Fact]
        public void TheMenuOpensTheFacebookFanPage()
        {
            using (var device = DeviceSession.Started())
            {
                device.Do("menu");
                // The fan page entry is found by its label, and tapping it opens the page outside
                // the app.
                Assert.Contains("opened: https://www.facebook.com/", device.Do("tap " + DeviceSession.Key(device.Screen, "[tap] Facebook fanpage")));
            }
        }

        [Fact]
        public void LogsAreWrittenEncryptedOnlyWhileOnAndMailedWhenThereIsAFile()
        {
            using (var device = DeviceSession.Started())
            {
                device.Menu("Settings");
                var screen = device.Do("tap 1.2");
                Assert.Contains("\"MidaDex version ", screen);
                // Before logging is turned on, the send action (key 3) writes no mail and no log
                // file exists.
                Assert.DoesNotContain("[e-mail]", device.Do("tap 3"));
                var log = Path.Combine(device.DataDirectory, "cache", "AppLogs.log");
                Assert.False(File.Exists(log));

                // Toggle 2 turns logging on. Leaving and reopening the page writes entries.
                device.Do("toggle 2");
                device.Do("back");
                device.Do("tap 1.2");
                int lines = Lines(log).Length;
                Assert.True(lines > 1);
                // No line contains a space, though plain entries would, so what is stored is
                // encrypted text.
                Assert.DoesNotContain(Lines(log), l => l.Contains(" "));
                // With logging off, the same navigation must leave the entry count unchanged.
                device.Do("toggle 2");
                lines = Lines(log).Length;
                device.Do("back");
                device.Do("tap 1.2");
                Assert.Equal(lines, Lines(log).Length);
                // Once a file exists, the send action mails it as an attachment.
                Assert.Contains("[e-mail] to: logs@example.com; subject: MidaDex Mobile logs; attachment: " + log, device.Do("tap 3"));
            }
        }

        [Fact]
        public void PagesShowTheServersBannerOrTheirAdMobUnit()
        {
            using (var device = DeviceSession.Started())
            {
                var screen = device.Menu("Fields' list");
                // The fields list shows a server banner whose page opens on tap. The notifications
                // history shows an ad unit instead.
                Assert.Contains("/static/ads/calculator.html", device.Do("tap " + DeviceSession.Key(screen, "/static/ads/calculator-")));
                Assert.Contains("[ad banner] ca-app-pub-", device.Do("tap " + DeviceSession.Key(device.Screen, "Notifications history")));
            }
        }

        [Fact]
        public void ThePushTokenIsRegisteredWithTheLanguageAndAnOpenedPushIsLogged()
        {
            using (var device = DeviceSession.Started("--lang", "pl"))
            {
                device.Menu("Fields' list");
                // Opening the fields list is enough for the push token to be registered. The
                // registration carries the platform and a locale built from the language option.
                Assert.Contains("(Android, pl-PL)", DeviceSession.ServerLog);
                device.Menu("Settings");
                device.Do("tap 1.2");
                // Logging is turned on so that the opened push can be counted in the log file.
                device.Do("toggle 2");
                var log = Path.Combine(device.DataDirectory, "cache", "AppLogs.log");
                int lines = Lines(log).Length;
                device.Do("push kind=weather field=north");
                // Opening the push adds exactly three non-empty lines.
                Assert.Equal(lines + 3, Lines(log).Length);
            }
        }

        /// <summary>
        /// Blank lines are dropped so that a trailing newline does not count as an entry.
        /// </summary>
        static string[] Lines(string path) => File.ReadAllLines(path).Where(l => l.Length > 0).ToArray();
    }
}
