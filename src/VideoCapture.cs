/*
 * Pressing the configured key hides or shows every HideForVideoCapture object and the music
 * manager at once. The shared static flag holds the current state and is set back to "shown" when
 * this component is disabled.
 */
using UnityEngine;

public class VideoCapture : MonoBehaviour {

    public VictimWaveManager m_oVictimWaveManager;

    public KeyCode oKeycodeSwitchVideo;
    public bool m_bCutMusic = true;
    public static bool m_bAllShow = true;   

	void OnDisable()
	{
		m_bAllShow = true;
	}

	void Update()
	{
		if(Input.GetKeyDown(oKeycodeSwitchVideo))
		{
            // Each press flips the state, so the same key alternates between hiding and showing.
            SwitchAll(!m_bAllShow);
        }
	}

    private void SwitchAll(bool bShow)
    {
        m_bAllShow = bShow;
        // FindObjectsOfTypeAll also returns inactive objects, so hidden holders are found again
        // when showing.
        HideForVideoCapture[] holders = Resources.FindObjectsOfTypeAll(typeof(HideForVideoCapture)) as HideForVideoCapture[];
        foreach (HideForVideoCapture oHideForVideoCapture in holders)
        {
            oHideForVideoCapture.SetShow(bShow);
        }

        // mute music
        Singleton<MusicManager>.m_sInstance.gameObject.SetActive(bShow);
    }
}
