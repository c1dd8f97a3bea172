/*
 * Exposes localized strings from AppResources through the ITranslationHelperService interface,
 * with one getter-only property per text.
 */
using System;
using MidaDex.Mobile.Core.Services.Abstractions;

namespace MidaDex.Mobile.Localization.Services
{
    public class TranslationHelperService : ITranslationHelperService
    {
        /// <summary>
        /// Each initializer runs once when the service is constructed, so these values keep the
        /// resource culture of that moment and don't follow a later language change.
        /// </summary>
        public String MyPositionTranslation { get; } = AppResources.RES_MY_POSITION;
        public String MyFieldTranslation { get; } = AppResources.RES_MY_FIELD_LOCATION;
        public String SprayTranslation { get; } = AppResources.RES_SPRAY;
        public String CanSprayTranslation { get; } = AppResources.RES_CAN_SPRAY;
        public String DoNotSprayTranslation { get; } = AppResources.RES_DO_NOT_SPRAY;
        public String AllTranslation { get; } = AppResources.RES_ALL;
        public String SalesMaxFieldsEmailSubject { get; } = AppResources.RES_ADD_FIELD_TO_MANY_FIELDS_CONTACT_EMAIL_SUBJECT;
        public String ExportToExcelTranslation { get; } = AppResources.RES_EXPORT_EXPORT_EXCEL;
        public String ExportToPdfTranslation { get; } = AppResources.RES_EXPORT_EXPORT_TO_PDF;
    }
}
