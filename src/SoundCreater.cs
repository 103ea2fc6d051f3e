/*
 * On Start, loads the music for the current live and sets voice volume to 70% of the user setting.
 * The song number comes from GameStateManager.g_LiveData when it is nonzero.
 */
using UnityEngine;


public class SoundCreater : MonoBehaviour
{
    public int m_soundNum = 0;

    void Start()
    {
        if (GameStateManager.g_LiveData.SongNo != 0)
        {
            m_soundNum = GameStateManager.g_LiveData.SongNo;
        }

        Creater();
        SoundManager.Instance.SetVoiceVolume(SoundManager.Instance.volume.Voice * 0.7f);
    }
    void Update()
    {
    }

    private void Creater()
    {
        SoundManager.Instance.LoadMusic(m_soundNum);
    }
}
