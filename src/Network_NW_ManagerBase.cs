using UnityEngine;

/*
 * Runs the requests of one screen's API calls, one at a time, as coroutines on its object.
 * The screens start a request through the derived manager and poll IsAccessEnd().
 */
public class Network_NW_ManagerBase : MonoBehaviour
{
	/*
	 * 通信ステップ
	 */
	public enum eAccessStep
	{
		eInit = 0,		//! no request yet
		eAccess,		//! request running
		eEnd,			//! answer received and read
		eEnd_Error,		//! the request failed: no answer, or one that could not be read
	}

	/** @brief  現在の通信ステップ */
	public eAccessStep m_eAccessStep = eAccessStep.eInit;

	/**
	 * @brief   Sends the request and reads its answer; the access step ends in eEnd or eEnd_Error.
	 * @param   network  the request
	 */
	public void SetAccessDelegate(Network_NW_Base network)
	{
		StartCoroutine(network.Access(this));
	}

	/**
	 * @brief   True once the request has ended, read or failed: the screens wait on it and then go on.
	 */
	public bool IsAccessEnd()
	{
		return m_eAccessStep == eAccessStep.eEnd || m_eAccessStep == eAccessStep.eEnd_Error;
	}
}
