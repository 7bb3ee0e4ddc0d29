/// <summary>
/// Names one game state, Game, whose underlying value is zero.
/// </summary>
public enum GameState
{
    Game
}
