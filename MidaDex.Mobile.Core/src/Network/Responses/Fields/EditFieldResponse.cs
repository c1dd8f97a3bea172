/*
 * Gateway response for IEditFieldResponse carrying one Field result.
 */
using MidaDex.Mobile.Core.Model.Dto;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Responses.Fields
{
    public class EditFieldResponse : BaseHttpResponse<Field>, IEditFieldResponse
    {
    }
}
