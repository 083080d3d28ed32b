using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// One weather: it turns its rain on or off and ends after the time it is given.
/// </summary>
public class BasicWeatherScenario : MonoBehaviour
{
    public Action EndScenarioEvent;
    public bool IsRain;

    Renderer skyWeather;
    MyRainScript rain;
    Lighting lighting;
    DayNightController dayNightController;
    float duration;

    public void Init(Renderer skyWeather, MyRainScript rain, Lighting lighting, DayNightController dayNightController)
    {
        this.skyWeather = skyWeather;
        this.rain = rain;
        this.lighting = lighting;
        this.dayNightController = dayNightController;
    }

    /// <summary>
    /// The weather comes in with the next frame; EndScenarioEvent is raised after the given seconds of game time.
    /// </summary>
    public void StartScenario(float seconds)
    {
        duration = seconds;
        StartCoroutine("Scenario");
    }

    /// <summary>
    /// The same, with the weather applied at once.
    /// </summary>
    public void HardStartScenario(float seconds)
    {
        ApplyWeather();
        StartScenario(seconds);
    }

    IEnumerator Scenario()
    {
        yield return null;
        ApplyWeather();
        yield return new WaitForSeconds(duration);
        if (EndScenarioEvent != null)
            EndScenarioEvent();
    }

    void ApplyWeather()
    {
        rain.gameObject.SetActive(IsRain);
    }
}
