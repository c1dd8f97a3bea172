/*
 * Read-only translated strings for positions, spray filters and export labels; Spray, CanSpray,
 * DoNotSpray and All match the FieldStateFilter member names.
 */
namespace MidaDex.Mobile.Core.Services.Abstractions
{
	public interface ITranslationHelperService
	{
		string MyPositionTranslation { get; }
		string MyFieldTranslation { get; }
		string SprayTranslation { get; }
		string CanSprayTranslation { get; }
		string DoNotSprayTranslation { get; }
		string AllTranslation { get; }
		string SalesMaxFieldsEmailSubject { get; }
	    string ExportToExcelTranslation { get; }
	    string ExportToPdfTranslation { get; }
	}
}
