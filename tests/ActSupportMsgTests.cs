/*
 * Checks that ActSupportMsg returns 0 for two distinct codes and gives each a non-empty message.
 */
namespace ActSupportMsgLib.Tests
{
    using ActSupportMsgLib;
    using Xunit;

    public class ActSupportMsgTests
    {
        [Fact]
        public void GetErrorMessageGivesEachCodeItsOwnMessage()
        {
            ActSupportMsg component = new ActSupportMsg();
            string first;
            string second;

            Assert.Equal(0, component.GetErrorMessage(0x1A2B, out first));
            Assert.Equal(0, component.GetErrorMessage(0x3C4D, out second));

            Assert.False(string.IsNullOrEmpty(first));
            Assert.False(string.IsNullOrEmpty(second));
            // Different texts show the message depends on the code rather than being one fixed
            // string.
            Assert.NotEqual(first, second);
        }
    }
}
