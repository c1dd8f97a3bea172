using System;

namespace MidaDex.Mobile.Core.Model.Notes
{
    /// <summary>
    /// A text note of a field, sent to and read from the server as it is.
    /// </summary>
    public class Note : IEntity
    {
        public Guid? Id { get; set; }

        public string Title { get; set; }

        public string Content { get; set; }

        public DateTime? EditDate { get; set; }
    }
}
