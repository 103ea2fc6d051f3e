/*
 * Plays a camera animation loaded from a binary key file. Init uses Marshal to parse the header,
 * the offset table and every object's key records out of
 * LiveAssetDownLoad.g_liveModelData.cameraData, keeping the keys of kind 0 and kind 1 objects.
 * Each Update then picks a key index from the music time at 30 keys per second and writes that
 * key's position, rotation and field of view to m_camera. Start runs Init before the first Update,
 * which reads m_ObjKey and m_ParentObjKey[0].
 */
using UnityEngine;
using System;
using System.Runtime.InteropServices;

public class Moani : MonoBehaviour
{
    //! ステージ位置
    public int m_stageNo = 0;

    //! MAFヘッダ構造体
    [StructLayout(LayoutKind.Sequential)]
    struct MAFHEADER
    {
        /// <summary>
        /// Sequential layout makes this header 8 bytes (1+1+2+2+2). Init reads it from the start of
        /// the file, and the offset table follows at byte 8.
        /// </summary>
        public byte m_Version;		//! バージョン
        public byte m_Endian;		//! エンディアン
        public ushort m_Reserved;	//! 予備
        public short m_FrameLen;	//! フレーム長
        public short m_ObjLen;		//! オブジェクト数
    };

    //! オブジェクトヘッダ構造体
    [StructLayout(LayoutKind.Sequential)]
    struct MAFOBJHEAD
    {
        /// <summary>
        /// Sequential layout makes this 12 bytes (2+2+2+1+1+4), and an object's key records start
        /// right after it.
        /// </summary>
        public short m_ParentNo;	//! 親オブジェクト番号
        public short m_BaseNo;		//! 基準オブジェクト番号
        public ushort m_KeyLen;		//! キー数
        public byte m_Kind;		    //! オブジェクト種類
        public byte m_Flag;		    //! フラグ・予備
        public uint m_Param;		//! 予備
    };

    //! オブジェクトキーヘッダ構造体
    [StructLayout(LayoutKind.Sequential)]
    struct MAFOBJKEYHEAD
    {
        public ushort m_Frame;		//! フレーム
        public ushort m_Reserved;	//! 予備
    };

    //! オブジェクトキー構造体（FoV,DepthOfFieldあり）
    [StructLayout(LayoutKind.Sequential)]
    struct MAFOBJKEY_FC
    {
        /// <summary>
        /// With a 4 byte key header, three Vector3 and four floats, this record is 56 bytes. Init
        /// steps through an object's keys in 56 byte strides.
        /// </summary>
        public MAFOBJKEYHEAD sHead;	//! キーヘッダ
        public Vector3 m_sPos;		//! 移動
        public Vector3 m_sRot;		//! 回転
        public Vector3 m_sScale;	//! 拡縮
        public float m_Visible;		//! 可視
        public float m_Fov;			//! 画角
        public float m_DofA;		//! 被写界深度Ａ
        public float m_DofZ;		//! 被写界深度Ｚ
    };

    //! オブジェクトキー構造体（UVあり）
    [StructLayout(LayoutKind.Sequential)]
    struct MAFOBJKEY_O
    {
        public MAFOBJKEYHEAD sHead;	//! キーヘッダ
        public Vector3 m_sPos;		//! 移動
        public Vector3 m_sRot;		//! 回転
        public Vector3 m_sScale;	//! 拡縮
        public float m_Visible;		//! 可視
        public Vector2 m_sUV;		//! ＵＶ
    };

    //! オブジェクトキー構造体（Target,FoV,DepthOfFieldあり）
    [StructLayout(LayoutKind.Sequential)]
    struct MAFOBJKEY_TC
    {
        public MAFOBJKEYHEAD sHead;	//! キーヘッダ
        public Vector3 m_sPos;		//! 移動
        public float   m_Rol;		//! ロール
        public Vector3 m_sScale;	//! 拡縮
        public float m_Visible;		//! 可視
        public float m_Fov;			//! 画角
        public float m_DofA;		//! 被写界深度Ａ
        public float m_DofZ;		//! 被写界深度Ｚ
    };

