/*
 * Asks the server to export field records to an email address and reports only whether the request
 * succeeded.
 */
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Model.Dto;
using MidaDex.Mobile.Core.Model.Enums;
using MidaDex.Mobile.Core.Network.Requests.FieldsRecords;
using MidaDex.Mobile.Core.Services.Device;
using MidaDex.Mobile.Core.Services.FieldRecords.Abstractions;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Services.FieldRecords
{
    public class FieldsRecordsExportProvider : IFieldsRecordsExportProvider
    {
        private readonly IGateway _gateway;
        private readonly IDeviceInfoService _deviceInfoService;
        
        public FieldsRecordsExportProvider(IGateway gateway, IDeviceInfoService deviceInfoService)
        {
            _gateway = gateway;
            _deviceInfoService = deviceInfoService;
        }
        
        public async Task<bool> RequestExport(string emailAddress, ExportFileType exportFileType)
        {
            // The user is identified by this device's installation id together with the given
            // email address.
            IFieldsRecordsExportRequest request = _gateway.Builder.Create<IFieldsRecordsExportRequest>()
                .With(x => x.SetUserInfo(new UserInfoDto(_deviceInfoService.GetInstallationId(), emailAddress)))
                .And(x => x.ExportToExcel = exportFileType == ExportFileType.Excel)
                .Build();

            IRawResponse response = await _gateway.MakeRequestAsync<IRawResponse>(request);

            // Unlike the other providers, this does not notify the user on failure, so the caller
            // must report a false result itself.
            return response.IsOk;
        }
    }
}
