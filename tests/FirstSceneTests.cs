/*
 * Runs FirstScene through the host's typed commands and checks how head pitch drives walking and
 * the shoe, how gazing picks up and puts back furniture, when slot markers are offered or blocked,
 * how the TV screen reacts to gaze, and how the walker objects move. Each test first loads the
 * scene with "scene FirstScene" and a short wait, then moves time forward with "wait". It reads
 * state back through Host's lookups by object name. The scene state is shared and static, so each
 * test reloads the scene before its checks. Slot tests place point colliders around a slot's
 * holder with Obstacle and call the Player's show and hide functions directly through "call".
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using static Host;

public class FirstSceneTests
{
    static VrPlayerControl Player => Obj("Player").GetComponent<VrPlayerControl>();

    static Vector3 Position(string name) => Obj(name).transform.position;

    /// <summary>
    /// Half the size of the slot holder's mesh bounds. Slot radii are measured from these extents.
    /// </summary>
    static Vector3 Extents(string slot) => Obj(slot + "Holder").GetComponent<MeshFilter>().mesh.bounds.extents;

    /// <summary>A point collider at the given offset along x from a slot's holder.</summary>
    static void Obstacle(string slot, float offset)
    {
        // Each call adds another object named "Obstacle", so repeated calls stack up hits around
        // the same slot.
        var obstacle = new GameObject("Obstacle");
        obstacle.transform.position = Position(slot + "Holder") + new Vector3(offset, 0, 0);
        // A zero-size collider acts as a point, so it counts as inside the radius only when its
        // offset is less than the radius.
        obstacle.AddComponent<Collider>().size = Vector3.zero;
    }

    [Fact]
    public void TiltingTheHeadDownWalksAlongTheHeadingAndSwapsTheCursorForTheShoe()
    {
        // "look pitch yaw": a 45° pitch makes the player walk, and a 90° yaw turns the heading
        // onto +x.
        Run("scene FirstScene", "wait 0.1", "look 45 90", "wait 1");
        Vector3 moved = Position("Player");
        // Over one second the expected walk is speed·cos 45°. For example, a speed of 2 gives
        // about 1.41 along x, checked to one decimal place.
        Assert.Equal(Player.speed * Math.Cos(Math.PI / 4), moved.x, 1);
        Assert.Equal(0f, moved.z, 3);
        Assert.False(Shown("GvrReticleCursor"));
        Assert.True(Obj("Shoe").GetComponent<Animator>().enabled);
        Assert.True(Obj("Shoe").GetComponent<ShowAnimationControl>().enabled);
        Assert.Equal(90f, Obj("Shoe").transform.eulerAngles.y, 1);
        // Levelling the head stops walking, so the position must stay where the first second left
        // it.
        Run("look 0 90", "wait 1");
        AssertNear(moved, Position("Player"));
        Assert.True(Shown("GvrReticleCursor"));
        Assert.False(Obj("Shoe").GetComponent<Animator>().enabled);
        Assert.False(Obj("Shoe").GetComponent<ShowAnimationControl>().enabled);
    }

    /// <summary>
    /// Pitch 10 and -30 do nothing, pitch 25 walks, and pitch 85 shows the shoe but does not walk.
    /// The cursor is hidden exactly when the shoe animates.
    /// </summary>
    [Theory]
    [InlineData(10, false, false)]
    [InlineData(25, true, false)]
    [InlineData(85, false, true)]
    [InlineData(-30, false, false)]
    public void WalkingAndTheShoeKeepToTheirPitchRanges(int pitch, bool walks, bool shoe)
    {
        Run("scene FirstScene", "wait 0.1", "look " + pitch + " 0", "wait 0.5");
        // The heading is 0 here, so a walk shows up as more than 0.1 along z after half a second.
        Assert.Equal(walks, Position("Player").z > 0.1f);
        Assert.Equal(shoe, Obj("Shoe").GetComponent<Animator>().enabled);
        Assert.Equal(!shoe, Shown("GvrReticleCursor"));
    }

    [Fact]
    public void GazingAtTheTeaPotPicksItUpAndOffersOnlyItsFreeSlot()
    {
        // Entering the gaze turns the reticle green at once. Two seconds of gaze then pick the
        // object up and turn the reticle white again.
        Run("scene FirstScene", "wait 0.1", "enter TeaPot");
        Assert.Equal(Color.green, Colour("GvrReticleCursor"));
        Run("wait 2");
        Assert.Equal(Color.white, Colour("GvrReticleCursor"));
        Assert.False(Shown("TeaPot"));
        Assert.True(Shown("TeaPotMenu"));
        Assert.True(Player.copyExist);
        Assert.True(Shown("TeaPotSlotMarker"));
        Assert.False(Shown("TeaPotSlotBlockedMarker"));
        // While a copy is held, gazing at a second object for three seconds leaves that object in
        // place and shows no menu for it.
        Run("enter WallClock", "wait 3");
        Assert.True(Shown("WallClock"));
        Assert.False(Shown("WallClockMenu"));
    }

    [Fact]
    public void GazingAtTheWallClockPicksItUpAndBlocksTheTeaPot()
    {
        Run("scene FirstScene", "wait 0.1", "enter WallClock", "wait 2");
        Assert.False(Shown("WallClock"));
        Assert.True(Shown("WallClockMenu"));
        Assert.True(Player.copyExist);
        Assert.True(Shown("WallClockSlotMarker"));
        Run("enter TeaPot", "wait 3");
        Assert.True(Shown("TeaPot"));
        Assert.False(Shown("TeaPotMenu"));
    }

    [Theory]
    [InlineData("TeaPot", "FuncTeaPotShow", "TeaPotSlotMarker")]
    [InlineData("WallClock", "FuncWallClockShow", "WallClockSlotMarker")]
    [InlineData("SmallSofa", "FuncSmallSofaShow", "SofaSmallSlotMarker")]
    public void GazingAtAPopUpMenuPutsItsObjectBackAndHidesTheSlots(string item, string show, string marker)
    {
        Run("scene FirstScene", "wait 0.1");
        // The pot and the clock are picked up by gaze first so their menus appear. An item that is
        // not shown is skipped here, and forcing copyExist lets the show function display its
        // marker directly.
        if (Shown(item)) Run("enter " + item, "wait 2");
        Player.copyExist = true;
        Run("call Player " + show);
        Assert.True(Shown(marker));
        // Gazing at the menu must undo everything the pick-up did: the item reappears, the menu
        // and marker hide, copyExist clears and the reticle is white.
        Run("enter " + item + "Menu", "wait 2");
        Assert.True(Shown(item));
        Assert.False(Shown(item + "Menu"));
        Assert.False(Player.copyExist);
        Assert.False(Shown(marker));
        Assert.Equal(Color.white, Colour("GvrReticleCursor"));
    }

    /// <summary>
    /// Colliders just outside the radius, and one fewer than block it just inside, leave the slot
    /// offered; one more inside blocks it.
    /// </summary>
    static void AssertSlotRule(string slot, string show, string notShow, float radius, int hitsThatBlock)
    {
        string marker = slot + "Marker";
        // The marker must start hidden, so a later hidden result can't be a leftover. Example:
        // with radius 0.5 and two hits to block, colliders sit at 0.51 and 0.49 and the slot is
        // offered. Adding one at -0.49 puts two inside, and the slot is blocked.
        Assert.False(Shown(marker));
        Obstacle(slot, radius + 0.01f);
        for (int i = 1; i < hitsThatBlock; i++) Obstacle(slot, radius - 0.01f);
        Run("call Player " + show);
        Assert.True(Shown(marker));
        // The hide call must clear the marker before the show call is tested again.
        Run("call Player " + notShow);
        Assert.False(Shown(marker));
        // The extra collider goes on the opposite side of the holder, just inside the radius.
        Obstacle(slot, 0.01f - radius);
        Run("call Player " + show);
        Assert.False(Shown(marker));
    }

    [Theory]
    [InlineData("Chair", "FuncChairObjectShow", "FuncChairObjectNotShow", 0.2f)]
    [InlineData("SofaSmall", "FuncSmallSofaShow", "FuncSmallSofaNotShow", 0f)]
    [InlineData("MiddleSofa", "FuncMiddleSofaShow", "FuncMiddleSofaNotShow", 0f)]
    [InlineData("BedOne", "FuncBedOneShow", "FuncBedOneNotShow", 0.25f)]
    [InlineData("BedTwo", "FuncBedTwoShow", "FuncBedTwoNotShow", 0.25f)]
    [InlineData("Almary", "FuncAlmaryShow", "FuncAlmaryNotShow", 0.25f)]
    public void TwoCollidersWithinTheHalfWidthLessAMarginBlockASlot(string tag, string show, string notShow, float margin)
    {
        Run("scene FirstScene", "wait 0.1");
        // Each slot's radius is its holder's x half-width less the margin. A margin of 0 makes the
        // radius the full half-width.
        AssertSlotRule(tag + "Slot", show, notShow, Extents(tag + "Slot").x - margin, 2);
    }

    [Fact]
    public void OneColliderWithinTheHalfWidthBlocksARefrigeratorSlot()
    {
        Run("scene FirstScene", "wait 0.1");
        // A single hit inside the full x half-width is enough to block this slot.
        AssertSlotRule("RefrigeratorSlot", "FuncRefrigeratorShow", "FuncRefrigeratorNotShow", Extents("RefrigeratorSlot").x, 1);
    }

    [Fact]
    public void OneColliderWithinAFixedRadiusBlocksAPlantSlot()
    {
        Run("scene FirstScene", "wait 0.1");
        // The radius here is a constant 0.03, not taken from the mesh.
        AssertSlotRule("PlantSlot", "FuncPlantShow", "FuncPlantNotShow", 0.03f, 1);
    }

    [Fact]
    public void ALargeSofaSlotMeasuresItsDepth()
    {
        Run("scene FirstScene", "wait 0.1");
        // The radius for this slot is the z half-extent, not the x one.
        AssertSlotRule("SofaLargeSlot", "FuncLargeSofaShow", "FuncLargeSofaNotShow", Extents("SofaLargeSlot").z, 2);
    }

    [Fact]
    public void AWallClockSlotIsOfferedWheneverItsHolderIsEmpty()
    {
        Run("scene FirstScene", "wait 0.1");
        // Two colliders at the holder's centre still leave the marker offered.
        Obstacle("WallClockSlot", 0);
        Obstacle("WallClockSlot", 0);
        Run("call Player FuncWallClockShow");
        Assert.True(Shown("WallClockSlotMarker"));
        Run("call Player FuncWallClockNotShow");
        Assert.False(Shown("WallClockSlotMarker"));
        // Activating the holder itself is what stops the show call from displaying the marker.
        Obj("WallClockSlotHolder").SetActive(true);
        Run("call Player FuncWallClockShow");
        Assert.False(Shown("WallClockSlotMarker"));
    }

    [Fact]
    public void AComputerTableSlotHasItsOwnMarginAndABlockedOneLogsItsHits()
    {
        Run("scene FirstScene", "wait 0.1");
        // This slot uses a margin of a whole unit, far larger than the other slots' margins.
        float radius = Extents("ComputerTableSlot").x - 1;
        // Console output is captured so the hit log can be checked, and the finally block puts the
        // original writer back even if an assertion fails.
        var log = new StringWriter();
        var console = Console.Out;
        Console.SetOut(log);
        try
        {
            AssertSlotRule("ComputerTableSlot", "FuncComTableObjectShow", "FuncComTableObjectNotShow", radius, 2);
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.False(Shown("ComputerTableSlotBlockedMarker"));
        // The log is expected to contain a line per hit in the form "count , radius : name". The
        // radius is formatted the same way as the logged value, and the hits include a scene
        // object named Bin as well as the placed obstacles.
        Assert.Contains("2 , " + radius + " : Bin", log.ToString());
        Assert.Contains("2 , " + radius + " : Obstacle", log.ToString());
    }

    [Fact]
    public void TheTVScreenShowsAfterOneSecondOfGazeAndHidesWhenItLeaves()
    {
        Run("scene FirstScene", "wait 0.1");
        Assert.False(Shown("TVScreen"));
        // The screen must still be hidden at 0.9 s of gaze and appear by 1.0 s. Leaving the gaze
        // hides it with no wait.
        Run("enter TV", "wait 0.9");
        Assert.False(Shown("TVScreen"));
        Run("wait 0.1");
        Assert.True(Shown("TVScreen"));
        Run("exit TV");
        Assert.False(Shown("TVScreen"));
    }

    [Fact]
    public void TheSimpleWalkersWalkByTiltAndTheTestWalkerAlsoByJoystick()
    {
        // At a pitch of 25 the player walks, but neither walker moves yet.
        Run("scene FirstScene", "wait 0.1", "look 25 0", "wait 1");
        Vector3 yr = Position("YRWalker"), test = Position("TestWalker");
        Assert.Equal(0f, yr.z, 3);
        Assert.Equal(0f, test.z, 3);
        // At 45° both walkers move forward by the same amount.
        Run("look 45 0", "wait 1");
        Assert.True(Position("YRWalker").z > 1);
        Assert.Equal(Position("YRWalker").z, Position("TestWalker").z, 3);
        yr = Position("YRWalker");
        test = Position("TestWalker");
        // With the head level, the joystick moves only TestWalker, by one unit per unit of axis
        // each second: an input of (1, -0.5) for one second gives an offset of (1, 0, -0.5).
        Run("look 0 0", "axis JHorizontal 1", "axis JVertical -0.5", "wait 1", "axis JHorizontal 0", "axis JVertical 0");
        AssertNear(yr, Position("YRWalker"));
        AssertNear(test + new Vector3(1, 0, -0.5f), Position("TestWalker"));
    }
}
