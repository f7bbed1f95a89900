using System.Globalization;
using Obledex.PLC.Language;
using Xunit;

namespace Obledex.Tests.Foundation
{
    public class LanguageTests
    {
        [Fact]
        public void EveryResourceClassFindsItsEmbeddedStrings()
        {
            // Each resource class must find its own embedded resource set.
            Assert.Equal("Output message", UserInterface.OutputMessage);
            Assert.Equal("The file is corrupted.", Message.CorruptedFile);
            Assert.Equal("x (error code 16#740F)", string.Format(Message.MessageWithErrorCode, "x", "16#740F"));
            Assert.Equal("Warning", Common.Warning);
            Assert.Equal("Communication timeout", PlcExceptionCode.EXCEPTION_740F);
            // A missing key gives null from GetString, not an exception.
            Assert.Null(PlcExceptionCode.ResourceManager.GetString("EXCEPTION_FFFF"));
            Assert.Equal("Wrong password", EzConfigExceptionCode.ResourceManager.GetString("EXCEPTION_0100"));
            // Only presence is checked for this key.
            Assert.NotNull(EthernetIpErrorCode.ResourceManager.GetString("ErrorCode_031C_ASRTU"));
            Assert.Equal("Port event code 16#8CA0", IOLinkPortEventCode.EventCode_8CA0);
            Assert.Equal("Cannot find node 5!", string.Format(Message_EtherCAT.ErrorCannotFindNodeByNodeId, 5));
            // Other cultures fall back to the English texts.
            Assert.Equal("Hardware configuration", UserInterface.ResourceManager.GetString("HWCONFIG", new CultureInfo("zh-TW")));
        }
    }
}
