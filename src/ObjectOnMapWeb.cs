/*
 * Makes a web that, once placed, refreshes the ground speed at its cell and fades out over
 * m_fTotalDuration through a coroutine before deactivating itself. Disabling the web refreshes the
 * ground speed again. Placing it again while it fades restarts the timer without starting a second
 * coroutine. The remaining time is saved, and loading resumes the fade from the saved value. Each
 * enable resets alpha and picks a random flip and rotation.
 */
using Newtonsoft.Json.Linq;
using System.Collections;
using UnityEngine;

public class ObjectOnMapWeb : ObjectOnMapGrid
{
    public GameSpriteColor m_oGameSpriteColor;
    public float m_fSpeedReduce = 0.1f;
    public float m_fTotalDuration = 5f;
    public float m_fDisappearRefresh = 0.1f;
    /// <summary>
    /// Zero means no fade is running. StartDisappear reads it to decide whether a coroutine must be
    /// started.
    /// </summary>
    private float m_fTimeLeft = 0f;
    public tk2dSprite m_oWebSprite;

    public override void OnEnable()
    {
        base.OnEnable();
        m_fTimeLeft = 0f;
        m_oGameSpriteColor.m_oColorMultBase.a = 1f;
        m_oGameSpriteColor.SetMultColor(m_oGameSpriteColor.m_oColorMultBase);
        float xScale = 1f;
        float yScale = 1f;
        // Each axis is flipped independently with a one in two chance, and rotation is uniform
        // over 0 to 360 degrees.
        if (Random.value > 0.5f)
        {
            xScale = -1f;
        }
        if (Random.value > 0.5f)
        {
            yScale = -1f;
        }
        m_oWebSprite.scale = new Vector3(xScale, yScale);
        m_oWebSprite.transform.rotation = Quaternion.Euler(0f, 0f, Random.value * 360f);
    }

    public override void SetOnMap(Vector3 vPosition)
    {
        base.SetOnMap(vPosition);
        GridMap.m_sGridMap.UpdateGroundSpeed(m_oGridPosition);
        StartDisappear();
    }

    public override void OnDisable()
    {
        base.OnDisable();

        if (GridMap.m_sGridMap != null)
        {
            GridMap.m_sGridMap.UpdateGroundSpeed(m_oGridPosition);
        }
    }

    public void StartDisappear()
    {
        // When a fade is already running, only the timer is reset. The running loop then picks up
        // the new value.
        if (m_fTimeLeft == 0f)
        {
            m_fTimeLeft = m_fTotalDuration;
            StartCoroutine(Disappearing());
        } else {
            m_fTimeLeft = m_fTotalDuration;
        }
    }

    public IEnumerator Disappearing()
    {
        // Each step waits m_fDisappearRefresh, subtracts it and sets alpha to the remaining
        // fraction. With the defaults of 5 and 0.1, alpha is 4/5 = 0.8 after one second, and the
        // fade takes about 50 steps.
        while (m_fTimeLeft > 0f) {
            yield return new WaitForSeconds(m_fDisappearRefresh);
            m_fTimeLeft -= m_fDisappearRefresh;
            m_oGameSpriteColor.m_oColorMultBase.a = m_fTimeLeft / m_fTotalDuration;
            m_oGameSpriteColor.SetMultColor(m_oGameSpriteColor.m_oColorMultBase);
        }
        m_fTimeLeft = 0f;
        gameObject.SetActive(false);
    }

    
	public override void AddData(JObject oData)
    {
        base.AddData(oData);
        
        oData["m_fTimeLeft"] = JToken.FromObject(m_fTimeLeft);
	}

	public override void GetData(JObject oData)
    {
		base.GetData(oData);

		oData.GetDataVerif("m_fTimeLeft", ref m_fTimeLeft);

        // Starts the fade from the loaded time. If the saved value is 0, the loop is skipped and
        // the web deactivates at once.
        StartCoroutine(Disappearing());
	}
    
    public override void AfterAllObjectOnMapLoad()
    {
        // Saves and restores m_fTimeLeft around the base call, so the loaded remaining time
        // survives whatever that call does.
        float fTimeLeft = m_fTimeLeft;

        base.AfterAllObjectOnMapLoad();

        m_fTimeLeft = fTimeLeft;
    }
}
