// The example host's scenes. In Unity these objects would come from scene files; here they are built
// in code, with only the objects, names, tags, children and inspector values that the scripts find
// or read. Every object has a unique name, so that a typed command can name it. Art is left out.
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Each name maps to the method that builds that scene. LoadScene destroys the current objects
    /// before calling it, so a scene always starts from these values.
    /// </summary>
    public static void Register()
    {
        SceneManager.Register("Loading", Loading);
        SceneManager.Register("FirstScene", FirstScene);
        SceneManager.Register("Showroom", Showroom);
    }

    /// <summary>
    /// Positions are world values and stay so after parenting. A child joins its parent's list in
    /// call order, which fixes the GetChild indices used below. A null parent leaves a root object.
    /// </summary>
    static GameObject Make(string name, float x, float y, float z, GameObject parent = null)
    {
        var gameObject = new GameObject(name);
        gameObject.transform.position = new Vector3(x, y, z);
        if (parent) gameObject.transform.parent = parent.transform;
        return gameObject;
    }

    /// <summary>
    /// Camera.main needs both the MainCamera tag and a Camera component on an active object, so
    /// both are set here.
    /// </summary>
    static GameObject MainCamera(float height)
    {
        var camera = Make("MainCamera", 0, height, 0);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        return camera;
    }

    /// <summary>
    /// The reticle is a child of the camera, placed 2 units ahead at eye height. The Renderer gives
    /// GvrReticle2 a material to recolour.
    /// </summary>
    static GameObject Reticle(string name, GameObject camera)
    {
        var reticle = Make(name, 0, camera.transform.position.y, 2, camera);
        reticle.AddComponent<GvrReticle2>();
        reticle.AddComponent<Renderer>();
        return reticle;
    }

    static void Loading()
    {
        // The manager gets its two text fields and the bar gets its fill transform, as references
        // the inspector would set.
        var manager = Make("LoadingManager", 0, 0, 0).AddComponent<LoadingSceneManager>();
        manager.loadingText = Make("LoadingText", 0, 1.2f, 5).AddComponent<Text>();
        manager.loadingText2 = Make("LoadingText2", 0, 0.8f, 5).AddComponent<Text>();
        var bar = Make("LoadingBar", 0, 1, 5).AddComponent<LoadingBarScript>();
        bar.loadingBar = Make("LoadingBarFill", 0, 1, 5, bar.gameObject).transform;
        // This Image on the fill child is the one whose fillAmount show reports for
        // LoadingBarFill.
        bar.loadingBar.gameObject.AddComponent<Image>();
        // A private serialised field, set as the inspector would: percent per second.
        typeof(LoadingBarScript).GetField("speed", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(bar, 100f);
    }

    static void FirstScene()
    {
        // Eye height is 1.6 here and 1.2 in the showroom.
        var camera = MainCamera(1.6f);
        var player = Make("Player", 0, 0, 0);
        player.AddComponent<CharacterController>();
        // The player's control gets the shoe, a child of the player with an Animator, and the
        // reticle. The shoe's ShowAnimationControl gets the camera.
        var control = player.AddComponent<VrPlayerControl>();
        control.shoe = Make("Shoe", 0, 0, 0.5f, player);
        control.shoe.AddComponent<Animator>();
        control.shoe.AddComponent<ShowAnimationControl>().vrCamera = camera;
        control.gvrReticleCursor = Reticle("GvrReticleCursor", camera);

        // Each pair is an item and its menu, and each script goes on the matching object of the
        // pair.
        var (teaPot, teaPotMenu) = Furniture("TeaPot", 2, 1, 3);
        teaPot.AddComponent<TeaPotMove>();
        teaPotMenu.AddComponent<TeaPotPopUpMenu>();
        var (wallClock, wallClockMenu) = Furniture("WallClock", -2, 2, 5);
        wallClock.AddComponent<WallClockMove>();
        wallClockMenu.AddComponent<WallClocKPopUpMenu>();
        // No script opens this menu, so the sofa starts picked up with its menu open.
        var (smallSofa, smallSofaMenu) = Furniture("SmallSofa", -4, 0.5f, 3);
        smallSofaMenu.AddComponent<SmallSofaPopUpMenu>();
        smallSofa.SetActive(false);
        smallSofaMenu.SetActive(true);

        // There are eleven tags with one slot each, spaced 4 apart along x, all at z -10: Chair at
        // x -20, Plant (index 4) at -4, Almary (index 10) at 20.
        string[] tags = { "Chair", "ComputerTable", "Refrigerator", "WallClock", "Plant", "SofaLarge", "SofaSmall", "MiddleSofa", "BedOne", "BedTwo", "Almary" };
        for (int i = 0; i < tags.Length; i++)
        {
            // Each slot is named after its tag plus Slot, so ChairSlot carries the tag Chair.
            Slot(tags[i], tags[i] + "Slot", -20 + 4 * i, 0, -10, new Vector3(3, 1, 2));
        }
        // Two colliders block a slot: the printer and the bin stand on this one.
        Slot("ComputerTable", "ComputerTableSlotBlocked", -24, 0, -10, new Vector3(3, 1, 2));
        // Seen from the slot's centre (-24, 0, -10), the printer's unit box reaches it exactly: y
        // offset 0.5 minus half-size 0.5 gives distance 0. The bin's 0.4-wide box is 0.2 away
        // along x (0.4 minus 0.2).
        Obstacle("Printer", -24, 0.5f, -10, Vector3.one);
        Obstacle("Bin", -23.6f, 0.3f, -10, new Vector3(0.4f, 0.6f, 0.4f));
        // Both teapot slots stand on the table, one collider, which leaves a slot free; the cup
        // blocks the second.
        Slot("TeaPot", "TeaPotSlot", 25, 1, -10, new Vector3(1, 0.5f, 1));
        // Both teapot slots carry the tag TeaPot, so a search by tag finds two.
        Slot("TeaPot", "TeaPotSlotBlocked", 28, 1, -10, new Vector3(1, 0.5f, 1));
        // The 5-wide table spans x 24 to 29, so both slots, at x 25 and x 28, lie inside its box
        // at distance 0.
        Obstacle("Table", 26.5f, 0.5f, -10, new Vector3(5, 1, 1));
        // The cup's box is at distance 0 from the slot at x 28, since its half-height of 0.1
        // covers the 0.1 rise. It is 2.9 along x from the slot at x 25.
        Obstacle("Cup", 28, 1.1f, -10, new Vector3(0.2f, 0.2f, 0.2f));

        // The screen is the TV's child 0 and stands 0.1 nearer the origin on z.
        var tv = Make("TV", 0, 1.5f, 8);
        tv.AddComponent<TVControl>();
        Make("TVScreen", 0, 1.5f, 7.9f, tv);

        // Each walker gets a CharacterController and a playerSpeed of 2; they stand 6 units either
        // side of the origin.
        var yrWalker = Make("YRWalker", -6, 0, 0);
        yrWalker.AddComponent<CharacterController>();
        yrWalker.AddComponent<YRControl>().playerSpeed = 2;
        var testWalker = Make("TestWalker", 6, 0, 0);
        testWalker.AddComponent<CharacterController>();
        testWalker.AddComponent<TestingMOveMent>().playerSpeed = 2;
    }

    /// <summary>A group whose child 0 is the object and child 1 its hidden pop-up menu.</summary>
    static (GameObject item, GameObject menu) Furniture(string name, float x, float y, float z)
    {
        // Group, item and menu are made in this order, and that order is what makes the item child
        // 0 and the menu child 1.
        var group = Make(name + "Group", x, y, z);
        var item = Make(name, x, y, z, group);
        // The item's collider is the default box with a 1-unit edge.
        item.AddComponent<Collider>();
        // The menu floats 0.6 above the item and 0.5 nearer on z. It starts hidden, so
        // GameObject.Find and FindObjectOfType skip it until something shows it.
        var menu = Make(name + "Menu", x, y + 0.6f, z - 0.5f, group);
        menu.SetActive(false);
        return (item, menu);
    }

    /// <summary>A placement slot: an inactive holder with a mesh as child 0, a marker as child 1.</summary>
    static void Slot(string tag, string name, float x, float y, float z, Vector3 meshSize)
    {
        var slot = Make(name, x, y, z);
        // The tag is on the slot itself, which stays active, so FindGameObjectsWithTag finds it
        // even while its holder is hidden.
        slot.tag = tag;
        var holder = Make(name + "Holder", x, y, z, slot);
        // Only the mesh bounds are set: a size of 3x1x2 gives extents of 1.5, 0.5 and 1 about the
        // centre.
        holder.AddComponent<MeshFilter>().mesh = new Mesh { bounds = new Bounds(Vector3.zero, meshSize) };
        holder.SetActive(false);
        // The marker, child 1, stays active.
        Make(name + "Marker", x, y, z, slot);
    }

    /// <summary>
    /// The size is a full edge length: Physics.OverlapSphere treats the collider as a box of this
    /// size centred on the object's position.
    /// </summary>
    static void Obstacle(string name, float x, float y, float z, Vector3 size) =>
        Make(name, x, y, z).AddComponent<Collider>().size = size;

    static void Showroom()
    {
        // The camera stands at 1.2, so the reticle sits at (0, 1.2, 2).
        Reticle("Reticle", MainCamera(1.2f));
        var control = Make("GameControl", 0, 0, 0).AddComponent<CarGameControl>();
        control.waitForAutoBackObject = 10;
        var window = Make("CanvasWindow", -0.6f, 1.2f, 12.7f);
        // The window's move script gets a target object at (-1.5, 1.5, 4). The control's info text
        // is a child of the window at the window's own position.
        window.AddComponent<CanvasWindowMove>().targetObject = Make("CanvasWindowTarget", -1.5f, 1.5f, 4);
        control.inforshow = Make("InfoText", -0.6f, 1.2f, 12.7f, window).AddComponent<Text>();
        control.colorButtonGroup = Make("ColorButtonGroup", 1.5f, 1, 3);
        // The three colour buttons are children of ColorButtonGroup, stacked 0.3 apart from y 1.3
        // down to 0.7.
        Make("CyanColorButton", 1.5f, 1.3f, 3, control.colorButtonGroup).AddComponent<CyanColorButton>();
        Make("GrayColorButton", 1.5f, 1, 3, control.colorButtonGroup).AddComponent<GrayColorButton>();
        Make("GreenColorButton", 1.5f, 0.7f, 3, control.colorButtonGroup).AddComponent<GreenColorButton>();
        control.frontCube = Make("FrontCube", 0, 0.5f, 1);
        control.allTikSign = Make("AllTikSign", 0, 2, 3.7f);
        Make("TargetPosition", 0, 1.2f, 2);

        // Each part stands at the resting pose its script puts it back to.
        control.motorBody = Part("Body", -0.1f, 0.5f, 3.7f, 0);
        // Each main part carries its move script and an information string. Its Part02 to Part04
        // children get no script and reach the control only through its fields.
        control.motorBody.AddComponent<BodyMove>().information = "Body: the steel frame and the fairing around it.";
        control.motorBodyPart02 = Part("BodyPart02", -0.1f, 0.5f, 3.7f, 0, control.motorBody);
        control.motorEngin = Part("Engine", -0.4f, 0.5f, 3.7f, 0);
        control.motorEngin.AddComponent<EngineMove>().information = "Engine: a single-cylinder four-stroke.";
        // The front wheel and its two children stand with pitch 270; every other part has pitch 0.
        control.motorfrontWheel = Part("FrontWheel", 1, 0.3f, 3.7f, 270);
        control.motorfrontWheel.AddComponent<FrontWheelMove>().information = "Front wheel: spoked rim with a disc brake.";
        control.motorfrontWheelPart02 = Part("FrontWheelPart02", 1, 0.3f, 3.7f, 270, control.motorfrontWheel);
        control.motorfrontWheelPart03 = Part("FrontWheelPart03", 1, 0.3f, 3.7f, 270, control.motorfrontWheel);
        control.motorHandle = Part("Handle", 0.9f, 1.07f, 3.7f, 0);
        control.motorHandle.AddComponent<HandleMove>().information = "Handle: the bar with its grips and levers.";
        control.motorHandlePart02 = Part("HandlePart02", 0.9f, 1.07f, 3.7f, 0, control.motorHandle);
        control.motorHandlePart03 = Part("HandlePart03", 0.9f, 1.07f, 3.7f, 0, control.motorHandle);
        control.motorHandlePart04 = Part("HandlePart04", 0.9f, 1.07f, 3.7f, 0, control.motorHandle);
    }

    /// <summary>
    /// Every part faces yaw 90 with the given pitch, and Quaternion.Euler turns by the pitch before
    /// the yaw about the vertical. The Renderer gives each part its own material for colour
    /// changes.
    /// </summary>
    static GameObject Part(string name, float x, float y, float z, float pitch, GameObject parent = null)
    {
        var part = Make(name, x, y, z, parent);
        part.transform.eulerAngles = new Vector3(pitch, 90, 0);
        part.AddComponent<Renderer>();
        return part;
    }
}
