using UnityEngine;

/// <summary>
/// A part of the scene that WeatherController hands to its scenarios.
/// </summary>
public class MyRainScript : MonoBehaviour
{
}
