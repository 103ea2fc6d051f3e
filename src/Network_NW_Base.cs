using System;
using System.Collections;
using UnityEngine;

/*
 * One API call: the derived class names its fields (SetFormParam) and reads the answer (Analysis).
 * The form is posted to GameDefine.g_serverPath_Api and the answer is a JSON object.
 */
public abstract class Network_NW_Base
{
	/** @brief  API name, for the log */
	private string m_apiName;
	/** @brief  form being sent */
	private WWWForm m_form;
	/** @brief  object GetInt/GetString read */
	private JSONObject m_mainJsonObj;

	protected abstract void InitNetwork();
	protected abstract void SetFormParam();
	protected abstract void Analysis(stReceivedApiData stData);

	/**
	 * @brief   The request as a coroutine of the manager: form, POST, answer, Analysis, end step.
	 */
	public IEnumerator Access(Network_NW_ManagerBase manager)
	{
		m_apiName = GetType().Name;
		InitNetwork();
		m_form = new WWWForm();
		SetFormParam();

		WWW www = new WWW(GameDefine.g_serverPath_Api, m_form);
		yield return www;

		if (!string.IsNullOrEmpty(www.error))
		{
			Debug.LogError(m_apiName + " : " + www.error);
			manager.m_eAccessStep = Network_NW_ManagerBase.eAccessStep.eEnd_Error;
			yield break;
		}
		DebugPrint_Normal(m_apiName + " : " + www.text);

		try
		{
			stReceivedApiData stData = new stReceivedApiData();
			stData.jsonApiData = new JSONObject(www.text);
			Analysis(stData);
			manager.m_eAccessStep = Network_NW_ManagerBase.eAccessStep.eEnd;
		}
		catch (Exception e)
		{
			Debug.LogError(m_apiName + " : " + e.Message);
			manager.m_eAccessStep = Network_NW_ManagerBase.eAccessStep.eEnd_Error;
		}
	}

	protected void SetApiName(string apiName)
	{
		m_apiName = apiName;
	}

	// The last argument is false at every call that gives it, and changes nothing here.
	protected void AddField(string key, string value, bool b = true)
	{
		m_form.AddField(key, value);
	}

	protected void AddField(string key, int value)
	{
		m_form.AddField(key, value);
	}

	protected void DebugPrint_Normal(string msg)
	{
		Debug.Log(msg);
	}

	protected void SetMainJsonObj(JSONObject obj)
	{
		m_mainJsonObj = obj;
	}

	/** @brief  A number field of the main object; 0 when it is absent. */
	protected int GetInt(string key)
	{
		JSONObject field = m_mainJsonObj.GetField(key);
		return field == null ? 0 : field.i;
	}

	/** @brief  A text field of the main object; null when it is absent. */
	protected string GetString(string key)
	{
		JSONObject field = m_mainJsonObj.GetField(key);
		return field == null ? null : field.str;
	}
}
