/*
 * Contract for a helper holding one shared executing flag; SetExecuting returns a bool and
 * SetNotExecuting returns nothing.
 */
namespace MidaDex.Mobile.Core.Command
{
	public interface IEdgeCommandHelper
	{
		bool AreAllEdgeCommandsNotExecuting { get; set; }

		bool SetExecuting();
		void SetNotExecuting();
	}
}
