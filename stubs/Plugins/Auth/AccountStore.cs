// Stand-in for the Xamarin.Auth package: accounts and the account store. The store keeps the
// accounts in a plain file (AccountStore.FilePath, by default under the app's personal folder).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Xamarin.Auth
{
    /// <summary>
    /// A user account with named string properties.
    /// </summary>
    public class Account
    {
        public string Username { get; set; }

        public Dictionary<string, string> Properties { get; } = new Dictionary<string, string>();
    }

    /// <summary>
    /// Keeps accounts per service id in one file, one account a line:
    /// service id, user name, then key=value pairs, each escaped and separated by tabs.
    /// </summary>
    public class AccountStore
    {
        private static readonly object _SyncRoot = new object();

        public static string FilePath { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ".accounts");

        public static AccountStore Create()
        {
            return new AccountStore();
        }

        public IEnumerable<Account> FindAccountsForService(string serviceId)
        {
            lock (_SyncRoot)
            {
                return ReadAll().Where(a => a.Item1 == serviceId).Select(a => a.Item2).ToList();
            }
        }

        public void Save(Account account, string serviceId)
        {
            lock (_SyncRoot)
            {
                var accounts = ReadAll().Where(a => !(a.Item1 == serviceId && a.Item2.Username == account.Username)).ToList();
                accounts.Add(Tuple.Create(serviceId, account));
                WriteAll(accounts);
            }
        }

        public void Delete(Account account, string serviceId)
        {
            lock (_SyncRoot)
            {
                WriteAll(ReadAll().Where(a => !(a.Item1 == serviceId && a.Item2.Username == account.Username)).ToList());
            }
        }

        private static List<Tuple<string, Account>> ReadAll()
        {
            var result = new List<Tuple<string, Account>>();
            if (!File.Exists(FilePath))
            {
                return result;
            }

            foreach (var line in File.ReadAllLines(FilePath).Where(l => l.Length > 0))
            {
                var parts = line.Split('\t').Select(Uri.UnescapeDataString).ToArray();
                var account = new Account { Username = parts[1] };
                foreach (var pair in parts.Skip(2))
                {
                    var index = pair.IndexOf('=');
                    account.Properties[pair.Substring(0, index)] = pair.Substring(index + 1);
                }

                result.Add(Tuple.Create(parts[0], account));
            }

            return result;
        }

        private static void WriteAll(IEnumerable<Tuple<string, Account>> accounts)
        {
            var lines = accounts.Select(a => string.Join("\t",
                new[] { a.Item1, a.Item2.Username ?? string.Empty }
                    .Concat(a.Item2.Properties.Select(p => p.Key + "=" + p.Value))
                    .Select(Uri.EscapeDataString)));
            File.WriteAllLines(FilePath, lines);
        }
    }
}
