/*
 * Sends one tutorial step for the current aol_id. SetParam must be called before the form is
 * built. The step comes from step or simpliyStep according to the type, and any other type sends
 * the type alone.
 */
using UnityEngine;


public class SetTutorialStep_NW : Network_NW_Base
{
    TutorialData m_settingData;

	public SetTutorialStep_NW()
	{
	}

    public void SetParam(TutorialData data)
    {
        m_settingData = data;
    }

	protected override void InitNetwork()
	{
	}

	protected override void SetFormParam()
	{
		DebugPrint_Normal("SetTutorialStep_NW : START");

		AddField("api_ver",		""+GameDefine.sc_iAPIVersion, false);
		AddField("page",		"tutorial", false);
		AddField("func",		"tutorial_set_step", false);
        AddField("aol_id", GameStateManager.GetAolId());
        AddField("type", (int)m_settingData.type);

        if (m_settingData.type == ETutorialType.eStartUp)
        {
            AddField("step", (int)m_settingData.step);
        }
        else if (m_settingData.type == ETutorialType.eSimplify)
        {
            AddField("step", (int)m_settingData.simpliyStep);
        }
	}

	protected override void Analysis(stReceivedApiData stData)
	{
		// The response is only set as the main JSON object; no field is read from it.
		SetMainJsonObj(stData.jsonApiData);
	}
}
