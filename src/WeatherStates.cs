/// <summary>
/// Cloudy to SandStorm are 2 to 6, the range WeatherController picks from.
/// </summary>
public enum WeatherStates
{
    NONE, Sunny, Cloudy, Foggy, LowRain, Storm, SandStorm
}
