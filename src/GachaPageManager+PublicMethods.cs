/*
 * Public entry points that other objects call to drive this page's m_step state machine. Most of
 * them check the current step first, toggle UI objects, and then set the next step. Several act
 * only in enWaitPushButton, so taps that arrive during other steps are ignored. Other members
 * rotate the page lists, cycle the asset announcement pages, and map a draw ID to a page number.
 */
using System;
using UnityEngine;

partial class GachaPageManager
{
    public override void ChangeScene(string sceneName)
    {
        // Outside these two steps the scene-change request is dropped rather than queued.
        if ((m_step == enGachaPageStep.enWaitPushButton) || (m_step == enGachaPageStep.enWaitTicketKoukanDeteil))
        {
            OutScene(sceneName);
        }
    }




    public void OutScene(string sceneName)
    {
        m_nextSceneName = sceneName;

		// Only active objects play the out animation. The stored m_nextSceneName is used once the
		// page reaches enWaitOutAnimation.
		foreach (GameObject obj in m_outAnimObjects)
        {
			if(obj.activeInHierarchy)
			{
            	obj.GetComponent<AnimationController>().PlayOutAnimation();
			}
        }

        m_step = enGachaPageStep.enWaitOutAnimation;
    }

	//新しいWebView呼び出し#
    public void PushBanner(int id, string url)
	{
		if(m_step == enGachaPageStep.enWaitPushButton)
		{
			if (String.IsNullOrEmpty(url))
			{
				return;
			}
			// The webview object is created on first use and reused on later banners.
			if (m_webView == null)
			{
				m_webView = Instantiate(m_WebViewEventObj) as GameObject;
			}
			m_webView.SetActive(true);
			m_webView.GetComponent<Webview>().m_Url = url;
			m_step = enGachaPageStep.enWaitWebview;
			SoundManager.Instance.PlaySE(EnSE.Tap);
		}
	}


    public void ReloadGachaList()
    {
        m_step = enGachaPageStep.enChangeGroup;
    }

    public void OnGroupChange()
    {
        if(m_step == enGachaPageStep.enWaitPushButton)
        {
            m_groupChangeUI.SetActive(true);
            m_groupChangeManager.SetActive(true);
            m_step = enGachaPageStep.enGroupSelect;
            m_groupChangeManager.GetComponent<GroupChangeManager>().DispCursor();
        }
    }


    public void EndGroupChange()
    {
        m_groupChangeManager.SetActive(false);
        m_step = enGachaPageStep.enWaitPushButton;
    }

    public void SettingPageObj(int cnt)
    {
        GameObject tmp = null;
        GameObject tmp2 = null;

        // Each pass rotates both lists left by one, so cnt 1 on [A,B,C] gives [B,C,A]. m_pageAnim
        // is indexed by m_pageObj.Count and must hold at least that many entries.
        for (int j = 0;j < cnt;j ++)
        {
            tmp = m_pageObj[0];
            tmp2 = m_pageAnim[0];
            for (int i = 0;i < m_pageObj.Count - 1;i ++)
            {
                m_pageObj[i] = m_pageObj[i + 1];
                m_pageAnim[i] = m_pageAnim[i + 1];
            }
            m_pageObj[m_pageObj.Count - 1] = tmp;
            m_pageAnim[m_pageObj.Count - 1] = tmp2;
        }
    }
//2016/04/07 Asset Before
	public void CloseAssetAnnounce()
	{
		if( m_step == enGachaPageStep.enWaitAssetAnnounce )
		{
			m_assetAnnounce.SetActive(false);
			// Every announcement object is destroyed and the array is set to null, so the left and
			// right handlers must not run after this until the array is rebuilt.
			for(int i = 0;i < m_assetAnnounceObj.Length;i++)
			{
				Destroy( m_assetAnnounceObj[i] );
			}
			m_assetAnnounceObj = null;
			PopUpManager.Instance.DestroyPopUpBG();
			m_shopBtnCollider.enabled = true;
			m_commonObj.GetComponent<Common>().SetManagerObject(null);
			m_step = enGachaPageStep.enWaitAnnounceAPI;
		}
	}

