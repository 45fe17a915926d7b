/// <summary>
/// Three named values, Normal, Start and End, numbered 0 to 2 in that order.
/// </summary>
public enum TargetEntityEnum
{
    Normal,
    Start,
    End,
}
