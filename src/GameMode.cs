/// <summary>
/// An enumeration of game modes that declares no values.
/// </summary>
public enum GameMode
{
}
