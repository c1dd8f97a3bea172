/*
 * Gateway response for IAddFieldResponse carrying one Field result.
 */
using MidaDex.Mobile.Core.Model.Dto;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Responses.Fields
{
    public class AddFieldHttpResponse : BaseHttpResponse<Field>, IAddFieldResponse
    {
    }
}
