using System;

namespace MidaDex.Mobile.Core.Model.Notes
{
    /// <summary>
    /// A cost spent on a field: amount in a currency on a date.
    /// </summary>
    public class CostNote : IEntity
    {
        public Guid? Id { get; set; }

        public string Title { get; set; }

        public decimal Amount { get; set; }

        public string Currency { get; set; }

        public DateTime Date { get; set; }

        public string Details { get; set; }
    }
}
