using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	public static partial class Scenes
	{
		/// <summary>Dungeon: MapManager with its chunks (it builds the floor), the camera that follows the player,
		/// and the screen: status texts, info, message, continue and artifact windows, the menu and give-up buttons.</summary>
		public static void Build_Dungeon()
		{
			// The chunks are children of MapManager; it builds (or rebuilds) the floor in its Awake.
			var map = Kit.Obj("MapManager", null);
			// MapManager is added only after its four chunk children exist, so they are in place
			// when its Awake runs.
			foreach (var chunk in new[] { typeof(MapTipChunk), typeof(CharacterChunk), typeof(RideObjectChunk), typeof(FacilityChunk) }) Kit.Obj(chunk.Name, map.transform, chunk);
			map.AddComponent<MapManager>();

			var camera = Kit.Obj("Main Camera", null, typeof(Camera), typeof(CameraController));
			// The "MainCamera" tag is what Camera.main looks up.
			camera.tag = "MainCamera";
			// UpdatePostion keeps the camera's z, so this -10 stays while it follows the player.
			camera.transform.position = new Vector3(0, 0, -10);

			// The turn loop and touch input; the operation handler reads the touch.
			Kit.Obj("TouchEventHandler", null, typeof(TouchEventHandler));
			// The handler and the TurnManager share one object.
			Kit.Obj("TurnManager", null, typeof(MovingOperationHandler), typeof(TurnManager));

			var root = ScreenRoot();
			var t = root.transform;
			Kit.Obj("DungeonUICreator", t, typeof(RectTransform), typeof(DungeonUICreator));
			Kit.Obj("DungeonInfoWindowManager", t, typeof(RectTransform), typeof(DungeonInfoWindowManager));
			var stepping = Kit.Obj("SteppingWindow", t, typeof(RectTransform), typeof(SteppingWindow));
			Kit.Set(stepping.GetComponent<SteppingWindow>(), "_image", Kit.Obj("SteppingImage", stepping.transform, typeof(RectTransform), typeof(Image)));

			var hp = Kit.Obj("DungeonPlayHPLabel", t, typeof(RectTransform), typeof(DungeonPlayHPLabel)).GetComponent<DungeonPlayHPLabel>();
			Kit.Set(hp, "_currentText", ScreenText("CurrentHP", hp.transform));
			Kit.Set(hp, "_maxText", ScreenText("MaxHP", hp.transform));
			Kit.Obj("DungeonCoinText", t, typeof(RectTransform), typeof(Text), typeof(DungeonCoinText));
			var atk = Kit.Obj("DungeonAtkText", t, typeof(RectTransform), typeof(DungeonAtkText)).GetComponent<DungeonAtkText>();
			Kit.Set(atk, "_jobAtkText", ScreenText("JobAtk", atk.transform));
			Kit.Set(atk, "_weaponAtkText", ScreenText("WeaponAtk", atk.transform));
			var dcy = Kit.Obj("DungeonDcyText", t, typeof(RectTransform), typeof(DungeonDcyText)).GetComponent<DungeonDcyText>();
			Kit.Set(dcy, "_jobDcyText", ScreenText("JobDcy", dcy.transform));
			Kit.Set(dcy, "_weaponDcyText", ScreenText("WeaponDcy", dcy.transform));
			Kit.Obj("DungeonHerarchyText", t, typeof(RectTransform), typeof(Text), typeof(DungeonHerarchyText));
			Kit.Obj("EquipmentImage", t, typeof(RectTransform), typeof(Image), typeof(EquipmentImage));
			Kit.Obj("EquipmetMark", t, typeof(RectTransform), typeof(Image), typeof(EquipmetMark));
			var statue = Kit.Obj("StatueEffectIcon", t, typeof(RectTransform), typeof(StatueEffectIcon)).GetComponent<StatueEffectIcon>();
			Kit.Set(statue, "_devilIcon", Kit.Obj("DevilIcon", statue.transform, typeof(RectTransform), typeof(Image)));
			Kit.Set(statue, "_goddessIcon", Kit.Obj("GoddessIcon", statue.transform, typeof(RectTransform), typeof(Image)));

			var message = Kit.Obj("DungeonMessageWindow", t, typeof(RectTransform), typeof(DungeonMessageWindow)).GetComponent<DungeonMessageWindow>();
			DungeonWindowButtons(message, ScreenWindow(message).transform);
			var continueWindow = Kit.Obj("DungeonContinueWindow", t, typeof(RectTransform), typeof(DungeonContinueWindow)).GetComponent<DungeonContinueWindow>();
			var continueBody = ScreenWindow(continueWindow).transform;
			Kit.Set(continueWindow, "_continueCountText", ScreenText("ContinueCountText", continueBody));
			// Only the continue window's pair gets `_isMeesageButton` false; the message window's
			// pair is left as built.
			foreach (var button in DungeonWindowButtons(continueWindow, continueBody)) Kit.Set(button, "_isMeesageButton", false);

			// The menu button opens the artifact window; the give-up button sits in it.
			var menu = ScreenButton<DungeonMenuButtonAssistant>("DungeonMenuButton", t, "DungeonMenuButton");
			// A plain Image child of the menu button.
			Kit.Obj("MenuCollider", menu.transform, typeof(RectTransform), typeof(Image));
			var artifactWindow = Kit.Obj("ArtifactWindow", t, typeof(RectTransform), typeof(ArtifactWindow)).GetComponent<ArtifactWindow>();
			var artifactBody = ScreenWindow(artifactWindow);
			var artifacts = Kit.Obj("Artifacts", artifactBody.transform, typeof(RectTransform));
			// Each artifact image is named after its key and shows the sprite of that name; the
			// parent goes to the window as `_artifactParent`.
			foreach (var key in GameDataFormat.ARTIFACT_KEY_LIST) Kit.Obj(key, artifacts.transform, typeof(RectTransform), typeof(Image)).GetComponent<Image>().sprite = ScreenSprite(key);
			Kit.Set(artifactWindow, "_artifactParent", artifacts);
			ScreenButton<ArtifactWindowCloseButton>("ArtifactCloseButton", artifactBody.transform, null);
			ScreenButton<DungeonGiveupButtonAssistant>("DungeonGiveupButton", artifactBody.transform, "DungeonButton");

			// The root is activated only after every field above has been set.
			root.SetActive(true);
		}

		/// <summary>A dungeon window's left (yes) and right (no) buttons with their labels.</summary>
		static DungeonWindowButtonAssistant[] DungeonWindowButtons(Component window, Transform body)
		{
			// Both buttons use the same assistant and "DungeonButton" sprite with a "Text" child;
			// left comes first in the returned pair so callers can adjust both.
			var left = ScreenButton<DungeonWindowButtonAssistant>("LeftButton", body, "DungeonButton", "Text");
			var right = ScreenButton<DungeonWindowButtonAssistant>("RightButton", body, "DungeonButton", "Text");
			Kit.Set(window, "_leftButton", left);
			Kit.Set(window, "_rightButton", right);
			return new[] { left, right };
		}
	}
}
