/// <summary>
/// A two-value enum: Perspective is 0 and Orthographic 1.
/// </summary>
public enum QWQ
{
	Perspective,
	Orthographic
}
