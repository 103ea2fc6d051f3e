/// <summary>
/// Gets the player's janken record (wins in all and the most in a row).
/// </summary>
public class JankenGacha_NW_JankenScore : Network_NW_Base
{
	stJankenScoreResult m_result;

	public stJankenScoreResult GetResult()
	{
		return m_result;
	}

	protected override void InitNetwork()
	{
	}

	protected override void SetFormParam()
	{
		DebugPrint_Normal("JankenGacha_NW_JankenScore : START");

		AddField("api_ver",		""+GameDefine.sc_iAPIVersion, false);
		AddField("page",		"janken", false);
		AddField("func",		"janken_score", false);
		AddField("aol_id", GameStateManager.GetAolId());
	}

	protected override void Analysis(stReceivedApiData stData)
	{
		SetMainJsonObj(stData.jsonApiData);
		m_result.m_totalWin = GetInt("TOTAL_WIN");
		m_result.m_maxWin = GetInt("MAX_WIN");
	}
}
