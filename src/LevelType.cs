/// <summary>
/// How a level's background scrolls: not at all, across two positions or across three.
/// </summary>
public enum LevelType
{
    Cut,
    TwoMove,
    ThreeMove
}
