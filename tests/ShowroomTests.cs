/*
 * Runs the Showroom scene, where gazing at car parts selects them, moves them toward a target and
 * shows an info window with colour buttons. The tests drive gaze with enter, exit and wait, and
 * read the CarGameControl on GameControl for selection state. Selection, colour painting and
 * window motion are all checked through object transforms and renderer colours. Each test reloads
 * the scene first because the state is shared.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Host;

public class ShowroomTests
{
    /// <summary>
    /// All ten renderers that make up the car. A colour test expects the pieces outside the painted
    /// part to stay white.
    /// </summary>
    static readonly string[] Pieces = { "Body", "BodyPart02", "Engine", "FrontWheel", "FrontWheelPart02", "FrontWheelPart03", "Handle", "HandlePart02", "HandlePart03", "HandlePart04" };

    static CarGameControl Control => Obj("GameControl").GetComponent<CarGameControl>();

    /// <summary>
    /// Plain Euclidean distance between two points.
    /// </summary>
    static float Distance(Vector3 a, Vector3 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));

    [Fact]
    public void GazingTwoSecondsAtAPartSelectsItAndShowsItsWindow()
    {
        Run("scene Showroom", "wait 0.1");
        Vector3 target = Obj("TargetPosition").transform.position;
        // The part's starting distance to the target is taken first so its movement toward the
        // target can be checked afterwards.
        float restDistance = Distance(Obj("Body").transform.position, target);
        Run("enter Body", "wait 2");
        Assert.True(Control.isSinglePartActive);
        Assert.Equal(Obj("Body").GetComponent<BodyMove>().information, Control.inforshow.text);
        Assert.Equal("body", Control.animationObject);
        Run("wait 0.5");
        Assert.True(Distance(Obj("Body").transform.position, target) < restDistance);
        Vector3 angles = Obj("Body").transform.eulerAngles;
        // After selection the part has turned off a 90° yaw but keeps an x angle of 0.
        Assert.NotEqual(90f, angles.y, 1);
        Assert.Equal(0f, angles.x, 3);
        Assert.True(Shown("CanvasWindow"));
        Assert.True(Shown("ColorButtonGroup"));
        Assert.False(Shown("AllTikSign"));
    }

    [Fact]
    public void AShortGazeOrASecondPartSelectsNothing()
    {
        // Leaving the gaze restarts the timer, so two gazes of 1.5 s each select nothing.
        Run("scene Showroom", "wait 0.1", "enter Body", "wait 1.5", "exit Body", "enter Body", "wait 1.5");
        Assert.False(Control.isSinglePartActive);
        Vector3 engineRest = Obj("Engine").transform.position;
        // Another 0.5 s completes a continuous 2 s on Body and selects it. While Body is selected,
        // a 3 s gaze at Engine neither switches the selection nor moves the engine.
        Run("wait 0.5", "exit Body", "enter Engine", "wait 3");
        Assert.Equal("body", Control.animationObject);
        AssertNear(engineRest, Obj("Engine").transform.position);
    }

    [Theory]
    [InlineData("Body")]
    [InlineData("Engine")]
    [InlineData("FrontWheel")]
    [InlineData("Handle")]
    public void GazingAgainPutsThePartBackAndHidesTheWindow(string part)
    {
        Run("scene Showroom", "wait 0.1");
        Vector3 restPosition = Obj(part).transform.position, restAngles = Obj(part).transform.eulerAngles;
        Vector3 windowStart = Obj("CanvasWindow").transform.position;
        // A second after the part is selected, the window has moved in z. That gives the final
        // check a real return to make.
        Run("enter " + part, "wait 2", "exit " + part, "wait 1");
        Assert.NotEqual(windowStart.z, Obj("CanvasWindow").transform.position.z, 2);
        // A second long gaze deselects the part and puts it back at once. The window hides and
        // returns to its start half a second later.
        Run("enter " + part, "wait 3", "exit " + part);
        Assert.False(Control.isSinglePartActive);
        AssertNear(restPosition, Obj(part).transform.position);
        AssertNear(restAngles, Obj(part).transform.eulerAngles);
        Run("wait 0.5");
        Assert.False(Shown("CanvasWindow"));
        Assert.False(Shown("ColorButtonGroup"));
        Assert.True(Shown("AllTikSign"));
        AssertNear(windowStart, Obj("CanvasWindow").transform.position);
    }

    [Theory]
    [InlineData("Body", "CyanColorButton", "cyan", "Body BodyPart02")]
    [InlineData("Engine", "GrayColorButton", "grey", "Engine")]
    [InlineData("FrontWheel", "GreenColorButton", "green", "FrontWheel FrontWheelPart02 FrontWheelPart03")]
    [InlineData("Handle", "CyanColorButton", "cyan", "Handle HandlePart02 HandlePart03 HandlePart04")]
    public void AColourButtonRepaintsEveryPieceOfTheSelectedPart(string part, string button, string colourName, string pieces)
    {
        Run("scene Showroom", "wait 0.1", "enter " + part, "wait 2", "exit " + part);
        // The colour buttons are not shown right after selection but are ready after 0.5 s.
        Assert.False(Shown(button));
        Run("wait 0.5", "enter " + button, "wait 2", "exit " + button);
        string[] painted = pieces.Split(' ');
        foreach (string piece in Pieces)
        {
            Assert.Equal(painted.Contains(piece) ? Named(colourName) : Color.white, Colour(piece));
        }
    }

    [Fact]
    public void FuncColorsetPaintsEachNamedColourAndNothingForAnUnknownName()
    {
        Run("scene Showroom", "wait 0.1", "enter Body", "wait 2");
        foreach (string name in new[] { "red", "black", "blue", "magenta", "white", "yellow" })
        {
            // Each known name paints the selected part's pieces with the Color property of the
            // same name.
            Run("call GameControl FuncColorset " + name);
            Assert.Equal(Named(name), Colour("BodyPart02"));
        }
        // An unknown name leaves the last colour, yellow, in place.
        Run("call GameControl FuncColorset pink");
        Assert.Equal(Color.yellow, Colour("Body"));
    }

    [Fact]
    public void TheFrontCubeCallsSwapTheCubeAndTheTickSigns()
    {
        Run("scene Showroom", "wait 0.1", "call GameControl FuncActiveFrontCube");
        Assert.True(Shown("FrontCube"));
        Assert.False(Shown("AllTikSign"));
        Run("call GameControl FuncDeactiveFrontCube");
        Assert.False(Shown("FrontCube"));
        Assert.True(Shown("AllTikSign"));
        // With a part selected, the deactivate call leaves the cube shown and the tick signs
        // hidden, until FuncActiveTikSign brings the signs back.
        Run("call GameControl FuncActiveFrontCube", "enter Body", "wait 2.5", "call GameControl FuncDeactiveFrontCube");
        Assert.True(Shown("FrontCube"));
        Assert.False(Shown("AllTikSign"));
        Run("call GameControl FuncActiveTikSign");
        Assert.True(Shown("AllTikSign"));
    }

    [Fact]
    public void TheShownWindowEasesTowardItsTarget()
    {
        Run("scene Showroom", "wait 0.1", "enter Body", "wait 2.5");
        Vector3 target = Obj("CanvasWindowTarget").transform.position;
        float before = Distance(Obj("CanvasWindow").transform.position, target);
        // The expected value assumes sixty frames of 1/60 s each, so the gap shrinks to about
        // 0.364 of its starting size after one second.
        Run("wait 1");
        // Each frame closes a deltaTime fraction of the gap.
        Assert.Equal(before * Math.Pow(1 - 1.0 / 60, 60), Distance(Obj("CanvasWindow").transform.position, target), 2);
    }

    [Fact]
    public void EveryGazeHandlerTurnsTheReticleClickableAndBack()
    {
        Run("scene Showroom", "wait 0.1");
        foreach (string part in new[] { "Engine", "FrontWheel", "Handle", "Body" })
        {
            Run("enter " + part);
            Assert.Equal(Color.green, Colour("Reticle"));
            Run("exit " + part);
            Assert.Equal(Color.white, Colour("Reticle"));
        }
        // Completing a selection gaze turns the reticle back to white without an exit.
        Run("enter Body", "wait 2");
        Assert.Equal(Color.white, Colour("Reticle"));
        Run("exit Body", "wait 0.5");
        foreach (string button in new[] { "CyanColorButton", "GrayColorButton", "GreenColorButton" })
        {
            Run("enter " + button);
            Assert.Equal(Color.green, Colour("Reticle"));
            // A two-second gaze fires the button and whitens the reticle. A later enter and exit
            // on the same button leaves it white.
            Run("wait 2");
            Assert.Equal(Color.white, Colour("Reticle"));
            Run("enter " + button, "exit " + button);
            Assert.Equal(Color.white, Colour("Reticle"));
        }
    }
}
