/// <summary>
/// The judgement counts of the live being played, handed on to the result screen.
/// </summary>
public struct stResultData
{
	public int UltimateCount;
	public int perfectCount;
	public int exCount;
	public int greateCount;
	public int goodCount;
	public int badCount;
	public int missCount;
}
