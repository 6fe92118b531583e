/*
 * Lays out a pooled grid of list items, each bound to one monster or standing as a free or locked
 * slot, and turns clicks on them into single, multiple or key-modified selection. Items come from
 * the pool and are tracked in m_oMonsterGUIListItemList. Removed items are deactivated rather than
 * destroyed. Every add or remove ends in Refresh, which rebuilds the trailing slots and then
 * recomputes positions. Positioning can compact scale or items per row once the item count crosses
 * a threshold. Subclasses fill the list through InitAddAllMonsters and react through the virtual
 * select and unselect hooks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MonsterGUIList : PoolManager
{
    public delegate void SelectMonster(Monster oMonster);

    /// <summary>
    /// How clicks change selection: NONE ignores them, SINGLE keeps one item selected, and MULTIPLE
    /// toggles each clicked item. SING_MULTIPLE_WITH_KEY acts as SINGLE unless the map editor
    /// reports the adding-selection key, in which case it toggles.
    /// </summary>
    public enum Selection
    {
        NONE = -1,
        SINGLE,
        MULTIPLE,
        SING_MULTIPLE_WITH_KEY
    }

    public Selection m_eSelection;

    /// <summary>
    /// Items in display order. After a Refresh with slot display on and a TeamSlotManager instance,
    /// monster items come first, then free slots, then one locked slot, because slot items are
    /// stripped and re-appended each time.
    /// </summary>
    protected List<MonsterGUIListItem> m_oMonsterGUIListItemList = new List<MonsterGUIListItem>();

    // Compat Parameter
    public bool m_bCompatingScale = false;
    public bool m_bCompatingPerLine = false;

    /// <summary>
    /// Whether compaction is applied now, and the scale and per-row values saved when it turned on
    /// and restored when it turns off.
    /// </summary>
    bool m_bCompactedScale = false;
    bool m_bCompactedPerLine = false;
    float m_fScaleBeforeCompatSave;
    int m_iPerLineBeforeCompatSave;

    public float m_oDecalX = 80;
    public float m_oDecalYLine = 80;
    /// <summary>
    /// Items per row. It must be above zero because RefreshPosition divides the item count by it,
    /// and UpdateCompact may swap it for m_iPerLineWhenCompact.
    /// </summary>
    public int m_oMax_PerLine = 9;
    /// <summary>
    /// Item count, slots included, from which compaction applies; with the defaults, 16 or more
    /// items switch to 10 per row.
    /// </summary>
    public int m_iCompactWhenNbHead = 16;
    public int m_iPerLineWhenCompact = 10;
    public int m_fScaleWhenCompact = 1;
    public bool m_bDisplayStateInfo = true;
    public bool m_bDisplayItemFreeAndLockedSlot = true;

    public SelectMonster m_oOnSelectMonsterCallback;
    public SelectMonster m_oOnUnSelectMonsterCallback;

    /// <summary>
    /// Optional object kept below the last item by RefreshPosition; the spacing is added to that
    /// item's world y, so the negative default places it lower.
    /// </summary>
    public GameObject m_oDisplayUIUnderList;
    public float m_fDisplayUnderSpacing = -45;

    public virtual void OnSelectMonster( Monster oMonster )
    {
    }

    public virtual void OnUnselectMonster( Monster oMonster )
    {
    }

    /// <summary>
    /// Unselects every item whose monster differs from oExceptMonster, free slots included.
    /// OnUnselectMonster is called for each such item holding a monster, whether it was selected or
    /// not.
    /// </summary>
    public virtual void UnselectAll( Monster oExceptMonster )
    {
        foreach ( var i in m_oMonsterGUIListItemList )
        {
            if ( i.m_oMonster != oExceptMonster )
            {
                i.UnSelect();

                if ( i.m_oMonster != null )
                    OnUnselectMonster( i.m_oMonster );
            }
        }
    }

    /// <summary>
    /// Builds the list at once if the map is loaded; otherwise defers Init to the map-loaded event,
    /// which Init then leaves so it runs once.
    /// </summary>
    public void OnEnable()
    {
        if ( MapManager.m_bIsMapLoaded )
        {
            Init();
        }
        else
        {
            MapManager.m_sOnMapLoaded += Init;
        }
    }

    /// <summary>
    /// Leaves the map-loaded event in case Init never ran. Then removes every monster item without
    /// refreshing, so slot items stay in the list.
    /// </summary>
    public virtual void OnDisable()
    {
        MapManager.m_sOnMapLoaded -= Init;

        ClearMonsters(false);
    }

    public virtual void Init()
    {
        InithMonsterList();
        MapManager.m_sOnMapLoaded -= Init;
    }

    /// <summary>
    /// Empties the tracking list and frees the pool before the subclass re-adds its monsters, so no
    /// stale item survives a re-init.
    /// </summary>
    public void InithMonsterList()
    {
        m_oMonsterGUIListItemList.Clear();

        FreeAll();
        InitAddAllMonsters();
    }

    public virtual void InitAddAllMonsters()
    {
    }

    public void ClearMonsters( bool bRefreshDisplay )
    {
        // Monsters are copied first because RemoveMonster removes from m_oMonsterGUIListItemList,
        // and changing a List during a foreach over it throws.
        List<Monster> o = new List<Monster>();

        foreach ( MonsterGUIListItem i in m_oMonsterGUIListItemList )
        {
            if ( i.m_oMonster != null )
                o.Add(i.m_oMonster);
        }

        foreach ( var i in o )
        {
            RemoveMonster(i);
        }

        if ( m_bDisplayItemFreeAndLockedSlot && bRefreshDisplay )
            Refresh();
    }

    /// <summary>
    /// Takes an item from pool slot 0, binds it and appends it. When slots are rebuilt, the
    /// following Refresh moves the free and locked slots back behind the new item.
    /// </summary>
    public virtual void AddMonster( Monster oMonster )
    {
        InitPool();

        GameObject oNewObject = base.GetFreeGameObject( 0 );
        MonsterGUIListItem oMagicEffectGUI = oNewObject.GetComponent<MonsterGUIListItem>();

        oMagicEffectGUI.SetMonster( oMonster, this );
        m_oMonsterGUIListItemList.Add( oMagicEffectGUI );

        Refresh();
    }

    /// <summary>
    /// Does nothing when the monster has no item. Otherwise the item is deactivated, which unbinds
    /// it from the monster in its OnDisable, and is dropped from the list.
    /// </summary>
    public virtual void RemoveMonster( Monster oMonster )
    {
        MonsterGUIListItem oMonsterGUIListItem = GetItemLinked( oMonster );

        if ( oMonsterGUIListItem != null )
        {
            oMonsterGUIListItem.gameObject.SetActive( false );
            m_oMonsterGUIListItemList.Remove( oMonsterGUIListItem );

            Refresh();
        }
    }

    public void Refresh()
    {
        if ( m_bDisplayItemFreeAndLockedSlot )
            RefreshAvailableSlot();

        RefreshPosition();
    }

    public void Select( Monster oMonster )
    {
        MonsterGUIListItem oMonsterGUIListItem = GetItemLinked( oMonster );

        SelectItem( oMonsterGUIListItem );
    }

    /// <summary>
    /// The list must not be empty. If it holds no monster, its first item is a slot, so null is
    /// returned and nothing is selected.
    /// </summary>
    public Monster SelectFirst()
    {
        Monster oReturn = m_oMonsterGUIListItemList[0].m_oMonster;

        Select( m_oMonsterGUIListItemList[0].m_oMonster );

        return oReturn;
    }

    /// <summary>
    /// Linear search that returns the first item bound to oMonster, or null; passing null returns
    /// the first free or locked slot.
    /// </summary>
    public MonsterGUIListItem GetItemLinked( Monster oMonster )
    {
        foreach ( MonsterGUIListItem item in m_oMonsterGUIListItemList )
        {
            if ( item.m_oMonster == oMonster )
                return item;
        }

        return null;
    }

    /// <summary>
    /// Runs only when TeamSlotManager has an instance. Example: 5 total slots and 3 monsters give 2
    /// free slots plus the locked one, 6 items. With more monsters than slots the difference is
    /// negative and only the locked slot is added.
    /// </summary>
    public void RefreshAvailableSlot()
    {
        InitPool();

        if ( TeamSlotManager.m_sInstance != null )
        {
            HashSet<MonsterGUIListItem> oMonsterGUIListItemToRemoveList = new HashSet<MonsterGUIListItem>();

            foreach ( MonsterGUIListItem item in m_oMonsterGUIListItemList )
            {
                if ( item.m_oMonster == null )
                    oMonsterGUIListItemToRemoveList.Add( item );
            }

            foreach ( MonsterGUIListItem item in oMonsterGUIListItemToRemoveList )
            {
                item.gameObject.SetActive( false );
                m_oMonsterGUIListItemList.Remove( item );
            }

            int iDiffSlotandMonster = ( ( TeamSlotManager.m_sInstance.m_iNbTotalSlot ) - m_oMonsterGUIListItemList.Count );

            for ( int i = 0; i < iDiffSlotandMonster; ++i )
                AddFreeSlot( false );

            AddFreeSlot( true );
        }
    }

    public int NbMonsterInList()
    {
        int iNbMonster = 0;

        foreach ( var i in m_oMonsterGUIListItemList )
        {
            if ( i.m_oMonster != null )
                ++iNbMonster;
        }
        return iNbMonster;
    }

    void AddFreeSlot( bool bLocked )
    {
        GameObject oNewObject = base.GetFreeGameObject( 0 );
        MonsterGUIListItem oMagicEffectGUI = oNewObject.GetComponent<MonsterGUIListItem>();

        oMagicEffectGUI.SetFreeSlot( this, bLocked );
        m_oMonsterGUIListItemList.Add( oMagicEffectGUI );
    }

    public bool IsEmpty()
    {
        return GetCharacterList().Count == 0;
    }

    public List<Character> GetCharacterList()
    {
        List<Character> oReturn = new List<Character>();

        foreach ( var i in m_oMonsterGUIListItemList )
        {
            if ( i.m_oMonster != null )
                oReturn.Add( i.m_oMonster );
        }

        return oReturn;
    }

    public void RefreshPosition()
    {
        UpdateCompact();

        // Number of full rows. Rows of m_oMax_PerLine are laid while it stays above zero, and the
        // remainder goes on the last row. With 9 per row, 20 items give rows of 9, 9 and 2, while
        // 18 items give two rows of 9.
        int iNbSuite = m_oMonsterGUIListItemList.Count / m_oMax_PerLine;

        int iTotal = m_oMonsterGUIListItemList.Count;
        int iNbOnThisLine = 0;

        float fStartY = 0;

        int iOffset = 0;

        while ( iTotal > 0 )
        {
            if ( iNbSuite > 0 )
            {
                iNbOnThisLine = m_oMax_PerLine;
            }
            else
            {
                iNbOnThisLine = iTotal;
            }

            // Centres the row on x = 0: 9 items with spacing 80 start at -320 and end at 320, and
            // a single item sits at 0.
            float fStartDecaltX = -( m_oDecalX * ( iNbOnThisLine - 1 ) ) * 0.5f;

            for ( int i = iOffset; i < iOffset + iNbOnThisLine; ++i )
            {
                m_oMonsterGUIListItemList[i].transform.localPosition = new Vector2( fStartDecaltX, fStartY );

                fStartDecaltX += m_oDecalX;
            }
            --iNbSuite;

            iTotal -= iNbOnThisLine;
            iOffset += iNbOnThisLine;

            fStartY -= m_oDecalYLine;
        }

        // The attached UI is placed under the last item in world space. Nothing moves when the
        // list is empty.
        if ( m_oDisplayUIUnderList != null && m_oMonsterGUIListItemList.Count > 0 )
        {
            float fY = m_oMonsterGUIListItemList[m_oMonsterGUIListItemList.Count - 1].transform.position.y + m_fDisplayUnderSpacing;

            m_oDisplayUIUnderList.transform.position = new Vector3(m_oDisplayUIUnderList.transform.position.x, fY, m_oDisplayUIUnderList.transform.position.z);
        }
    }

    /// <summary>
    /// Runs before each layout so a changed per-row count applies at once. Only the x scale is
    /// saved, and restoring sets a uniform scale from it.
    /// </summary>
    private void UpdateCompact()
    {
        if ( m_bCompatingScale || m_bCompatingPerLine )
        {
            bool bIsCompact = m_oMonsterGUIListItemList.Count >= m_iCompactWhenNbHead;

            if ( m_bCompatingScale && bIsCompact != m_bCompactedScale )
            {
                m_bCompactedScale = bIsCompact;

                if ( m_bCompactedScale )
                {
                    m_fScaleBeforeCompatSave = transform.localScale.x;
                    transform.localScale = Vector3.one * m_fScaleWhenCompact;
                }
                else
                {
                    transform.localScale = Vector3.one * m_fScaleBeforeCompatSave;
                }
            }

            if ( m_bCompatingPerLine && bIsCompact != m_bCompactedPerLine )
            {
                m_bCompactedPerLine = bIsCompact;

                if ( m_bCompactedPerLine )
                {
                    m_iPerLineBeforeCompatSave = m_oMax_PerLine;
                    m_oMax_PerLine = m_iPerLineWhenCompact;
                }
                else
                {
                    m_oMax_PerLine = m_iPerLineBeforeCompatSave;
                }
            }
        }
    }

    public virtual void OnDoubleClickMonsterItem( MonsterGUIListItem oMonsterGUIListItem )
    {
    }

    public void OnClickMonsterItem( MonsterGUIListItem oMonsterGUIListItem )
    {
        SelectItem( oMonsterGUIListItem );
    }

    /// <summary>
    /// Slots cannot be selected. In single mode others are cleared first, and clicking the already
    /// selected item leaves it selected without callbacks. In toggle mode a click flips the item
    /// and fires the matching hook and delegate.
    /// </summary>
    void SelectItem( MonsterGUIListItem oMonsterGUIListItem )
    {
        if ( oMonsterGUIListItem.m_oMonster != null )
        {
            if ( m_eSelection != Selection.NONE )
            {
                if ( m_eSelection == Selection.SINGLE ||
                    ( m_eSelection == Selection.SING_MULTIPLE_WITH_KEY && !MapBuilderInteraction.m_sMapEditorInteraction.AddingSelectionKey() ) )
                {
                    UnselectAll( oMonsterGUIListItem.m_oMonster );

                    if ( !oMonsterGUIListItem.IsSelect() )
                    {
                        oMonsterGUIListItem.Select();

                        if ( oMonsterGUIListItem.m_oMonster != null )
                            OnSelectMonster( oMonsterGUIListItem.m_oMonster );

                        if ( m_oOnSelectMonsterCallback != null )
                            m_oOnSelectMonsterCallback( oMonsterGUIListItem.m_oMonster );
                    }
                }
                else
                {
                    if ( oMonsterGUIListItem.IsSelect() )
                    {
                        oMonsterGUIListItem.UnSelect();

                        if ( oMonsterGUIListItem.m_oMonster != null )
                            OnUnselectMonster( oMonsterGUIListItem.m_oMonster );

                        if ( m_oOnUnSelectMonsterCallback != null )
                            m_oOnUnSelectMonsterCallback( oMonsterGUIListItem.m_oMonster );
                    }
                    else
                    {
                        oMonsterGUIListItem.Select();

                        if ( oMonsterGUIListItem.m_oMonster != null )
                            OnSelectMonster( oMonsterGUIListItem.m_oMonster );

                        if ( m_oOnSelectMonsterCallback != null )
                            m_oOnSelectMonsterCallback( oMonsterGUIListItem.m_oMonster );
                    }
                }
            }
        }
    }
}
