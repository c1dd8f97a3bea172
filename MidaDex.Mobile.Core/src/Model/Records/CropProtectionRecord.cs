/*
 * Holds one crop protection treatment as a bindable model for the forms. Every settable property
 * routes through Set, which raises PropertyChanged with the caller's property name only when the
 * stored value actually differs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using MidaDex.Mobile.Core.Model.Enums;

namespace MidaDex.Mobile.Core.Model.Records
{
    /// <summary>
    /// A crop protection treatment of a field, with its date and time kept apart for the forms.
    /// Setters notify only on a real change.
    /// </summary>
    public class CropProtectionRecord : IFieldRecord, INotifyPropertyChanged
    {
        private Guid? _Id;
        private DateTime _ProtectionDate;
        private TimeSpan _ProtectionTime;
        private string _PlantName;
        private string _ProtectionProductName;
        private decimal _Area;
        private decimal? _ProtectionConcentration;
        private decimal _Dose;
        private DosageMeasureUnit _DosageMeasureUnit;
        private string _ProtectionReason;

        /// <summary>
        /// Computed on each read and never stored, so it has no backing field and raises no
        /// notification.
        /// </summary>
        public FieldRecordType Type => FieldRecordType.CropProtection;

        public Guid? Id { get => _Id; set => Set(ref _Id, value); }

        /// <summary>
        /// Only the date part is meant here; the time of day sits in ProtectionTime, while
        /// CropProtectionRecordDto carries both in ProtectionDateTime.
        /// </summary>
        public DateTime ProtectionDate { get => _ProtectionDate; set => Set(ref _ProtectionDate, value); }

        public TimeSpan ProtectionTime { get => _ProtectionTime; set => Set(ref _ProtectionTime, value); }

        public string PlantName { get => _PlantName; set => Set(ref _PlantName, value); }

        public string ProtectionProductName { get => _ProtectionProductName; set => Set(ref _ProtectionProductName, value); }

        public decimal Area { get => _Area; set => Set(ref _Area, value); }

        public decimal? ProtectionConcentration { get => _ProtectionConcentration; set => Set(ref _ProtectionConcentration, value); }

        public decimal Dose { get => _Dose; set => Set(ref _Dose, value); }

        public DosageMeasureUnit DosageMeasureUnit { get => _DosageMeasureUnit; set => Set(ref _DosageMeasureUnit, value); }

        public string ProtectionReason { get => _ProtectionReason; set => Set(ref _ProtectionReason, value); }

        public event PropertyChangedEventHandler PropertyChanged;

        private void Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // Compares with the type's default equality: for decimal, 1.0m equals 1.00m, so
            // changing Dose from 1.0 to 1.00 raises nothing; strings compare by content.
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return;
            }

            field = value;
            // The name comes from CallerMemberName, so a call from the Dose setter raises "Dose"
            // without passing it.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
