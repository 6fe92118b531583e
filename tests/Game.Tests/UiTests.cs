using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UT.MailSample;
using Xunit;

public class UiTests
{
	// The mail sample's More button: its Button's onClick opens a popup under the canvas with one
	// item a menu entry, each item's Button calls its own action, and a second click closes it.
	[Fact]
	public void MoreButtonOpensAPopupWhoseItemsCallTheirOwnActions()
	{
		EngineHost.Reset();
		Canvas oCanvas = new GameObject("Canvas").AddComponent<Canvas>();
		GameObject oItemPrefab = new GameObject("Item");
		oItemPrefab.AddComponent<Button>();
		GameObject oLabel = new GameObject("Label");
		oLabel.transform.SetParent(oItemPrefab.transform, false);
		oLabel.AddComponent<Text>();
		GameObject oPopupPrefab = new GameObject("Popup");
		oPopupPrefab.AddComponent<Popup>().ItemPrefab = oItemPrefab;

		GameObject oMore = new GameObject("More");
		oMore.transform.SetParent(oCanvas.transform, false);
		Button oMoreButton = oMore.AddComponent<Button>();
		MoreButton oMoreScript = oMore.AddComponent<MoreButton>();
		oMoreScript.PopupPrefab = oPopupPrefab;
		var oCalls = new List<string>();
		oMoreScript.MenuItems = new[]
		{
			new MoreButton.PopupMenuItem("Send", () => oCalls.Add("Send")),
			new MoreButton.PopupMenuItem("Cancel", () => oCalls.Add("Cancel")),
		};
		EngineHost.Frame();

		oMoreButton.onClick.Invoke();
		Popup oPopup = oCanvas.GetComponentInChildren<Popup>();
		Assert.NotNull(oPopup);
		Assert.Same(oCanvas.transform, oPopup.transform.parent);
		Button[] oItems = oPopup.GetComponentsInChildren<Button>();
		Assert.Equal(new[] { "Send", "Cancel" }, System.Array.ConvertAll(oItems, oItem => oItem.GetComponentInChildren<Text>().text));

		oItems[1].onClick.Invoke();
		Assert.Equal(new[] { "Cancel" }, oCalls);

		oMoreButton.onClick.Invoke();
		EngineHost.Frame();
		Assert.Null(oCanvas.GetComponentInChildren<Popup>());
		Assert.Empty(EngineHost.Errors);
	}
}