    //! オブジェクトオフセット構造体
    [StructLayout(LayoutKind.Sequential)]
    struct MAFOFFSET
    {
        public uint m_Return;	            //! 戻り値へのオフセット
        /// <summary>
        /// Because this field is a managed array, the table is not read with PtrToStructure. Init
        /// fills it one value at a time with Marshal.ReadInt32 instead.
        /// </summary>
        public uint[] m_Object;	    //! オブジェクト数分のオフセット
    }

    //! 戻り値ヘッダ
    [StructLayout(LayoutKind.Sequential)]
    struct MAFRETURNHEAD
    {
        ushort m_KeyLen;			//! キー数
        ushort m_Reserved;			//! 予備
    };

    //! 戻り値キー
    [StructLayout(LayoutKind.Sequential)]
    struct MAFRETURNKEY
    {
        ushort m_Frame;				//! フレーム
        ushort m_Value;				//! 値
    };

    /*! オブジェクト種類 */
    public enum eMAFOBJ
    {
        eMAFOBJKIND_OBJ = 0,        //! オブジェクト
        eMAFOBJKIND_FCAM,          //! カメラ
        eMAFOBJKIND_TCAM,          //! カメラ2
        eMAFOBJKIND_FLIG,          //! フレームライト
        eMAFOBJKIND_TLIG,          //! フレームライト
        eMAFOBJKIND_ALIG,          //! フレームライト

        _eMAFOBJKIND_SUU,
    };

    MAFHEADER m_header;
    MAFOFFSET m_offsetTable;

    /// <summary>
    /// Keys of the kind 1 object, one per frame, indexed directly by the frame number in Update.
    /// </summary>
    MAFOBJKEY_FC[] m_ObjKey;
    /// <summary>
    /// Keys of the kind 0 object. Update uses only key 0, as a fixed offset for the camera
    /// position.
    /// </summary>
    MAFOBJKEY_FC[] m_ParentObjKey;
    MAFOBJKEY_O[] m_targetKey;

    bool m_play;

    public Camera m_camera;

    //! 今の時間
    float m_frame;
    float m_tmpFrame;
    int m_cameraKeyNum;

    float m_tmpTargetFrame;
    int m_targetKeyNum;

    Vector3 m_targetPos;

    int m_cameraObjNo;

    int m_objKeyCount;

    float m_cameraDefFov;

    private SoundControl m_soundData;

    void Start()
    {
        Reset();
        Init();
        m_play = true;
    }

    //! Reset
    public void Reset()
    {
        m_frame = 0;
        m_tmpFrame = 0;
        m_tmpTargetFrame = 0;
        m_play = false;
    }


