/// <summary>
/// The two directions a scroll can run: horizontal or vertical.
/// </summary>
public enum ScrollType
{
    Horizontal,
    Vertical
}
