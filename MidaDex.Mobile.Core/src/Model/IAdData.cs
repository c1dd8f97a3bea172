/*
 * Contract for ad data, which exposes only a read-only AdType.
 */
using MidaDex.Mobile.Core.Model.Enums;

namespace MidaDex.Mobile.Core.Model
{
	public interface IAdData
	{
		AdType AdType { get; }
	}
}
