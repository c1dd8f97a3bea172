/*
 * One configuration row keyed by Key, storing a Value and a Default as strings.
 */
using SQLite;

namespace MidaDex.Mobile.Core.DatabaseModel
{
    public class ConfigurationItemModel
    {
        [PrimaryKey]
        public string Key { get; set; }

        public string Value { get; set; }

        public string Default { get; set; }
    }
}
