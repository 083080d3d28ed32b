/// <summary>
/// The two languages, English and Russian, in that order (0 and 1).
/// </summary>
public enum Languages
{
    English, Russian
}
