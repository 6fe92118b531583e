using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UT.MailSample;
using Xunit;

public class UiTests
{
	// Issue 5: CinematicTime shows each stage, plays the stage's tk2d clip and, once the stage's time
	// is over (here a little more than the clip's one frame at 4 fps), hides it and goes on; after
	// the last stage it calls m_oEndCinematic.
	[Fact]
	public void CinematicPlaysEachStageClipThenGoesOn()
	{
		EngineHost.Reset();
		tk2dSpriteCollectionData oCollection = new GameObject("Doors").AddComponent<tk2dSpriteCollectionData>();
		oCollection.spriteDefinitions = new[] { new tk2dSpriteDefinition { name = "closed" }, new tk2dSpriteDefinition { name = "open" } };
		var oCompleted = new List<string>();
		tk2dSpriteAnimator MakeDoor(string sName)
		{
			GameObject oDoor = new GameObject(sName);
			oDoor.AddComponent<tk2dSprite>().SetSprite(oCollection, oCollection.GetSpriteIdByName("closed"));
			tk2dSpriteAnimation oLibrary = oDoor.AddComponent<tk2dSpriteAnimation>();
			oLibrary.clips = new[]
			{
				new tk2dSpriteAnimationClip
				{
					name = "open", fps = 4f, wrapMode = tk2dSpriteAnimationClip.WrapMode.Once,
					frames = new[] { new tk2dSpriteAnimationFrame { spriteCollection = oCollection, spriteId = oCollection.GetSpriteIdByName("open") } },
				},
			};
			tk2dSpriteAnimator oAnimator = oDoor.AddComponent<tk2dSpriteAnimator>();
			oAnimator.Library = oLibrary;
			oAnimator.AnimationCompleted += (oAnim, oClip) => oCompleted.Add(oAnim.name);
			return oAnimator;
		}
		tk2dSpriteAnimator oDoor1 = MakeDoor("door1"), oDoor2 = MakeDoor("door2");
		GameObject oPage1 = new GameObject("page1"), oPage2 = new GameObject("page2");

		GameObject oCinematicObject = new GameObject("Cinematic");
		oCinematicObject.SetActive(false);
		CinematicTime oCinematic = oCinematicObject.AddComponent<CinematicTime>();
		oCinematic.m_oStages = new[]
		{
			new CinematicTime.CinematicStageTime { m_oPageObjects = new[] { oPage1 }, m_oAnimToplay = new[] { oDoor1 }, m_fDurationInGameSecond = 0.3f },
			new CinematicTime.CinematicStageTime { m_oPageObjects = new[] { oPage2 }, m_oAnimToplay = new[] { oDoor2 }, m_fDurationInGameSecond = 0.3f },
		};
		bool bEnded = false;
		oCinematic.m_oEndCinematic = () => bEnded = true;
		oCinematicObject.SetActive(true);

		Assert.True(oPage1.activeSelf);
		Assert.False(oPage2.activeSelf);
		Assert.True(oDoor1.IsPlaying("open"));
		Assert.Equal(1, oDoor1.GetComponent<tk2dSprite>().spriteId);
		Assert.False(oDoor2.Playing);

		Assert.True(EngineHost.RunUntil(() => oPage2.activeSelf, 60));
		Assert.Equal(new[] { "door1" }, oCompleted);
		Assert.False(oPage1.activeSelf);
		Assert.True(oDoor2.IsPlaying("open"));
		Assert.False(bEnded);

		Assert.True(EngineHost.RunUntil(() => bEnded, 60));
		Assert.Equal(new[] { "door1", "door2" }, oCompleted);
		Assert.False(oPage2.activeSelf);
		Assert.Empty(EngineHost.Errors);
	}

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
