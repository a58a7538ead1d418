/// <summary>
/// Declares an empty internal class with no members.
/// </summary>
internal class GameCenter
{
}
