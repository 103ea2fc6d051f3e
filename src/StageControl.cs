/*
 * Keeps each stage_light object's "Take 001" animation in step with the song by setting the clip
 * time from SoundControl.m_time every frame. Playback speed is 0, so the clip never advances on
 * its own. Child renderers whose local x scale is 0.1 or less are hidden.
 */
using UnityEngine;

public class StageControl : MonoBehaviour
{
    private const float FPS = 30.0f;

    public GameObject[] stagesLightObject;

    private SoundControl m_soundParentData;

    private Animation[] m_anim;



    void Start()
    {
        stagesLightObject = GameObject.FindGameObjectsWithTag("stage_light");

        if (stagesLightObject != null)
        {
            m_anim = new Animation[stagesLightObject.Length];
            for (int i = 0; i < stagesLightObject.Length; i++)
            {
                // Every object tagged stage_light must carry an Animation component with a clip
                // named "Take 001".
                m_anim[i] = stagesLightObject[i].GetComponent<Animation>();
                m_anim[i].Play("Take 001");
                m_anim[i]["Take 001"].speed = 0;
            }
        }

        m_soundParentData = GameObject.FindGameObjectWithTag("sound_parent").gameObject.GetComponent<SoundControl>();
    }
    void Update()
    {
        if (stagesLightObject == null)
        {
            return;
        }

        for (int i = 0; i < stagesLightObject.Length; i++)
        {
            if (m_anim[i].isPlaying)
            {
                m_anim[i]["Take 001"].time = m_soundParentData.m_time;
                m_anim[i].Play("Take 001");
                // The time is snapped down to a 30 fps frame. An m_time of 1.25 gives floor(37.5)
                // / 30 = 37 / 30, about 1.2333 s, and this value, written after Play, is the one
                // left in the state.
                m_anim[i]["Take 001"].time = Mathf.Floor(m_soundParentData.m_time * FPS) / FPS;
                m_anim[i]["Take 001"].speed = 0;

                foreach (Renderer r in stagesLightObject[i].GetComponentsInChildren<Renderer>())
                {
                    // A renderer whose local x scale is animated to 0.1 or below is disabled for
                    // that frame, and otherwise re-enabled.
                    if (r.gameObject.transform.localScale.x <= 0.1f)
                    {
                        r.enabled = false;
                    }
                    else
                    {
                        r.enabled = true;
                    }
                }
            }
        }
    }
}
