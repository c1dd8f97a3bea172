/*
 * Covers login and logout across two device processes that share one generated email. The shared
 * server writes mailed PINs and account events to DeviceSession.ServerLog, and the helpers read
 * that log back to type the mailed PIN and to confirm the push token was removed. FieldsJobsTests
 * also uses LogIn, LogInToTheAccountsData and AddField to set up accounts.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace MidaDex.Mobile.Tests.Jobs
{
    public class LoginJobsTests
    {
        [Fact]
        public void LoginAsksForThePinRetriesAWrongOneAndASecondDeviceSwitchesToTheAccountsFields()
        {
            var email = NewEmail();
            using (var first = DeviceSession.Started("--account", email))
            {
                // A field added before logging in becomes the account's data; the second device
                // later sees it.
                AddField(first, "Orchard of the account");
                // "000000" is a wrong PIN; the error is on Screen after LogIn's last step.
                LogIn(first, email, "000000");
                Assert.Contains("Verification code is incorrect.", first.Screen);
                // The first "answer a" returns to PIN entry, and the second gives up, leaving the
                // device logged out.
                Assert.Contains("Please input verification code", first.Do("answer a"));
                first.Do("answer a");
                Assert.Contains("Log in with Google", first.Do("menu"));
                // Closes the menu again before logging in for real.
                first.Do("menu");

                LogIn(first, email);
                Assert.Contains("Logout (" + email + ")", first.Do("menu"));
            }
            using (var second = DeviceSession.Started("--account", email))
            {
                AddField(second, "Meadow of the device");
                // The second device has its own field, so login asks which data to keep; two
                // "answer b" replies take the account's fields in place of the device's.
                LogIn(second, email);
                Assert.Contains("logging in with GmailAddress account", second.Screen);
                Assert.Contains("Log in with other gmail account", second.Do("answer b"));
                second.Do("answer b");
                Assert.Contains("Orchard of the account", second.Screen);
                Assert.DoesNotContain("Meadow of the device", second.Screen);
                Assert.Contains("Logout (" + email + ")", second.Do("menu"));
            }
        }

        [Fact]
        public void LogoutAsksFirstThenUnregistersThePushTokenAndReturnsToTheDevicesOwnFields()
        {
            var email = NewEmail();
            using (var first = DeviceSession.Started("--account", email))
            {
                LogIn(first, email);
            }
            var account = Regex.Match(DeviceSession.ServerLog, Regex.Escape(email) + @" verified from \S+: account (\S+)").Groups[1].Value;
            using (var second = DeviceSession.Started("--account", email))
            {
                AddField(second, "Meadow of the device");
                LogInToTheAccountsData(second, email);
                Assert.DoesNotContain("Meadow of the device", second.Screen);

                second.Do("menu");
                Assert.Contains("Do you really want to logout?", second.Do("tap " + DeviceSession.Key(second.Screen, "Logout")));
                // "answer a" cancels the logout, so the menu still shows the account.
                second.Do("answer a");
                Assert.Contains("Logout (" + email + ")", second.Do("menu"));

                second.Do("tap " + DeviceSession.Key(second.Screen, "Logout"));
                // Marks the log's length so that only entries written after this point are
                // searched.
                var logged = DeviceSession.ServerLog.Length;
                Assert.Contains("Meadow of the device", second.Do("answer b"));
                Assert.Contains("[push] token removed for " + account, DeviceSession.ServerLog.Substring(logged));
                Assert.Contains("Log in with Google", second.Do("menu"));
            }
        }

        /// <summary>
        /// Eight hex characters of a GUID make each address unique within the run.
        /// </summary>
        internal static string NewEmail() => "grower-" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@example.com";

        /// <summary>Side menu, log in with Google, the "code sent" note, then the PIN (by default the mailed one) typed and confirmed.</summary>
        internal static void LogIn(DeviceSession device, string email, string pin = null)
        {
            // The code-sent note is dismissed, the PIN is typed, and "answer b" confirms it.
            Assert.Contains("Verification code has been sent.", device.Menu("Log in with Google"));
            device.Do("answer a");
            device.Do("text " + (pin ?? Pin(email)));
            device.Do("answer b");
        }

        /// <summary>Logs in to an account another device already holds and takes its data: yes to both questions.</summary>
        internal static void LogInToTheAccountsData(DeviceSession device, string email)
        {
            LogIn(device, email);
            // Answers yes to both questions about taking the account's data.
            device.Do("answer b");
            device.Do("answer b");
        }

        /// <summary>From anywhere to the fields list, through the map's add form: a field of the given name.</summary>
        internal static void AddField(DeviceSession device, string name)
        {
            device.Menu("Fields' list");
            device.AddField("52.1 21.0", name);
            // Reopening the list confirms the new name is shown there.
            Assert.Contains(name, device.Menu("Fields' list"));
        }

        /// <summary>The last PIN the server "mailed" to the address.</summary>
        static string Pin(string email) =>
            Regex.Matches(DeviceSession.ServerLog, "To: " + Regex.Escape(email) + @" .*login PIN: (\d+)").Cast<Match>().Last().Groups[1].Value;
    }
}
