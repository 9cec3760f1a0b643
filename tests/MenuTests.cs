using UnityEngine;
using Xunit;

public class MenuTests : World
{
    [Fact]
    public void M11_CashLabelFollowsSavedCash()
    {
        PlayerPrefs.SetInt("Cash", 1234);
        Load(2);
        Assert.Equal("1234", TextOf("Cash"));
        PlayerPrefs.SetInt("Cash", 99);
        EngineHost.Frame(1f / 30);
        Assert.Equal("99", TextOf("Cash"));
    }
}
