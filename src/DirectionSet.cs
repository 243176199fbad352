/// <summary>
/// A plain enum of three values: Left is 0, Right 1, None 2.
/// </summary>
public enum DirectionSet
{
	Left,
	Right,
	None
}
