/// <summary>
/// Carries the chosen character (1-based) from the select screen to the level.
/// </summary>
public static class StaticClass {

    public static int characterIndex;
}
