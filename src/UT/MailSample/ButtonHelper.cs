/*
 * Greys out the button's label whenever the button is not interactable and restores the original
 * color when it becomes interactable again, checking once per frame.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UT.MailSample {

    /// <summary>
    /// Switches text color of Text child when Button is disabled
    /// </summary>
    [RequireComponent (typeof (Button))]
    public class ButtonHelper : MonoBehaviour {

        Button button;
        Text text;

        Color initialColor;
        public Color DisabledColor = new Color (0.462f, 0.482f, 0.494f);
        /// <summary>
        /// Starts true, so the label keeps its starting color until the button is first seen
        /// disabled.
        /// </summary>
        bool lastInteractable = true;

        void Start () {
            button = GetComponent<Button> ();
            text = transform.GetComponentInChildren<Text> ();
            initialColor = text.color;
        }

        void Update () {
            if (lastInteractable != button.interactable) {
                lastInteractable = button.interactable;
                text.color = lastInteractable ? initialColor : DisabledColor;
            }
        }
    }
}
