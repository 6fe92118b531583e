/*
 * Crypt panel that shows itself when enabled, hides when disabled, and opens on its first tab.
 */
using UnityEngine;

[AddComponentMenu("KOTH/Crypt/CryptPanel")]
public class CryptPanel : InGamePanel
{
    public TabButton    m_oFirstTabButton;
    public TabButton[]  m_oTabDeactiveIfNotInTeam;
    
    public void Awake()
    {
        // Clicking the first tab at Awake opens the panel on that tab.
        m_oFirstTabButton.OnClick();
    }

    public override void OnEnable()
    {
        base.OnEnable();
        Show();
    }

    public override void OnDisable()
    {
        base.OnDisable();
        Hide();
    }

    public override void Show()
    {
        base.Show();
    }
}
