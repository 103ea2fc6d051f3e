/*
 * Coroutine that collects popup messages from GachaMenu_NW_Manager's add-info list for the current
 * g_sendDassId and pressed button type. It shows them one at a time as yes/no popups, polling
 * PopUpManager each frame. It finishes by putting m_step back to enWaitPushButton, and while it
 * runs the step is enWaitPopupList.
 */
using System;
using System.Collections;

partial class GachaPageManager
{
	private IEnumerator AddInfoPopup()
    {
        m_step = enGachaPageStep.enWaitPopupList;
        enGachaType type = m_pushedGachaButton;
		System.Collections.Generic.List<string> strings = new System.Collections.Generic.List<string>();
        if (GachaMenu_NW_Manager.GetInst().GetDassAddInfoList() != null)
		{
			foreach (var w in GachaMenu_NW_Manager.GetInst().GetDassAddInfoList())
			{
				if( string.IsNullOrEmpty( w.m_popupMessage ))
				{
					continue;
				}
				// An entry applies only when its m_dassID array contains g_sendDassId. m_dassType
				// 0 matches both button types, 1 matches only enDass and 2 matches only
				// en10RenDass.
				if(Array.IndexOf(w.m_dassID , GameStateManager.g_sendDassId) >= 0)
				{
					switch(type)
					{
					case enGachaType.enDass:
						if( w.m_dassType == 0 || w.m_dassType == 1 )
						{
							strings.Add( w.m_popupMessage );
						}
						break;
					case enGachaType.en10RenDass:
						if( w.m_dassType == 0 || w.m_dassType == 2 )
						{
							strings.Add( w.m_popupMessage );
						}
						break;
					}
				}
			}
        }
		if(strings == null || (strings.Count <= 0) )
		{
            m_pushedGachaButton = type;
			m_step = enGachaPageStep.enWaitPushButton;
			yield break;
		}

		// Waits one frame before the first popup is created.
		yield return null;

		int popup = 0;
        PopUpManager.Instance.Create(PopupConst.PopUpType.ONE_BUTTON, PopupConst.NONE_RETURN, false);
		PopUpManager.Instance.ChangeLabel(strings[popup]);
		PopUpManager.Instance.ChangeButtonType(PopupConst.ButtonType.YESNO);

		while(popup < strings.Count)
		{
            // A return value of 1 advances to the next message; with 2 messages, two answers of 1
            // raise popup to 2, which ends the loop without creating another popup. A return value
            // of 0 cancels, clears g_nJurenUseTicketCost and leaves m_pushedGachaButton untouched.
            if (PopUpManager.Instance.m_returnData == 1)
			{
				popup++;
				if(popup != strings.Count )
				{
					PopUpManager.Instance.Create(PopupConst.PopUpType.ONE_BUTTON, PopupConst.NONE_RETURN, false);
					PopUpManager.Instance.ChangeLabel(strings[popup]);
					PopUpManager.Instance.ChangeButtonType(PopupConst.ButtonType.YESNO);
				}
			}
			else if (PopUpManager.Instance.m_returnData == 0)
			{
				m_step = enGachaPageStep.enWaitPushButton;
				GameStateManager.g_nJurenUseTicketCost = 0;
				yield break;
			}
			yield return null;
		}
		
        m_pushedGachaButton = type;
        m_step = enGachaPageStep.enWaitPushButton;
	}
}
