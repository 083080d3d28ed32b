/*
 * Steps the game scene through whole frames to check weather timing, a music object that survives
 * scene changes, a pool of sound sources and camera helper values. Play.Start builds the scene and
 * Host.Frame advances the shared clock. Input, MainMusic.Volume and StaticData are static, so
 * tests put back the values they change.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class WorldTests
{
    [Fact]
    public void SunnyWeatherAlternatesWithARandomOtherOne()
    {
        WeatherController weather = Play.Start().Gui.weatherController;
        Assert.Equal(WeatherStates.Sunny, weather.weatherState);
        // Measuring starts 5.5 s into the sunny phase, and from there sunny must last a further 10
        // to 30.6 s.
        Play.Run(5.5f, 0.25f);
        float sunnyFrom = Time.time;
        while (weather.weatherState == WeatherStates.Sunny)
            Host.Frame(0.25f);
        Assert.InRange(Time.time - sunnyFrom, 10, 30.6f);
        WeatherStates other = weather.weatherState;
        // The next state is anything from Cloudy to SandStorm in the enum's order, never Sunny
        // again.
        Assert.InRange(other, WeatherStates.Cloudy, WeatherStates.SandStorm);
        Host.Frame(0.25f);
        // One frame later the rain object is active only for LowRain or Storm.
        Assert.Equal(other == WeatherStates.LowRain || other == WeatherStates.Storm, weather.Rain.gameObject.activeSelf);

        float otherFrom = Time.time;
        while (weather.weatherState != WeatherStates.Sunny)
            Host.Frame(0.25f);
        Assert.InRange(Time.time - otherFrom, 30, 50.6f);
        // After a full cycle, sunny keeps exactly one end handler and the other scenarios have
        // none, so handlers do not pile up across switches.
        Assert.Single(weather.sunnyScenario.EndScenarioEvent.GetInvocationList());
        foreach (BasicWeatherScenario scenario in new[] { weather.cloudyScenario, weather.foggyScenario, weather.lowRainScenario, weather.stormScenario, weather.sandstormScenario })
            Assert.Null(scenario.EndScenarioEvent);
    }

    [Fact]
    public void OneMainMusicStaysAndALaterOneHandsOverItsClip()
    {
        MainMusic music = Play.Start().Music;
        AudioSource source = music.GetComponent<AudioSource>();
        Assert.True(source.isPlaying);
        Host.NewScene();
        Assert.True(music != null);

        // The object is kept inactive while it is set up, so the music component first runs with
        // its clip and playOnAwake already set. It is then destroyed, and the surviving source
        // takes its clip and is left stopped.
        GameObject next = new GameObject("Music");
        next.SetActive(false);
        AudioClip clip = new AudioClip();
        next.AddComponent<AudioSource>().clip = clip;
        next.AddComponent<MainMusic>().playOnAwake = false;
        next.SetActive(true);
        Assert.True(next == null);
        Assert.Same(clip, source.clip);
        Assert.False(source.isPlaying);

        // The setter writes both StaticData.Music and the source volume; it is reset to 1 because
        // both are shared across tests.
        MainMusic.Volume = 0.5f;
        Assert.Equal(0.5f, StaticData.Music);
        Assert.Equal(0.5f, source.volume);
        MainMusic.Volume = 1;
    }

    [Fact]
    public void TheSounderPlaysClipsByNameOnItsPool()
    {
        GameScene scene = Play.Start();
        Sounder sounder = scene.Sounder;
        Assert.Equal(5, sounder.transform.childCount);

        scene.SoundUser.PlayTap();
        scene.SoundUser.PlayNoAmmo();
        scene.SoundUser.PlayFire();
        // An unknown name plays nothing and does not throw. Three more Fire plays leave the pool
        // at 5 sources.
        Sounder.Play("Unknown");
        Assert.True(sounder.IsPlaying("BtnDown") && sounder.IsPlaying("NoAmmo") && sounder.IsPlaying("Fire"));
        for (int i = 0; i < 3; i++)
            Sounder.Play("Fire");
        Assert.Equal(5, sounder.GetComponentsInChildren<AudioSource>().Length);

        Sounder.Volume = 0.3f;
        Assert.All(sounder.GetComponentsInChildren<AudioSource>(), source => Assert.Equal(0.3f, source.volume));
        Sounder.Stop();
        Assert.False(sounder.IsPlaying("Fire"));
    }

    [Fact]
    public void TheCameraHelpersFollowTheMainCamera()
    {
        GameScene scene = Play.Start();
        scene.Camera.transform.position = new Vector3(0, 0, -10);
        // The point is 108 px right and 216 px down from the centre of a 1920 × 1080 screen. It
        // maps to (1, −2), which is 108 px per unit, so 10 units are visible vertically and the
        // width is 1920/1080 × 10 ≈ 17.78.
        Input.mousePosition = new Vector3(960 + 108, 540 - 216);
        Vector3 mouse = CameraInfo.mousePosition;
        Input.mousePosition = Vector3.zero;
        Assert.Equal(new[] { 1f, -2f, 0f }, new[] { MathF.Round(mouse.x, 3), MathF.Round(mouse.y, 3), mouse.z });
        Assert.Equal(1920f / 1080 * 10, CameraInfo.bounds.size.x, 3);
        // The camera size is set before activation, and bounds then report a height of 4 (2 × 2),
        // so CameraInfo follows the most recently enabled instance.
        GameObject other = new GameObject("Map Camera");
        other.SetActive(false);
        other.AddComponent<CameraInfo>().cam = other.AddComponent<Camera>();
        other.GetComponent<Camera>().orthographicSize = 2;
        other.SetActive(true);
        Assert.Equal(4, CameraInfo.bounds.size.y, 3);
        Assert.Equal(new[] { 30f, 50f, 110f }, scene.Camera.layerCullDistances[8..11]);

        scene.Camera.transform.rotation = Quaternion.Euler(10, 20, 0);
        Host.Frame(0.1f);
        Assert.Equal(scene.Camera.transform.rotation, scene.CameraRepeat.transform.rotation);
        // Over 20 frames the button's scale takes more than one value and stays between 1 and 1.1.
        var scales = new HashSet<float>();
        for (int i = 0; i < 20; i++, Host.Frame(0.1f))
            scales.Add(scene.ConversionButton.transform.localScale.x);
        Assert.True(scales.Count > 1);
        Assert.All(scales, scale => Assert.InRange(scale, 1f, 1.1f));
    }
}
