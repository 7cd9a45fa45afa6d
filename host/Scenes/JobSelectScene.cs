using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	public static partial class Scenes
	{
		/// <summary>Job select: the job scroll and its UI, level up and reset, the artifact, reset and message windows.</summary>
		public static void Build_JobSelect()
		{
			var root = ScreenRoot();
			var t = root.transform;

			var scroll = Kit.Obj("JobSelectScroll", t, typeof(RectTransform), typeof(ScrollRectSnap), typeof(JobSelectScroll));
			var content = Kit.Obj("Content", scroll.transform, typeof(RectTransform), typeof(GridLayoutGroup));
			// Each job cell is 400 by 300.
			content.GetComponent<GridLayoutGroup>().cellSize = new Vector2(400, 300);
			// The same Content goes to ScrollRectSnap's public field here and to JobSelectScroll's
			// `_content` below.
			scroll.GetComponent<ScrollRectSnap>().content = content.GetComponent<RectTransform>();
			Kit.Set(scroll.GetComponent<JobSelectScroll>(), "_content", content);
			// The parts prefab is cloned under the scroll as the `_partsOrizinal` template; if
			// Resources.Load finds nothing it returns null and Instantiate throws.
			Kit.Set(scroll.GetComponent<JobSelectScroll>(), "_partsOrizinal", Object.Instantiate(Resources.Load<GameObject>("Prefabs/UI/JobSelectScrollParts"), scroll.transform));

			var arrow = Kit.Obj("JobSelectArrow", t, typeof(JobSelectArrow)).GetComponent<JobSelectArrow>();
			Kit.Set(arrow, "_left", ScreenImage("ArrowLeft", arrow.transform));
			Kit.Set(arrow, "_right", ScreenImage("ArrowRight", arrow.transform));

			var unit = Kit.Obj("JobSelecUIUnit", t, typeof(RectTransform), typeof(JobSelecUIUnit)).GetComponent<JobSelecUIUnit>();
			// "infoText" has no leading underscore, so its object name equals the field name as
			// given.
			foreach (var field in new[] { "_jobNameText", "_lvText", "_hpText", "_atkText", "infoText" }) Kit.Set(unit, field, ScreenText(field.TrimStart('_'), unit.transform));
			var lockImage = ScreenImage("Lock", unit.transform);
			// The lock's FlashingAnimation starts disabled, so the lock does not flash until
			// something enables it.
			lockImage.gameObject.AddComponent<FlashingAnimation>().enabled = false;
			Kit.Set(unit, "_lockImage", lockImage);
			Kit.Set(unit, "_crownImage", ScreenImage("Crown", unit.transform));
			Kit.Set(unit, "_collider", Kit.Obj("UnitCollider", unit.transform, typeof(RectTransform), typeof(Image)));

			Kit.Obj("JobSelectCoinText", t, typeof(RectTransform), typeof(Text), typeof(JobSelectCoinText));

			var lvUp = ScreenButton<JobLvUpButtonAssistant>("JobLvUpButton", t, "ContinueCoinButton");
			// Pushed and invalid looks of the level-up button.
			Kit.Set(lvUp, "_pushSprite", ScreenSprite("ContineCoinButtonPush"));
			Kit.Set(lvUp, "_invalidSprite", ScreenSprite("InvalidButton"));
			ScreenImage("LvUpNotification", lvUp.transform).gameObject.AddComponent<LvUpNotification>();

			var levelUpImage = Kit.Obj("LevelUpImage", t, typeof(RectTransform), typeof(Image), typeof(TweenPosition), typeof(FlashingAnimation), typeof(LevelUpImage));
			levelUpImage.GetComponent<Image>().sprite = ScreenSprite("LvUp");
			// The level-up image tweens to (0, 100, 0) and flashes with `_flashingTime` 0.05 and
			// `_flashingCount` 10.
			levelUpImage.GetComponent<TweenPosition>().to = new Vector3(0, 100, 0);
			Kit.Set(levelUpImage.GetComponent<LevelUpImage>(), "_flashingTime", 0.05f);
			Kit.Set(levelUpImage.GetComponent<LevelUpImage>(), "_flashingCount", 10);

			// The artifact window opens on a tap on the job image; the reset button sits in it.
			var artifactWindow = Kit.Obj("ArtifactWindow", t, typeof(RectTransform), typeof(ArtifactWindow)).GetComponent<ArtifactWindow>();
			var artifactBody = ScreenWindow(artifactWindow);
			var artifacts = Kit.Obj("Artifacts", artifactBody.transform, typeof(RectTransform));
			// Unlike the dungeon's artifact window, these images come from ScreenImage and get no
			// sprite here.
			foreach (var key in GameDataFormat.ARTIFACT_KEY_LIST) ScreenImage(key, artifacts.transform);
			Kit.Set(artifactWindow, "_artifactParent", artifacts);
			ScreenButton<ArtifactWindowCloseButton>("ArtifactCloseButton", artifactBody.transform, null);
			ScreenButton<JobLvResetButtonAssistant>("JobLvResetButton", artifactBody.transform, "ContinueCoinButton");

			var resetWindow = Kit.Obj("JobLvResetWindow", t, typeof(RectTransform), typeof(JobLvResetWindow)).GetComponent<JobLvResetWindow>();
			var resetBody = ScreenWindow(resetWindow);
			// The reset collider is a child of the window object itself, not of its body.
			Kit.Set(resetWindow, "_collider", Kit.Obj("ResetCollider", resetWindow.transform, typeof(RectTransform), typeof(Image)));
			// Yes and no share one assistant type and pass no sprite name.
			Kit.Set(resetWindow, "_yesButton", ScreenButton<JobLvResetWindowButtonAssistant>("YesButton", resetBody.transform, null, "Text"));
			Kit.Set(resetWindow, "_noButton", ScreenButton<JobLvResetWindowButtonAssistant>("NoButton", resetBody.transform, null, "Text"));

			ScreenMessageWindow(t);
			ScreenButton<JobSelectToTitleButtonAssistant>("BackButton", t, null);
			root.SetActive(true);
		}
	}
}
