/*
 * Exercises a debug spawner driven by simulated keys, mouse and scroll input, then several library
 * helpers (an object pool, number functions, rectangular border checks, localization counts and an
 * end-of-animation event), and last a sample scene whose camera orbits with the mouse and whose
 * switches toggle on clicks. Input is shared static state that the helpers below set before a
 * frame and clear after it, so later frames see no stale keys or axes. Host.Frame advances time by
 * the given seconds and runs one update.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ToolTests
{
    /// <summary>
    /// Holds the keys for a frame of one second.
    /// </summary>
    static void Hold(params KeyCode[] keys)
    {
        foreach (KeyCode key in keys)
            Input.SetKey(key, true);
        // The keys are down for exactly this one-second frame, so movement scales by one second: a
        // speed of 5 gives a move of 5 units.
        Host.Frame(1);
        foreach (KeyCode key in keys)
            Input.SetKey(key, false);
    }

    /// <summary>
    /// Adds a frame with the key released after the held one, so two presses in a row are always
    /// separated by a frame with the key up.
    /// </summary>
    static void Press(KeyCode key)
    {
        Hold(key);
        Host.Frame(1);
    }

    [Fact]
    public void TheDebugSpawnerMovesChangesItsResourceAndCreatesIt()
    {
        ResourcesCreator creator = Play.Start().Creator;
        Assert.Equal(Tags.Ak47, creator.Type);
        // One second with W, D and Space moves the spawner to (5, 5, 5), and the opposite keys in
        // the next step bring it back to the origin.
        Hold(KeyCode.W, KeyCode.D, KeyCode.Space);
        Assert.Equal(new[] { 5f, 5f, 5f }, new[] { creator.transform.position.x, creator.transform.position.y, creator.transform.position.z });
        Hold(KeyCode.S, KeyCode.A, KeyCode.LeftControl);
        Assert.Equal(Vector3.zero, creator.transform.position);
        // Shift stays down across this frame, so speed reads 50 while it is held; Press then
        // releases it and speed falls back to 5.
        Input.SetKey(KeyCode.LeftShift, true);
        Host.Frame(1);
        Assert.Equal(50, creator.speed);
        Press(KeyCode.LeftShift);
        Assert.Equal(5, creator.speed);

        // The scroll axis is set for one frame only and cleared afterwards, so the count moves
        // once, to 10.
        Input.axes["Mouse ScrollWheel"] = 1;
        Host.Frame(1);
        Input.axes.Clear();
        Assert.Equal(10, creator.Count);
        Press(KeyCode.E);
        Assert.Equal(Tags.M16, creator.Type);
        // Q steps backwards through the types: from M16 it reaches Ak47, and from Ak47 it reaches
        // Aid.
        Press(KeyCode.Q);
        Assert.Equal(Tags.Ak47, creator.Type);
        Press(KeyCode.Q);
        Assert.Equal(Tags.Aid, creator.Type);

        // A left click clones the current Aid resource under the spawner's parent, carrying its
        // count of 10 and a spin about x.
        Press(KeyCode.Mouse0);
        Transform created = creator.parent.GetChild(0);
        Assert.Equal("Aid(Clone)", created.gameObject.name);
        Assert.Equal(10, created.GetComponent<GameResource>().Count);
        Assert.NotEqual(0, created.GetComponent<Rigidbody>().angularVelocity.x);
    }

    [Fact]
    public void TheLibraryPiecesDoTheirSums()
    {
        // Objects added under one key come back in the order they were added, with null once all
        // are taken. A returned object can be taken again, GetItems still lists both objects, an
        // unknown key gives null, and Count is 1 here with one key holding two objects.
        HashPull<string> pull = new HashPull<string>();
        GameObject first = new GameObject(), second = new GameObject();
        pull.Add("box", first);
        pull.Add("box", second);
        Assert.Same(first, pull.GetItem("box"));
        Assert.Same(second, pull.GetItem("box"));
        Assert.Null(pull.GetItem("box"));
        pull.ReturnInPull("box", first);
        Assert.Same(first, pull.GetItem("box"));
        Assert.Equal(new[] { first, second }, pull.GetItems("box"));
        Assert.Null(pull.GetItems("crate"));
        Assert.Equal(1, pull.Count);

        // Worked values: gcd(12, 18) = 6; 7 × 5 = 35 and 35 mod 6 = 5; 3^4 = 81 and 81 mod 7 = 4;
        // 91 = 7 × 13, so all three prime checks reject it; 1 + 2 + 3 + 4 = 10.
        Assert.Equal(6UL, NumericFuncs.gcd(12, 18));
        Assert.Equal(5UL, NumericFuncs.mul(7, 5, 6));
        Assert.Equal(0UL, NumericFuncs.mul(7, 0, 6));
        Assert.Equal(4UL, NumericFuncs.pows(3, 4, 7));
        Assert.True(NumericFuncs.PrimeFerma(97) && NumericFuncs.Prime(97UL) && NumericFuncs.Prime(97));
        Assert.False(NumericFuncs.PrimeFerma(91) || NumericFuncs.Prime(91UL) || NumericFuncs.Prime(91));
        Assert.Equal(10, NumericFuncs.DigitSum(1234));

        // A 2 × 2 border at the origin contains (0, 0) and not (3, 0). It overlaps a like border
        // centred at (1, 1) but not one at (5, 5).
        Border border = new GameObject().AddComponent<Border>();
        border.size = new Vector2(2, 2);
        Border near = new GameObject().AddComponent<Border>(), far = new GameObject().AddComponent<Border>();
        near.size = far.size = border.size;
        near.transform.position = new Vector3(1, 1);
        far.transform.position = new Vector3(5, 5);
        Assert.True(border.OverlapPoint(new Point(0, 0).ToVector2()));
        Assert.False(border.OverlapPoint(new Vector2(3, 0)));
        Assert.True(near.OverlapPoint(new Vector2(1.5f, 1.5f)));
        Assert.True(border.OverlapBorder(near));
        Assert.False(border.OverlapBorder(far));
        // The first segment crosses the border near y = 0, while the second stays between y = 2
        // and y = 3 and misses it.
        Assert.True(border.OverlapLine(new Vector2(-3, 0), new Vector2(3, 0.5f)));
        Assert.False(border.OverlapLine(new Vector2(-3, 2), new Vector2(3, 3)));
        Assert.Equal("(2:3)", new Point(2, 3).ToString());

        LocalizationData localization = new LocalizationData();
        foreach (Languages language in new[] { Languages.English, Languages.Russian })
            localization.data.Add(new LocalizationData.LocalizationLanguage { lang = language, values = new List<string> { "Pause", "Resume" } });
        // Each of the two languages holds two values, so both the language count and the key count
        // are 2.
        Assert.Equal(2, localization.LanguegesCount);
        Assert.Equal(2, localization.KeysCount);

        WinInfoPanel panel = new GameObject().AddComponent<WinInfoPanel>();
        // Called before anything subscribes to show it must not throw; once a handler is added, a
        // single call raises the event exactly once.
        panel.EndAnimate();
        int ended = 0;
        panel.EndAnimateEvent += () => ended++;
        panel.EndAnimate();
        Assert.Equal(1, ended);
    }

    [Fact]
    public void TheSampleSceneOrbitsItsModelAndTogglesItsSwitches()
    {
        SampleScene scene = SampleScene.Build();
        // A Mouse X of 1 over 0.1 s turns the orbit by 5 degrees at a distance of 10, giving x =
        // −10·sin 5° and z = −10·cos 5°.
        Input.axes["Mouse X"] = 1;
        Host.Frame(0.1f);
        Vector3 position = scene.Orbit.transform.position;
        Assert.Equal(-10 * Mathf.Sin(5 * Mathf.Deg2Rad), position.x, 3);
        Assert.Equal(-10 * Mathf.Cos(5 * Mathf.Deg2Rad), position.z, 3);
        // A pitch input of −100 ends the tilt at 80 degrees instead of following the full input.
        Input.axes["Mouse Y"] = -100;
        Host.Frame(0.1f);
        Input.axes.Clear();
        Assert.Equal(80, scene.Orbit.transform.eulerAngles.x, 2);
        Assert.Equal(new[] { "Camera rotate on/off", "Background visibility" }, GUI.drawn);
        Assert.Same(scene.Gui.mySkin, GUI.skin);

        Animation animation = scene.CameraSwitch.camAnim.GetComponent<Animation>();
        // Each switch toggles on every click: the first click returns false and leaves its effect
        // off, and the second returns true and turns it on.
        Assert.False(scene.CameraSwitch.OnMouseDown());
        Assert.False(animation.isPlaying);
        Assert.True(scene.CameraSwitch.OnMouseDown());
        Assert.True(animation.isPlaying);
        Assert.False(scene.BackgroundSwitch.OnMouseDown());
        Assert.False(scene.BackgroundSwitch.BG.activeSelf);
        Assert.True(scene.BackgroundSwitch.OnMouseDown());
        Assert.True(scene.BackgroundSwitch.BG.activeSelf);
    }
}
