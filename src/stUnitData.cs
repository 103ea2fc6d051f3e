/// <summary>
/// One member slot of a unit (deck); id is the member's id, also the id of its name in the text
/// table (SystemGlobalText category 4).
/// </summary>
public struct stUnitData
{
	public int id;
}
