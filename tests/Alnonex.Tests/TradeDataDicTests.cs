using AddIns_Global_View;
using Xunit;

namespace Alnonex.Tests
{
    public class TradeDataDicTests
    {
        [Fact]
        public void EntrustStatusCodesNameTheOrderState()
        {
            Assert.Equal("已撤", TradeDataDic.getEntrustStatus("6"));
            Assert.Equal("已成", TradeDataDic.getEntrustStatus("8"));
            Assert.Equal("", TradeDataDic.getEntrustStatus("a"));
        }
    }
}
