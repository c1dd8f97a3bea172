using Xunit;

namespace MidaDex.Mobile.Tests.Jobs
{
    public class StartJobsTests
    {
        [Fact]
        public void FreshDeviceStartsOnTermsAndASecondStartSkipsWhatWasAccepted()
        {
            string data;
            using (var device = new DeviceSession())
            {
                data = device.DataDirectory;
                Assert.Contains("TermsAndConditionsPage", device.Screen);
                Assert.Contains("GDPRPage", device.Do("tap 2"));
            }
            using (var device = new DeviceSession(data))
                Assert.Contains("GDPRPage", device.Screen);
        }
    }
}
