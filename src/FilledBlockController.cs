/// <summary>
/// A block filled with ground, where an item can lie.
/// </summary>
public class FilledBlockController : BlockController
{
}
