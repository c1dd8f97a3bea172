/*
 * Drives the app's start through DeviceSession: terms, GDPR consent, tutorial, launch ad, side
 * menu, back key and request language. A DeviceSession built on an existing data directory starts
 * the app again with what the earlier session stored, which is how the tests check what a second
 * start skips. Consent accepts both documents in order and opens most tests. Counts in the server
 * log are compared before and after an action, because the log also holds entries from other
 * sessions.
 */
using System;
using System.Threading;
using Xunit;

namespace MidaDex.Mobile.Tests.Jobs
{
    /// <summary>Start, consent, tutorial, launch ad, side menu, back key and language, on the device against the server.</summary>
    public class StartJobsTests
    {
        /// <summary>
        /// Title of the fields list: the screen the launch ad closes to and the one menu entry 2.1
        /// opens.
        /// </summary>
        const string FieldsTitle = "== Weather forecast and field status";

        /// <summary>Accepts the terms and the GDPR consent; returns the screen after it (the tutorial).</summary>
        static string Consent(DeviceSession device)
        {
            // Key 2 is the accept button on both the terms and the GDPR page, so two taps accept
            // both.
            device.Do("tap 2");
            return device.Do("tap 2");
        }

        [Fact]
        public void FreshDeviceStartsOnTermsAndASecondStartSkipsWhatWasAccepted()
        {
            string data;
            using (var device = new DeviceSession())
            {
                // The data directory is kept so that the later sessions restart with the same
                // stored state.
                data = device.DataDirectory;
                Assert.Contains("TermsAndConditionsPage", device.Screen);
                // Before consent the menu already lists partners. The second "menu" closes it
                // again before the terms are accepted.
                Assert.Contains("2.1. [ic_menu_partners] | Partners", device.Do("menu"));
                device.Do("menu");
                Assert.Contains("GDPRPage", device.Do("tap 2"));
            }
            using (var device = new DeviceSession(data))
            {
                // The terms accepted in the first session are not shown again, so the second start
                // opens on the GDPR page.
                Assert.Contains("GDPRPage", device.Screen);
                device.Do("tap 2");
            }
            using (var device = new DeviceSession(data))
                Assert.Contains("== LaunchAdPage", device.Screen);
        }

        [Fact]
        public void TermsShowTheirDocumentAndAcceptLeadsToGdprWithTheMenuStillBasic()
        {
            using (var device = new DeviceSession())
            {
                Assert.Contains("agro_terms_and_conditions.pdf", device.Screen);
                Assert.Contains("[button] Accept", device.Screen);
                var screen = device.Do("tap 2");
                Assert.Contains("== GDPRPage", screen);
                Assert.Contains("agro_gdpr_consent.pdf", screen);
                screen = device.Do("menu");
                Assert.Contains("Partners", screen);
                // Accepting the terms alone does not put the fields list into the menu.
                Assert.DoesNotContain("Fields' list", screen);
            }
        }

        [Fact]
        public void GdprAcceptRegistersTheUserAndOpensTheTutorial()
        {
            using (var device = new DeviceSession())
            {
                device.Do("tap 2");
                // The count is taken just before GDPR is accepted, because the log is shared.
                // Exactly one new registration must follow.
                var registered = Count(DeviceSession.ServerLog, "POST /api/users/register -> 200");
                Assert.Contains("== TutorialPage [modal]", device.Do("tap 2"));
                Assert.Equal(registered + 1, Count(DeviceSession.ServerLog, "POST /api/users/register -> 200"));
            }
        }

        [Fact]
        public void TutorialShowsEveryItemAndClosesToTheLaunchAdOnFirstRunAndToSettingsLater()
        {
            using (var device = new DeviceSession())
            {
                var screen = Consent(device);
                // The carousel has five items, and "pick 1 N" moves to item N.
                Assert.Contains("[carousel] position 1 of 5", screen);
                Assert.Contains("Click 'Add field' to open form and confirm field position on map.", screen);
                Assert.Contains("Colors on map views will show you current state of your fields.", device.Do("pick 1 2"));
                Assert.Contains("Test your own weather conditions to see if you can spray.", device.Do("pick 1 3"));
                device.Do("pick 1 4");
                screen = device.Do("pick 1 5");
                Assert.Contains("[carousel] position 5 of 5", screen);
                Assert.Contains("Application calculate status of field by weather forecast in the epicenter of field.", screen);
                // On the first run the close button (key 4) leads to the launch ad.
                Assert.Contains("== LaunchAdPage", device.Do("tap 4"));

                device.Do("menu");
                // Menu 2.4 opens settings. The label is accepted from either the tap's screen or a
                // following "show".
                Assert.Contains("Show tutorial again", device.Do("tap 2.4") + device.Do("show"));
                Assert.Contains("== TutorialPage [modal]", device.Do("tap 1.3"));
                // When opened from settings, the same close button returns to settings.
                Assert.Contains("== Settings", device.Do("tap 4"));
            }
        }

