/*
 * Applies a premium code asynchronously; callers get no result value back.
 */
using System.Threading.Tasks;

namespace MidaDex.Mobile.Core.Services.Abstractions
{
	public interface IPremiumCodeService
	{
        Task UsePremiumCode(string code);
    }
}