	public void PushAssetAnnounceLeft()
	{
		SoundManager.Instance.PlaySE(0);
		m_assetAnnounceObj[m_assetAnnouncePage].GetComponent<AnimationController>().ReversePlayInAnimation();
		m_assetAnnounceObj[m_assetAnnouncePage].GetComponent<AssetInfomation>().ResetFlagOn();
		bool check = true;
		//NULLチェック処理
		while(check == true)
		{
			m_assetAnnouncePage--;
			if(m_assetAnnouncePage < 0)
			{
				m_assetAnnouncePage = m_assetAnnounceObj.Length - 1;
			}
			check = m_assetAnnounceObj[m_assetAnnouncePage].GetComponent<AssetInfomation>().PathNullCheak();
		}
		m_assetAnnounceObj[m_assetAnnouncePage].GetComponent<AssetInfomation>().ResetFlagOn();
		m_assetAnnounceObj[m_assetAnnouncePage].SetActive(true);
		m_assetAnnounceObj[m_assetAnnouncePage].GetComponent<AnimationController>().ReversePlayOutAnimation();
		m_step = enGachaPageStep.enWaitAssetAnimationAnnounce;
	}

	public void PushAssetAnnounceRihgt()
	{
		SoundManager.Instance.PlaySE(0);
        m_assetAnnounceObj[m_assetAnnouncePage].GetComponent<AnimationController>().PlayOutAnimation();
		m_assetAnnounceObj[m_assetAnnouncePage].GetComponent<AssetInfomation>().ResetFlagOn();
		bool check = true;
        //NULLチェック処理
        while (check == true)
        {
            m_assetAnnouncePage++;
            if(m_assetAnnouncePage >= m_assetAnnounceObj.Length)
            {
                m_assetAnnouncePage = 0;
            }
            check = m_assetAnnounceObj[m_assetAnnouncePage].GetComponent<AssetInfomation>().PathNullCheak();
        }
		m_assetAnnounceObj[m_assetAnnouncePage].GetComponent<AssetInfomation>().ResetFlagOn();
		m_assetAnnounceObj[m_assetAnnouncePage].SetActive(true);
		m_assetAnnounceObj[m_assetAnnouncePage].GetComponent<AnimationController>().PlayInAnimation();
		m_step = enGachaPageStep.enWaitAssetAnimationAnnounce;
	}


	public bool IsCanPush()
	{
		if(m_step == enGachaPageStep.enWaitPushButton)
		{
			return true;
		}
		return false;
	}

    public UIButton[] GetDass10Button()
    {
        // Returns the UIButton components of the second 10-button object of the first item that
        // has more than one. It returns null if there is none.
        DassParentManager parent = m_pageObj[m_pageNum].GetComponent<DassParentManager>();
        if (parent != null && parent.DassObjectList != null)
        {
            for (int j = 0; j < parent.DassObjectList.Count; j++)
            {
                DassMenuItem item = parent.DassObjectList[j].GetComponent<DassMenuItem>();
                if (item != null && item.m_dass10ButtonObjects != null && item.m_dass10ButtonObjects.Length > 1)
                {
                    return item.m_dass10ButtonObjects[1].GetComponents<UIButton>();
                }
            }
        }
        return null;
    }

	/// <summary>
	/// Used by other managers to hold this page idle and to release it back to waiting for input.
	/// </summary>
	public void WaitManager(bool isWait)
	{
		if(isWait == true)
		{
			m_step = enGachaPageStep.enWaitThisManager;
		}
		else
		{
			m_step = enGachaPageStep.enWaitPushButton;
		}
	}

	public void SetReturnPageNumber(int dassId)
	{
		int count = 0;
        for (int i = 0; i < m_pageObj.Count; i++ )
		{
			// count increases only for pages named with DassScrollParent, so the stored number
			// indexes those pages only. For [Top, DassScrollParentA, DassScrollParentB] with the
			// ID in B it stores 1. If the ID is not found, g_gachaPagenum is left unchanged.
			if(m_pageObj[i].name.IndexOf("DassScrollParent") != -1)
			{
				foreach( GameObject obj in m_pageObj[i].GetComponent<DassParentManager>().m_parentObject.GetChildren() )
				{
					if(obj.GetComponent<DassMenuItem>().m_dassId == dassId)
					{
						GameStateManager.g_gachaPagenum = count;
						return;
					}
				}
				count++;
			}
		}
		return;
	}
}
