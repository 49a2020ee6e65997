/// <summary>
/// Game state shared between scripts.
/// </summary>
public static class GameDate
{
    // False until a round starts.
    public static bool GameReady = false;
}
