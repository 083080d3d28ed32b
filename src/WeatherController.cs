/*
 * Drives a weather cycle in which sunny spells alternate with a random other weather scenario.
 * Each scenario signals completion through EndScenarioEvent. The controller subscribes one handler
 * before starting a scenario and removes it when the event fires, then starts the next scenario.
 * Init must be called from outside to hand all six scenarios the shared sky, rain, lighting and
 * day-night references; Start does not call it.
 */
using UnityEngine;

using System;

public class WeatherController : MonoBehaviour
{
    public WeatherStates weatherState;
    public Renderer SkyWeather;
    public MyRainScript Rain;
    public Lighting lighting;
    public DayNightController dayNightController;

    public BasicWeatherScenario sunnyScenario;
    public BasicWeatherScenario cloudyScenario;
    public BasicWeatherScenario foggyScenario;
    public BasicWeatherScenario lowRainScenario;
    public BasicWeatherScenario stormScenario;
    public BasicWeatherScenario sandstormScenario;

    public void Init()
    {
        sunnyScenario.Init(SkyWeather, Rain, lighting, dayNightController);
        cloudyScenario.Init(SkyWeather, Rain, lighting, dayNightController);
        foggyScenario.Init(SkyWeather, Rain, lighting, dayNightController);
        lowRainScenario.Init(SkyWeather, Rain, lighting, dayNightController);
        stormScenario.Init(SkyWeather, Rain, lighting, dayNightController);
        sandstormScenario.Init(SkyWeather, Rain, lighting, dayNightController);
    }

    void Start()
    {
        // Only starts the cycle when no state was set, beginning with a 5-second hard start of the
        // sunny scenario.
        if(weatherState == WeatherStates.NONE)
        {
            weatherState = WeatherStates.Sunny;
            // The sunny scenario plays two roles with different handlers: EndScenarioHandler here
            // and EndDefaultScenario later. Each handler is removed when it fires so that a later
            // sunny run triggers only one of them.
            sunnyScenario.EndScenarioEvent += EndScenarioHandler;
            sunnyScenario.HardStartScenario(5f);
        }
    }

    void EndScenarioHandler()
    {
        // weatherState still names the scenario that just ended, so the handler must be removed
        // before StartDefaultScenario sets the state to Sunny.
        switch (weatherState)
        {
            case WeatherStates.Sunny:
                sunnyScenario.EndScenarioEvent -= EndScenarioHandler;
                break;

            case WeatherStates.Cloudy:
                cloudyScenario.EndScenarioEvent -= EndScenarioHandler;
                break;

            case WeatherStates.Foggy:
                foggyScenario.EndScenarioEvent -= EndScenarioHandler;
                break;

            case WeatherStates.LowRain:
                lowRainScenario.EndScenarioEvent -= EndScenarioHandler;
                break;

            case WeatherStates.Storm:
                stormScenario.EndScenarioEvent -= EndScenarioHandler;
                break;

            case WeatherStates.SandStorm:
                sandstormScenario.EndScenarioEvent -= EndScenarioHandler;
                break;
        }

        StartDefaultScenario();
    }

    void StartScenario(WeatherStates state)
    {
        // Non-sunny scenarios last 30 to 50 seconds.
        float time = UnityEngine.Random.Range(30f, 50f);
        // A state matching no case starts nothing and attaches no handler, so the cycle stops.
        switch (state)
        {
            case WeatherStates.Cloudy:
                weatherState = WeatherStates.Cloudy;
                cloudyScenario.EndScenarioEvent += EndScenarioHandler;
                cloudyScenario.StartScenario(time);
                break;

            case WeatherStates.Foggy:
                weatherState = WeatherStates.Foggy;
                foggyScenario.EndScenarioEvent += EndScenarioHandler;
                foggyScenario.StartScenario(time);
                break;

            case WeatherStates.LowRain:
                weatherState = WeatherStates.LowRain;
                lowRainScenario.EndScenarioEvent += EndScenarioHandler;
                lowRainScenario.StartScenario(time);
                break;

            case WeatherStates.Storm:
                weatherState = WeatherStates.Storm;
                stormScenario.EndScenarioEvent += EndScenarioHandler;
                stormScenario.StartScenario(time);
                break;

            case WeatherStates.SandStorm:
                weatherState = WeatherStates.SandStorm;
                sandstormScenario.EndScenarioEvent += EndScenarioHandler;
                sandstormScenario.StartScenario(time);
                break;
        }
    }

    void StartDefaultScenario()
    {
        weatherState = WeatherStates.Sunny;
        sunnyScenario.EndScenarioEvent += EndDefaultScenario;
        // Sunny spells between other scenarios last 10 to 30 seconds.
        sunnyScenario.StartScenario(UnityEngine.Random.Range(10f, 30f));
    }

    void EndDefaultScenario()
    {
        sunnyScenario.EndScenarioEvent -= EndDefaultScenario;
        // The integer overload excludes 7, so the state is picked from enum values 2 to 6.
        StartScenario((WeatherStates)UnityEngine.Random.Range(2, 7));
    }
}
