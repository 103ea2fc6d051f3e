/*
 * Fetches the player's tutorial progress for the current aol_id and exposes it through
 * GetResultType and GetTutorialData. SetFormParam builds the request. Analysis reads TYPE and
 * COUNT from the top-level JSON, then walks LIST and fills step or simpliyStep for each entry
 * according to its type. Until a response with LIST has been analysed, the result type is 0 and
 * the array is null.
 */
using UnityEngine;


public class GetTutorialStep_NW : Network_NW_Base
{
    TutorialData[] m_tutorialSteps;
    int m_resultType;

	public GetTutorialStep_NW()
	{
	}

    public TutorialData[] GetTutorialData()
    {
        return m_tutorialSteps;
    }

    public int GetResultType()
    {
        return m_resultType;
    }

	protected override void InitNetwork()
	{
	}

	protected override void SetFormParam()
	{
		DebugPrint_Normal("GetTutorialStep_NW : START");

		AddField("api_ver",		""+GameDefine.sc_iAPIVersion, false);
		AddField("page",		"tutorial", false);
		AddField("func",		"tutorial_get_step", false);
        AddField("aol_id", GameStateManager.GetAolId());
	}

	protected override void Analysis(stReceivedApiData stData)
	{
		SetMainJsonObj(stData.jsonApiData);

        JSONObject list = stData.jsonApiData.GetField("LIST");

        // With no LIST, the method returns before TYPE is read, so the result type stays 0 and
        // GetTutorialData returns null.
        if (list == null)
            return;

        m_resultType = GetInt("TYPE");


        int listLength = GetInt("COUNT");

        m_tutorialSteps = new TutorialData[listLength];

        for (int i = 0; i < listLength; ++i)
        {
            TutorialData d = new TutorialData();

            // The main JSON object is switched to each list entry so GetInt reads that entry's
            // fields; it is not restored afterwards.
            SetMainJsonObj(list[i]);

            d.type = (ETutorialType)GetInt("TYPE");

            if (d.type == ETutorialType.eStartUp)
            {
                d.step = (ETutorialStep)GetInt("STEP");
            }
            else if (d.type == ETutorialType.eSimplify)
            {
                d.simpliyStep = (ETutorialSimpliyStep)GetInt("STEP");
            }

            m_tutorialSteps[i] = d;
        }
	}
}
