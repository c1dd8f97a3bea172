/*
 * Requests an export to an email address in the chosen ExportFileType and reports success as a
 * bool.
 */
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Model.Enums;

namespace MidaDex.Mobile.Core.Services.FieldRecords.Abstractions
{
	public interface IFieldsRecordsExportProvider
	{
	    Task<bool> RequestExport(string emailAddress, ExportFileType exportFileType);
    }
}
