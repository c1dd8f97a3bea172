/*
 * Checks that an EdgeAsyncCommand ignores a second ExecuteAsync while its first run is pending,
 * and that both the command and the shared EdgeCommandHelper report busy until that run completes.
 */
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Command;
using Xunit;

namespace MidaDex.Mobile.Tests.Core
{
    public class EdgeAsyncCommandTests
    {
        [Fact]
        public async Task ASecondRunWhileTheFirstIsGoingLeavesTheGateToTheFirst()
        {
            var running = new TaskCompletionSource<bool>();
            var runs = 0;
            var command = new EdgeAsyncCommand(() => { runs++; return running.Task; });

            var first = command.ExecuteAsync();
            // This call returns without running the delegate, which is why runs stays 1.
            await command.ExecuteAsync();

            Assert.Equal(1, runs);
            Assert.False(command.IsNotExecuting);
            Assert.False(EdgeCommandHelper.Instance.AreAllEdgeCommandsNotExecuting);
            running.SetResult(true);
            await first;
            Assert.True(command.IsNotExecuting);
            Assert.True(EdgeCommandHelper.Instance.AreAllEdgeCommandsNotExecuting);
        }
    }
}