        [Fact]
        public void LaunchAdKeepsCloseInactiveUntilTheThresholdThenClosesToTheFieldsList()
        {
            using (var device = new DeviceSession())
            {
                Consent(device);
                var screen = device.Do("tap 4");
                Assert.Contains("== LaunchAdPage", screen);
                Assert.Contains("static/ads/", screen);
                Assert.Contains("(disabled)", screen);
                Assert.Contains("That is disabled.", device.Do("tap 3"));
                // Polls every half second for at most 30 rounds, about 15 seconds, until the close
                // button loses its disabled mark. Tapping it earlier only shows a message.
                for (int i = 0; i < 30 && screen.Contains("(disabled)"); i++)
                {
                    Thread.Sleep(500);
                    screen = device.Do("show");
                }
                Assert.DoesNotContain("(disabled)", screen);
                Assert.Contains(FieldsTitle, device.Do("tap 3"));
            }
        }

        [Fact]
        public void SideMenuOffersPartnersBeforeConsentAndEveryEntryAfterIt()
        {
            using (var device = new DeviceSession("--account", "menu@b.c"))
            {
                device.Do("menu");
                // Before consent, menu entry 2.1 is partners; after consent it is the fields list.
                Assert.Contains("== Partners", device.Do("tap 2.1"));
                device.Do("back");
                Consent(device);
                device.Do("tap 4");
                var menu = device.Do("menu");
                Assert.Contains("2.6. [ic_menu_google] | Log in with Google", menu);
                // Each entry pairs a menu key with the title it must open. The menu must be gone
                // on the new screen and is reopened for the next entry.
                foreach (var entry in new[] { "2.1|" + FieldsTitle, "2.2|== Field records", "2.3|== Partners", "2.4|== Settings", "2.5|== More fields!" })
                {
                    var parts = entry.Split('|');
                    var screen = device.Do("tap " + parts[0]);
                    Assert.Contains(parts[1], screen);
                    Assert.DoesNotContain("-- menu --", screen);
                    device.Do("menu");
                }
                // The Google login entry ends with a verification code being sent.
                Assert.Contains("Verification code has been sent.", device.Do("tap 2.6"));
            }
        }

        [Fact]
        public void BackKeyOnTheMainScreenAsksBeforeClosingTheApp()
        {
            using (var device = new DeviceSession())
            {
                // The back key on the first screen asks before closing. Answer a keeps the terms
                // page, and answer b closes the app.
                Assert.Contains("Close application?", device.Do("back"));
                var screen = device.Do("answer a");
                Assert.DoesNotContain("Close application?", screen);
                Assert.Contains("TermsAndConditionsPage", screen);
                device.Do("back");
                Assert.Contains("The app closed.", device.Do("answer b"));
            }
        }

        [Fact]
        public void RequestsCarryTheDeviceLanguageAndAnUnknownLocaleFallsBackToEnglish()
        {
            // Each pair gives the device language and the language the server must see. "sw"
            // counts as unknown and falls back to "en".
            foreach (var language in new[] { "pl|pl", "sw|en" })
            {
                var parts = language.Split('|');
                // A unique address per run makes the server log line match this session only.
                var email = $"{parts[0]}-{Guid.NewGuid():N}@b.c";
                using (var device = new DeviceSession("--lang", parts[0], "--account", email))
                {
                    Assert.Contains("[button] Accept", device.Screen);
                    Consent(device);
                    device.Do("tap 4");
                    device.Do("menu");
                    device.Do("tap 2.6");
                }
                // The mail triggered by Google login (menu 2.6) is looked for after the session
                // ends.
                Assert.Contains($"[mail] To: {email} (lang {parts[1]})", DeviceSession.ServerLog);
            }
        }

        static int Count(string text, string part)
        {
            int count = 0;
            // Each search restarts one character after the last match, so overlapping matches
            // count: "aa" occurs twice in "aaa".
            for (int i = text.IndexOf(part, StringComparison.Ordinal); i >= 0; i = text.IndexOf(part, i + 1, StringComparison.Ordinal))
                count++;
            return count;
        }
    }
}
