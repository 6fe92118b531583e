/*
 * Builds victim groups and follows them through the spawn system. On each enable it maps the fixed
 * replace types to their categories and assigns BANKER, DENTIST, GEEK and SPORT one-to-one, at
 * random, to TYPE_A through TYPE_D. SendVictimWave turns an array of character types into a
 * CharacterGroup with positions, virgin flags and afraid attitudes. It then alerts the player,
 * records the group index and hands the group to SpawnGroupManager. The spawn start and end
 * callbacks react only to recorded indices: they play a voice on start, and on end they raise an
 * arrival alert and forget the index.
 */
using UnityEngine;
using System.Collections.Generic;

public class VictimWaveManager : MonoBehaviour
{
    public GameObject                               m_oWaveAnnouce;
    public GameObject                               m_oFinalGame;
    /// <summary>
    /// Static access point, set in Awake and cleared in OnDestroy.
    /// </summary>
    public static VictimWaveManager                 m_sVictimWaveManager;
    private bool                                    m_bCancelNextAutorestart;
    private bool                                    m_bCancelNextFinaleScreen;
    
    /// <summary>
    /// Members are laid out three per column, 14 units apart along y; each further column sits 20
    /// units back along x.
    /// </summary>
    private const int                               I_GROUP_WIDE = 3;
    private const float                             F_GROUP_WIDE = 14;
    
    private AllButtonActivation                     m_oAllButonActivation = new AllButtonActivation();
    /// <summary>
    /// Indices of groups sent from here whose spawn has not yet ended.
    /// </summary>
    private HashSet<int>                            m_oVictimGroupIndex = new HashSet<int>();

    [HideInInspector]
    public Dictionary<VictimReplaceType, VictimCategory>    m_oVictimCategoryCorrespondence = new Dictionary<VictimReplaceType, VictimCategory>();
    private VictimCategory[]                                m_oVictimCategory    = { VictimCategory.BANKER,VictimCategory.DENTIST,VictimCategory.GEEK,VictimCategory.SPORT };
    public virtual void OnEnable()
    {
		// Subscription to SpawnGroupManager waits for the first-update event. The handler
		// unsubscribes itself, so it runs once per enable.
		FirstUpdate.m_oOnFirstUpdate += OnFirstUpdate;
        // Runs on every enable, so the A–D category assignment is redrawn each time.
        InitRandomType();
    }

	private void OnFirstUpdate()
    {
        SpawnGroupManager.m_sInstance.m_oGroupSpawnStartCallback += OnStartSpawnGroup;
        SpawnGroupManager.m_sInstance.m_oGroupSpawnEndCallback += OnEndSpawnGroup;
		FirstUpdate.m_oOnFirstUpdate -= OnFirstUpdate;
	}

    void OnDisable()
    {
        // The spawn manager may already be gone on disable, hence the null check.
        if (SpawnGroupManager.m_sInstance != null)
        {
            SpawnGroupManager.m_sInstance.m_oGroupSpawnStartCallback -= OnStartSpawnGroup;
            SpawnGroupManager.m_sInstance.m_oGroupSpawnEndCallback -= OnEndSpawnGroup;
        }
    }

    void Awake()
    {
        m_sVictimWaveManager = this;
    }

    void OnDestroy()
    {
        m_sVictimWaveManager = null;
    }

    private void InitRandomType()
    {
        // Clear is required because Dictionary.Add throws on a duplicate key, which would happen
        // on the second enable.
        m_oVictimCategoryCorrespondence.Clear();
        m_oVictimCategoryCorrespondence.Add(VictimReplaceType.FIRST_TYPE,VictimCategory.GENERIC);
        m_oVictimCategoryCorrespondence.Add(VictimReplaceType.TYPE_DOG, VictimCategory.DOG);
        m_oVictimCategoryCorrespondence.Add(VictimReplaceType.TYPE_TOURIST, VictimCategory.TOURIST);

        // Each pick is removed from this working copy. The four draws therefore give four distinct
        // categories and exhaust the list; Random.Range with ints excludes its upper bound.
        List<VictimCategory> ListVictimCategory = new List<VictimCategory>(m_oVictimCategory);

        // Generate random region & category
        VictimCategory type = ListVictimCategory[Random.Range(0,ListVictimCategory.Count)];
        m_oVictimCategoryCorrespondence.Add(VictimReplaceType.TYPE_A, type);
        ListVictimCategory.Remove(type);

        type = ListVictimCategory[Random.Range(0,ListVictimCategory.Count)];
        m_oVictimCategoryCorrespondence.Add(VictimReplaceType.TYPE_B, type);
        ListVictimCategory.Remove(type);

        type = ListVictimCategory[Random.Range(0,ListVictimCategory.Count)];
        m_oVictimCategoryCorrespondence.Add(VictimReplaceType.TYPE_C, type);
        ListVictimCategory.Remove(type);

        type = ListVictimCategory[Random.Range(0,ListVictimCategory.Count)];
        m_oVictimCategoryCorrespondence.Add(VictimReplaceType.TYPE_D, type);
        ListVictimCategory.Remove(type);
    }

