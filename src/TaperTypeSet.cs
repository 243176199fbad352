/// <summary>
/// A plain enum of three values, numbered 0 to 2 in declared order.
/// </summary>
public enum TaperTypeSet
{
	ManualClick,
	TaperTurn,
	AutoToTaper
}
