/*
 * Holds the editable state of a crop rotation note form. The year choices and the lowest accepted
 * year are read from configuration once, in the constructor. ShowNote copies a note into the bound
 * properties, and Validate checks them in order and reports the first problem through the
 * notification service. ApplyTo writes the values back and relies on Validate having passed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MidaDex.Mobile.Core.Configuration;
using MidaDex.Mobile.Core.Model.Notes;
using MidaDex.Mobile.Core.Services.FieldNotes.Abstractions;
using MidaDex.Mobile.Core.Services.Notifications;
using MidaDex.Mobile.Core.Utils.ConfigurationService;

namespace MidaDex.Mobile.Core.ViewModels.FieldNotes
{
    /// <summary>
    /// Form of a crop-rotation note: year (from the configured picker range), cultivation and
    /// the start of vegetation. Cultivation and a supported year are required.
    /// </summary>
    public abstract class FieldCropRotationNoteViewModelBase : FieldNoteFormViewModelBase<CropRotationNote>
    {
        private readonly IFieldCropRotationNoteNotificationService _NotificationService;
        /// <summary>
        /// This is the lowest year Validate accepts. It comes from its own configuration key,
        /// separate from the picker range, and no upper limit is checked.
        /// </summary>
        private readonly int _MinSupportedYear;
        /// <summary>
        /// Nullable so the form can start with no year chosen, a case that Validate rejects.
        /// </summary>
        private int? _Year;
        private string _Cultivation;
        private DateTime _StartVegetation = DateTime.Today;

        public IList<int> Years { get; }

        public int? Year
        {
            get => _Year;
            set
            {
                if (_Year == value)
                {
                    return;
                }

                _Year = value;
                RaisePropertyChanged(() => Year);
            }
        }

        public string Cultivation
        {
            get => _Cultivation;
            set
            {
                if (string.Equals(_Cultivation, value, StringComparison.Ordinal))
                {
                    return;
                }

                _Cultivation = value;
                RaisePropertyChanged(() => Cultivation);
            }
        }

        public DateTime StartVegetation
        {
            get => _StartVegetation;
            set
            {
                if (_StartVegetation == value)
                {
                    return;
                }

                _StartVegetation = value;
                RaisePropertyChanged(() => StartVegetation);
            }
        }

        protected FieldCropRotationNoteViewModelBase(IFieldAttachmentsManager<CropRotationNote> fieldAttachmentsManager,
            IFieldCropRotationNoteNotificationService notificationService,
            IConfigService configService)
            : base(fieldAttachmentsManager)
        {
            _NotificationService = notificationService;
            _MinSupportedYear = configService.GetValue<int>(ConfigConsts.CropRotationMinSupportedYear);
            var minYear = configService.GetValue<int>(ConfigConsts.CropRotationMinPickerYear);
            var maxYear = configService.GetValue<int>(ConfigConsts.CropRotationMaxPickerYear);
            // The range is inclusive: with 2015 and 2025 configured, the count is 11, giving 2015
            // to 2025. If the maximum is below the minimum, Math.Max makes the count 0 and the
            // list empty, because Enumerable.Range throws on a negative count.
            Years = Enumerable.Range(minYear, Math.Max(0, maxYear - minYear + 1)).ToList();
        }

        public override bool Validate()
        {
            // An empty cultivation is reported through NotifyUserThatTitleCanNotBeEmpty. It is
            // checked before the year, so that message wins when both are missing.
            if (string.IsNullOrWhiteSpace(Cultivation))
            {
                _NotificationService.NotifyUserThatTitleCanNotBeEmpty();
                return false;
            }

            if (!Year.HasValue)
            {
                _NotificationService.NotifyUserThatYearCanNotBeEmpty();
                return false;
            }

            // With a minimum supported year of 2000, a year of 1999 is reported as incorrect while
            // 2000 passes.
            if (Year.Value < _MinSupportedYear)
            {
                _NotificationService.NotifyUserThatYearIsIncorrect();
                return false;
            }

            return true;
        }

        protected override void ShowNote(CropRotationNote note)
        {
            Year = note.Year;
            Cultivation = note.Cultivation;
            StartVegetation = note.StartVegetation;
        }

        protected override void ApplyTo(CropRotationNote note)
        {
            // Year.Value throws InvalidOperationException when no year is set, so this must only
            // run after Validate has returned true.
            note.Year = Year.Value;
            note.Cultivation = Cultivation;
            note.StartVegetation = StartVegetation;
        }
    }
}
