using System;

namespace MidaDex.Mobile.Core.Model.Notes
{
    /// <summary>
    /// What was grown on a field in a year and when its vegetation started.
    /// </summary>
    public class CropRotationNote : IEntity
    {
        public Guid? Id { get; set; }

        public int Year { get; set; }

        public string Cultivation { get; set; }

        public DateTime StartVegetation { get; set; }

        public DateTime? CreatedDate { get; set; }
    }
}
