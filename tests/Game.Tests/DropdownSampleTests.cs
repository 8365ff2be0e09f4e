/*
 * Checks that OnButtonClick asks for a selection when nothing is chosen, and otherwise prints both
 * dropdown values, the one without a placeholder first.
 */
using TMPro;
using Xunit;

namespace Game.Tests;

public class DropdownSampleTests
{
    [Fact]
    public void OnButtonClickShowsBothSelectedValuesOrAsksForASelection()
    {
        using var game = new Harness("dropdown");
        var text = Harness.Find<TextMeshProUGUI>();
        game.Do("OnButtonClick");
        Assert.Equal("Error: Please make a selection", text.text);
        game.Do("set dropdownWithoutPlaceholder 2", "set dropdownWithPlaceholder 1", "OnButtonClick");
        Assert.Equal("Selected values:\n2 - 1", text.text);
    }
}
