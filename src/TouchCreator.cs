/// <summary>
/// A fake touch kept by CornerButtons; nothing is called on it.
/// </summary>
public class TouchCreator
{
}
