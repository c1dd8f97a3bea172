/*
 * Holds the editable state of a cost note form and converts between that state and a CostNote.
 * ShowNote copies a note into the bound properties, and Validate checks them in a fixed order and
 * reports the first problem through the notification service. ApplyTo writes the values back into
 * a note. The amount stays as text while it is edited and becomes a decimal only through
 * TryParseAmount. Validate and ApplyTo both use that method, so they agree on what the text means.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using MidaDex.Mobile.Core.Model.Notes;
using MidaDex.Mobile.Core.Services.FieldNotes.Abstractions;
using MidaDex.Mobile.Core.Services.Notifications;

namespace MidaDex.Mobile.Core.ViewModels.FieldNotes
{
    /// <summary>
    /// Form of a cost note: title, date, amount (typed as text), currency and details. Title,
    /// a positive amount and the currency are required.
    /// </summary>
    public abstract class FieldCostNoteViewModelBase : FieldNoteFormViewModelBase<CostNote>
    {
        private readonly IFieldCostNoteNotificationService _NotificationService;
        private string _Title;
        /// <summary>
        /// A new note starts dated today, and ShowNote replaces this date for an existing note.
        /// </summary>
        private DateTime _Date = DateTime.Today;
        private string _Amount;
        private string _SelectedCurrency;
        private string _Details;

        /// <summary>
        /// ISO codes offered by the currency picker.
        /// </summary>
        public IList<string> Currencies { get; } = new List<string> { "PLN", "EUR", "USD", "GBP", "CZK", "UAH" };

        public string Title
        {
            get => _Title;
            set
            {
                // With an ordinal comparison, only a change in the exact characters raises
                // PropertyChanged, so setting the same text again does not notify bindings.
                if (string.Equals(_Title, value, StringComparison.Ordinal))
                {
                    return;
                }

                _Title = value;
                RaisePropertyChanged(() => Title);
            }
        }

        public DateTime Date
        {
            get => _Date;
            set
            {
                if (_Date == value)
                {
                    return;
                }

                _Date = value;
                RaisePropertyChanged(() => Date);
            }
        }

        public string Amount
        {
            get => _Amount;
            set
            {
                if (string.Equals(_Amount, value, StringComparison.Ordinal))
                {
                    return;
                }

                _Amount = value;
                RaisePropertyChanged(() => Amount);
            }
        }

        public string SelectedCurrency
        {
            get => _SelectedCurrency;
            set
            {
                if (string.Equals(_SelectedCurrency, value, StringComparison.Ordinal))
                {
                    return;
                }

                _SelectedCurrency = value;
                RaisePropertyChanged(() => SelectedCurrency);
            }
        }

        public string Details
        {
            get => _Details;
            set
            {
                if (string.Equals(_Details, value, StringComparison.Ordinal))
                {
                    return;
                }

                _Details = value;
                RaisePropertyChanged(() => Details);
            }
        }

        protected FieldCostNoteViewModelBase(IFieldAttachmentsManager<CostNote> fieldAttachmentsManager,
            IFieldCostNoteNotificationService notificationService)
            : base(fieldAttachmentsManager)
        {
            _NotificationService = notificationService;
        }

        /// <summary>
        /// Checks stop at the first failure, so the user sees one message at a time. With an empty
        /// title and an empty amount, only the title message is shown. An amount of "abc" passes
        /// the empty check but fails the next one as incorrect.
        /// </summary>
        public override bool Validate()
        {
            if (string.IsNullOrWhiteSpace(Title))
            {
                _NotificationService.NotifyUserThatTitleCannotBeEmpty();
                return false;
            }

            if (string.IsNullOrWhiteSpace(Amount))
            {
                _NotificationService.NotifyUserThatAmountCannotBeEmpty();
                return false;
            }

            // TryParseAmount allows no sign, so "-5" fails to parse. The <= 0 test therefore only
            // catches zero values such as "0" or "0,00".
            if (!TryParseAmount(out var amount) || amount <= 0)
            {
                _NotificationService.NotifyUserThatAmountIsIncorrect();
                return false;
            }

            if (string.IsNullOrWhiteSpace(SelectedCurrency))
            {
                _NotificationService.NotifyUserThatCurrencyCannotBeEmpty();
                return false;
            }

            return true;
        }

        protected override void ShowNote(CostNote note)
        {
            Title = note.Title;
            Date = note.Date;
            // decimal.ToString writes no group separators, so 1234.5 becomes "1234,5" or "1234.5"
            // depending on the culture, and both forms read back through TryParseAmount.
            Amount = note.Amount.ToString(CultureInfo.CurrentCulture);
            // A currency outside the offered list is added so the picker can show it.
            if (!string.IsNullOrEmpty(note.Currency) && !Currencies.Contains(note.Currency))
            {
                Currencies.Add(note.Currency);
            }
            // The selection is set after the list has been extended, so it matches an entry. A
            // null or empty currency is kept as it is, and Validate will report it as missing.
            SelectedCurrency = note.Currency;
            Details = note.Details;
        }

        protected override void ApplyTo(CostNote note)
        {
            // The parse result is not checked here: text that cannot be read leaves amount at 0,
            // so the form is expected to have passed Validate first.
            TryParseAmount(out var amount);
            note.Title = Title;
            note.Date = Date;
            note.Amount = amount;
            note.Currency = SelectedCurrency;
            note.Details = Details;
        }

        /// <summary>
        /// Reads the amount with a comma or a dot as the decimal separator, whatever the device's
        /// number format; group separators are not accepted.
        /// </summary>
        private bool TryParseAmount(out decimal amount)
        {
            // Commas become dots first, so "12,50" and "12.50" both give 12.50, and " 7 " gives 7
            // because of the white-space flags. "1.234,5" turns into "1.234.5" and fails. A null
            // Amount gives a null string, which TryParse rejects.
            return decimal.TryParse(Amount?.Replace(',', '.'),
                NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite,
                CultureInfo.InvariantCulture, out amount);
        }
    }
}
