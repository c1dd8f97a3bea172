/*
 * Gateway request to export records, carrying a UserInfoDto; the settable ExportToExcel flag
 * chooses Excel when true.
 */
using MidaDex.Mobile.Core.Model.Dto;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.FieldsRecords
{
	public interface IFieldsRecordsExportRequest : IRequest
    {
	    void SetUserInfo(UserInfoDto payload);

	    bool ExportToExcel { get; set; }
	}
}