    // Update is called once per frame
    void Update()
    {
        if (m_play == true)
        {
            // 1 / (1000 / 30) * 1000 equals 30, so these counters advance 30 frames per second. At
            // a deltaTime of 0.05, each one gains 1.5.
            m_frame += (1.0f / (1000.0f / 30.0f)) * 1000.0f * Time.deltaTime;
            m_tmpFrame += (1.0f / (1000.0f / 30.0f)) * 1000.0f * Time.deltaTime;
            m_tmpTargetFrame += (1.0f / (1000.0f / 30.0f)) * 1000.0f * Time.deltaTime;
        }


        // m_frame is recomputed from the music time every frame. Example: a music time of 2.5 s
        // gives floor(75) = frame 75. For motionType 0 the frame follows the song directly. Other
        // types wrap with % 1476, so frame 1476 maps back to 0, and they stay at frame 0 until
        // SoundControl's time passes 0.
        switch (GameStateManager.g_LiveData.motionType)
        {
            case 0:
                m_frame = Mathf.Floor((SoundManager.Instance.GetMusicTime() * 30.0f));
                break;
            default:

                if (m_soundData.m_time > 0.0f)
                {
                    m_frame = Mathf.Floor(SoundManager.Instance.GetMusicTime() * 30.0f) % 1476.0f;
                }
                else
                {
                    m_frame = 0.0f;
                }
                break;
        }


        // Past the last key the method returns early, so the camera keeps the pose from the last
        // key it was given.
        if (m_frame >= m_ObjKey.Length)
        {
            return;
        }
        else if (m_frame < 0.0f)
        {
            m_frame = 0.0f;
        }


        // Key units are divided by 100 and x is mirrored, and key 0 of the kind 0 object is added
        // with its y and z swapped. Example: key (200, 50, 300) with parent key (0, 100, 400)
        // gives (-2, 0.5 + 4, 3 - 1) = (-2, 4.5, 2).
        m_camera.transform.localPosition = new Vector3(-(m_ObjKey[(int)m_frame].m_sPos.x) / 100.0f, (m_ObjKey[(int)m_frame].m_sPos.y) / 100.0f + m_ParentObjKey[0].m_sPos.z / 100.0f, (m_ObjKey[(int)m_frame].m_sPos.z) / 100.0f - m_ParentObjKey[0].m_sPos.y / 100.0f);
        // Rotations are stored in radians. x is negated and y is subtracted from 180 degrees, so a
        // key with zero rotation gives Euler angles (0, 180, 0).
        Quaternion rotation = Quaternion.Euler(-m_ObjKey[(int)m_frame].m_sRot.x * Mathf.Rad2Deg, 180.0f - m_ObjKey[(int)m_frame].m_sRot.y * Mathf.Rad2Deg, m_ObjKey[(int)m_frame].m_sRot.z * Mathf.Rad2Deg);
        m_camera.transform.localRotation = rotation;

        // The key's field of view is also in radians, so 0.7854 becomes about 45 degrees.
        m_camera.fieldOfView = m_ObjKey[(int)m_frame].m_Fov * Mathf.Rad2Deg;

    }

