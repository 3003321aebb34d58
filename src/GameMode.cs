/// <summary>
/// The play mode held by GameModeManager.
/// </summary>
public enum GameMode
{
    SinglePlayer,
    MultiPlayer
}
