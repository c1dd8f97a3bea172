/*
 * Contract for database rows that expose a settable integer Id.
 */
namespace MidaDex.Mobile.Core.DatabaseModel
{
	public interface IDatabaseModel
	{
		int Id { get; set; }
	}
}
