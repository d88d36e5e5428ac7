/*
 * Checks that opening a book through LoadBookMarker shows the host's head and footer, and that
 * GameInteraction calls are recorded on AndroidHost.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void OpeningABookFromTheHostTellsItToShowHeadAndFooter()
    {
        string output = Host.Run(@"send GameControl LoadBookMarker {""book_id"":""demo""}");

        Assert.Contains("  MsgSetHeadFooterVisibility(True)", output);
        Assert.Empty(EngineHost.Exceptions);

        GameInteraction.MsgIsNewCwResetMode(true);
        Assert.Equal("MsgIsNewCwResetMode(True)", AndroidHost.Calls[AndroidHost.Calls.Count - 1].ToString());
    }
}