    public List<CharacterType> GetCharcterTypeFromVictimCategory(VictimCategory oVictimCategory)
    {
        List<CharacterType> oCharacterListType = new List<CharacterType>();
        foreach (var Row in VictimDataBase.Instance.Rows)
        {
            // VICTTM_STARVING is excluded even when its category matches.
            if (Row.Value._VictimCat == oVictimCategory && Row.Key != CharacterType.VICTTM_STARVING)
            {
                oCharacterListType.Add(Row.Key);
            }
        }
        return oCharacterListType;
    }
    public void SendVictimWave(CharacterType[] oCharacterInMailBox, int iNbVirgin, int iNbBehaveRunAway, int iNbBehaveFightBack, float fDelayInHour)
    {
        // Create a character group with those characters and some spawn parameters
        if (oCharacterInMailBox.Length > 0)
        {
            // An empty array sends nothing. This also keeps the modulo below from dividing by
            // zero.
            CharacterGroup oCharacterGroup = new CharacterGroup();
            oCharacterGroup.m_oCharacterArriving = new List<CharacterArriving>();
            for (int i = 0; i < oCharacterInMailBox.Length; i++)
            {
                CharacterArriving oCharacterArriving = new CharacterArriving();
                // Every member starts in the front room with no individual delay; the group delay
                // is set once through m_fDelay.
                oCharacterArriving.m_bAttackerStartRoom = StartRoom.FRONT_ROOM;
                oCharacterArriving.m_fHourDelayStart = 0;
                oCharacterArriving.m_oCharacterType = oCharacterInMailBox[i];
                oCharacterArriving.m_vPositionInGroup = GetVictimPosInGroup(i);
                oCharacterGroup.m_oCharacterArriving.Add(oCharacterArriving);
            }

            // Set victim group params (virgin victims and afraid attitudes)
            int iStart = Random.Range(0, oCharacterGroup.m_oCharacterArriving.Count);
            // Virgin flags go to consecutive members from a random start, wrapping around. For
            // example, with 4 members, a start of 3 and 2 virgins, indices 3 and 0 are marked.
            // Larger counts revisit members already marked.
            for (int i = 0; i < iNbVirgin; i++)
            {
                oCharacterGroup.m_oCharacterArriving[(iStart + i) % oCharacterGroup.m_oCharacterArriving.Count].m_bVictimVirgin = true;
            }

            // Run-away and fight-back share one rotating cursor, so fight-back members follow the
            // run-away ones. For example, with 5 members, a start of 4, 2 run-away and 1
            // fight-back, indices 4 and 0 run away and index 1 fights back. If the sum exceeds the
            // group size, later assignments overwrite earlier ones.
            iStart = Random.Range(0, oCharacterGroup.m_oCharacterArriving.Count);
            for (int i = 0; i < iNbBehaveRunAway; i++) {
                oCharacterGroup.m_oCharacterArriving[iStart].m_eAfraidAttitude = VictimAI.AfraidAttitude.RUN_AWAY;
                iStart = (iStart + 1) % oCharacterGroup.m_oCharacterArriving.Count;
            }
            for (int i = 0; i < iNbBehaveFightBack; i++)
            {
                oCharacterGroup.m_oCharacterArriving[iStart].m_eAfraidAttitude = VictimAI.AfraidAttitude.FIGHT_BACK;
                iStart = (iStart + 1) % oCharacterGroup.m_oCharacterArriving.Count;
            }
            oCharacterGroup.m_fDelay = fDelayInHour;
            // Send alert to warn player
            GameUserAlert.m_sInstance.AlertVictimWillArrive(oCharacterGroup);
            // Spawn this group
            m_oVictimGroupIndex.Add(oCharacterGroup.m_iGroupIndex);
            SpawnGroupManager.m_sInstance.Spawn(oCharacterGroup);

            // Any speed-up above normal is dropped back to 1 when a wave is sent; slower time
            // scales are left as they are.
            if (Time.timeScale > 1.0f)
            {
                Time.timeScale = 1.0f;
            }
        }
    }

    public Vector3 GetVictimPosInGroup(int iPositionIndex)
    {
        // Return position according group shape to maximize spawn success if that's not a circle shape.
        int iPosition = iPositionIndex + 1;
        // Index 0 gives (0, 0), 1 gives (0, 14), 2 gives (0, -14) because (2+1)%3 is 0, and 3
        // gives (-20, 0). Each position then gets up to one unit of random jitter per axis.
        return (new Vector3((iPositionIndex/I_GROUP_WIDE)*-20,(iPosition%I_GROUP_WIDE)*F_GROUP_WIDE - F_GROUP_WIDE)) + new Vector3(Random.value*2 - 1,Random.value*2 - 1);
    }
    
    /// <summary>
    /// The voice is played at the player camera's position.
    /// </summary>
    public void OnStartSpawnGroup(int iIndex)
    {
        if (m_oVictimGroupIndex.Contains(iIndex))
        {
            // Victim is coming
            SoundManager.m_sSoundManager.PlayGameSound(SoundName.VOICE_VICTIM_COMING, MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.transform.position);
        }
    }

    public void OnEndSpawnGroup(int iIndex, List<Character> oCharacterSpawnList)
    {
        if (m_oVictimGroupIndex.Contains(iIndex))
        {
            // Removing on end keeps the set limited to pending groups; indices of groups from
            // other sources are ignored.
            m_oVictimGroupIndex.Remove(iIndex);
            // Send alert to warn player
            GameUserAlert.m_sInstance.AlertVictimsHasArrived(oCharacterSpawnList);
        }
    }
}