    //! 初期化
    public void Init()
    {
        // A SongNo of 0 leaves the inspector's m_stageNo as it is.
        if (GameStateManager.g_LiveData.SongNo != 0)
        {
            m_stageNo = GameStateManager.g_LiveData.SongNo;
        }

        TextAsset data = LiveAssetDownLoad.g_liveModelData.cameraData;

        int headSize = Marshal.SizeOf(typeof(MAFHEADER));

        byte[] aryByte = data.bytes;

        // The header bytes are copied into unmanaged memory so PtrToStructure can build the
        // struct. The finally block frees that memory even if the copy throws, for example on a
        // file shorter than 8 bytes.
        IntPtr ptr = Marshal.AllocHGlobal(headSize);
        try
        {
            Marshal.Copy(aryByte, 0, ptr, headSize);
            m_header = (MAFHEADER)Marshal.PtrToStructure(ptr, typeof(MAFHEADER));
        }
        finally
        {
            if (IntPtr.Zero != ptr) Marshal.FreeHGlobal(ptr);
        }

        m_soundData = GameObject.FindGameObjectWithTag("sound_parent").GetComponent<SoundControl>();


        // The table holds one uint for m_Return plus one per object, read from byte 8. With an
        // m_ObjLen of 3, that is 4 + 12 = 16 bytes.
        headSize = Marshal.SizeOf(typeof(uint)) + Marshal.SizeOf(typeof(uint)) * m_header.m_ObjLen;

        m_offsetTable = new MAFOFFSET();
        m_offsetTable.m_Object = new uint[m_header.m_ObjLen];
        ptr = Marshal.AllocHGlobal(headSize);
        Marshal.Copy(aryByte, Marshal.SizeOf(typeof(MAFHEADER)), ptr, headSize);

        m_offsetTable.m_Return = (uint)Marshal.ReadInt32(ptr, 0);

        for (int i = 0; i < m_header.m_ObjLen; i++)
        {
            m_offsetTable.m_Object[i] = (uint)Marshal.ReadInt32(ptr, Marshal.SizeOf(typeof(uint)) + Marshal.SizeOf(typeof(uint)) * i);
        }
        Marshal.FreeHGlobal(ptr);

        for (int i = 0; i < m_header.m_ObjLen; i++)
        {
            headSize = Marshal.SizeOf(typeof(MAFOBJHEAD));

            ptr = Marshal.AllocHGlobal(headSize);
            Marshal.Copy(aryByte, (int)m_offsetTable.m_Object[i], ptr, headSize);

            MAFOBJHEAD tmpObjHead = (MAFOBJHEAD)Marshal.PtrToStructure(ptr, typeof(MAFOBJHEAD));
            Marshal.FreeHGlobal(ptr);

            // Kind 0 objects fill m_ParentObjKey and kind 1 objects fill m_ObjKey, and other kinds
            // are skipped. When several objects share a kind, the last one read wins.
            // m_cameraObjNo and m_cameraKeyNum describe the last kind 0 or kind 1 object read.
            if (tmpObjHead.m_Kind == 0)
            {
                m_cameraObjNo = i;
                m_cameraKeyNum = tmpObjHead.m_KeyLen;

                int objKeySize = Marshal.SizeOf(typeof(MAFOBJKEY_FC));
                m_ParentObjKey = new MAFOBJKEY_FC[m_cameraKeyNum];

                for (int j = 0; j < m_cameraKeyNum; j++)
                {
                    ptr = Marshal.AllocHGlobal(objKeySize);
                    // Key j sits at the object's offset + 12 + 56 * j. For an object at byte 100,
                    // key 2 starts at 100 + 12 + 112 = 224.
                    Marshal.Copy(aryByte, (int)(m_offsetTable.m_Object[m_cameraObjNo] + Marshal.SizeOf(typeof(MAFOBJHEAD)) + objKeySize * j), ptr, objKeySize);

                    m_ParentObjKey[j] = (MAFOBJKEY_FC)Marshal.PtrToStructure(ptr, typeof(MAFOBJKEY_FC));
                    Marshal.FreeHGlobal(ptr);
                }
            }
            // カメラだったら
            else if (tmpObjHead.m_Kind == 1)
            {
                m_cameraObjNo = i;
                m_cameraKeyNum = tmpObjHead.m_KeyLen;

                int objKeySize = Marshal.SizeOf(typeof(MAFOBJKEY_FC));
                m_ObjKey = new MAFOBJKEY_FC[m_cameraKeyNum];
                m_objKeyCount = 0;

                for (int j = 0; j < m_cameraKeyNum; j++)
                {
                    ptr = Marshal.AllocHGlobal(objKeySize);
                    // Same key layout and offset arithmetic as the kind 0 keys above.
                    Marshal.Copy(aryByte, (int)(m_offsetTable.m_Object[m_cameraObjNo] + Marshal.SizeOf(typeof(MAFOBJHEAD)) + objKeySize * j), ptr, objKeySize);

                    m_ObjKey[j] = (MAFOBJKEY_FC)Marshal.PtrToStructure(ptr, typeof(MAFOBJKEY_FC));
                    Marshal.FreeHGlobal(ptr);
                    m_objKeyCount++;
                }
            }
        }
    }

    /// <summary>
    /// The next Update overwrites a frame set here, because it recomputes m_frame from the music
    /// time.
    /// </summary>
    public void SetFrame(int frame)
    {
        m_frame = frame;
    }

    public void SetCamera(Camera camera)
    {
        m_camera = camera;
    }

    public float GetNowFrame()
    {
        return m_frame;
    }

    public bool IsPlay()
    {
        return m_play;
    }

    public void Play()
    {
        m_play = true;
    }
}
