/*
 * Toggles a popup menu on each click. One click instantiates PopupPrefab under the parent canvas
 * and adds an entry for each MenuItems element; the next click destroys it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace UT.MailSample {

    [RequireComponent (typeof (Button))]
    public class MoreButton : MonoBehaviour {

        public GameObject PopupPrefab;

        public struct PopupMenuItem {
            public readonly string label;
            public readonly UnityAction action;

            public PopupMenuItem (string label, UnityAction action) {
                this.label = label;
                this.action = action;
            }
        }

        // set by code instead
        public PopupMenuItem[] MenuItems;

        /// <summary>
        /// Holds the open popup, or null when it is closed; OnClick uses this to decide whether to
        /// open or close.
        /// </summary>
        GameObject popup;

        public static MoreButton FindInstance () {
            return FindObjectOfType<MoreButton> ();
        }

        void Start () {
            GetComponent<Button> ().onClick.AddListener (OnClick);
        }

        void OnClick () {
            if (popup != null) {
                Destroy (popup);
                popup = null;
            }
            else {
                // Passing false places the prefab using its own transform values relative to the
                // canvas, rather than keeping its world position.
                popup = Instantiate (PopupPrefab, GetComponentInParent<Canvas> ().transform, false);
                var popupBehavior = popup.GetComponent<Popup> ();

                foreach (var item in MenuItems) {
                    popupBehavior.AddItem (item.label, item.action);
                }
            }
        }
    }
}
