using UnityEngine;
using Xunit;

// The Unity stand-in's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    // Each test starts as a new run of the game: no pop-up kept from another test, no saved values.
    public GameTests()
    {
        GameObject kept = GameObject.Find("PopupCanvas");
        if (kept)
        {
            GameObject.DestroyImmediate(kept);
        }
        PlayerPrefs.DeleteAll();
    }

    [Theory]
    [InlineData("Barrier", true)]
    [InlineData("Barrier2", false)]
    public void BarrierClearsItsOwnFlagWhileAStopColliderIsInside(string barrier, bool first)
    {
        Program.BuildScene(2);
        gamemanager manager = GameObject.FindObjectOfType<gamemanager>();
        Program.Handle(barrier + " OnTriggerEnter Car");
        Assert.Equal(new[] { !first, first }, new[] { manager.bariercheck, manager.bariercheck1 });
        Program.Handle(barrier + " OnTriggerExit Car");
        Assert.True(manager.bariercheck && manager.bariercheck1);
    }
}
