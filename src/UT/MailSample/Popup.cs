/*
 * Builds popup entries: each AddItem clones ItemPrefab as a child, writes the label into the first
 * Text inside it and wires the action to the first Button inside it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace UT.MailSample {

    public class Popup : MonoBehaviour {

        public GameObject ItemPrefab;

        public void AddItem (string label, UnityAction action) {
            var instance = Instantiate (ItemPrefab, transform, false);
            var text = instance.GetComponentInChildren<Text> ();
            text.text = label;
            var button = instance.GetComponentInChildren<Button> ();
            button.onClick.AddListener (action);
        }
    }
}
