/*
 * A plain enum of three values: BACKGROUND 0, HEAD 1, SHADOW 2.
 */
namespace LineCustomization
{
	public enum ColorType
	{
		BACKGROUND,
		HEAD,
		SHADOW
	}
}
