// Part of the stand-in for the Unity player: the Resources prefabs the menu side loads (uGUIMenus/MainMenu,
// PlayerSelectionMenu, LevelSelectionMenu, LevelSettings, StoreMenu, the popups, Loading and Referrer) as code,
// with their listeners, named buttons wired to the listener methods, tags, labels and inspector fields.
using UnityEngine;
using UnityEngine.UI;

public static class MenuPrefabs
{
	public const int Players = 4;

	public static void Register ()
	{
		EngineHost.RegisterPrefab ("Referrer", Referrer);
		EngineHost.RegisterPrefab ("uGUIMenus/MainMenu", MainMenu);
		EngineHost.RegisterPrefab ("uGUIMenus/PlayerSelectionMenu", PlayerSelectionMenu);
		EngineHost.RegisterPrefab ("uGUIMenus/LevelSelectionMenu", LevelSelectionMenu);
		EngineHost.RegisterPrefab ("uGUIMenus/LevelSettings", LevelSettings);
		EngineHost.RegisterPrefab ("uGUIMenus/StoreMenu", StoreMenu);
		EngineHost.RegisterPrefab ("uGUIMenus/MoreGamesPopUp", () => ClosablePopup ("MoreGamesPopUp", "MoreGamesPopUp"));
		EngineHost.RegisterPrefab ("uGUIMenus/DecorateHomePopup", DecorateHomePopup);
		EngineHost.RegisterPrefab ("uGUIMenus/LockedTextureVideo", LockedTextureVideo);
		EngineHost.RegisterPrefab ("uGUIMenus/LockedLevelSkipCoinVideo", LockedLevelSkipCoinVideo);
		EngineHost.RegisterPrefab ("uGUIMenus/LevelOutOfCoins", LevelOutOfCoins);
		EngineHost.RegisterPrefab ("uGUIMenus/LevelThankyou", LevelThankyou);
		EngineHost.RegisterPrefab ("uGUIMenus/Loading", Loading);
	}

	static Image Picture (string name, Transform parent, Sprite sprite = null)
	{
		GameObject go = Build.Obj (name, parent);
		go.AddComponent<RectTransform> ();
		Image image = go.AddComponent<Image> ();
		image.sprite = sprite;
		return image;
	}

	static Sprite NamedSprite (string name)
	{
		Sprite sprite = new Sprite ();
		sprite.name = name;
		return sprite;
	}

	// Holds the UI sprites the menus swap in by name.
	static GameObject Referrer ()
	{
		GameObject go = Build.Obj ("Referrer", null, "Referrer");
		ReferenceScript references = go.AddComponent<ReferenceScript> ();
		references.sprites = new Sprite[] {
			NamedSprite ("Sound"), NamedSprite ("Sound-p"), NamedSprite ("Music"), NamedSprite ("Music-p"),
			NamedSprite ("enable"), NamedSprite ("disable")
		};
		return go;
	}

	// Main menu: play, settings, share (Facebook and Twitter slide out), more games.
	static GameObject MainMenu ()
	{
		GameObject root = Build.Menu ("MainMenu", "MainMenu");
		Transform t = root.transform;
		MainMenuListener listener = root.AddComponent<MainMenuListener> ();
		Picture ("Background", t);
		Build.Label ("lbl_Title", t, "Robot Dino");
		foreach (string name in new[] { "btn_PlayMM", "btn_Settings", "btn_MoreGames" })
			Build.Button (name, t, listener, "BtnOnClick", name);
		Build.Button ("ShareButton", t, listener, "ShareButton");
		listener.facebookButton = Slider (Build.Button ("btn_Facebook", t, listener, "BtnOnClick", "btn_Facebook").gameObject, 120f);
		listener.twitterButton = Slider (Build.Button ("btn_Twitter", t, listener, "BtnOnClick", "btn_Twitter").gameObject, 240f);
		listener.connectline = Slider (Picture ("ConnectLine", t).gameObject, 120f);
		return root;
	}

	// The share tweens: from behind the share button out to the right.
	static ITweenMagic Slider (GameObject go, float distance)
	{
		ITweenMagic tween = go.AddComponent<ITweenMagic> ();
		tween.startPosition = go.transform.localPosition;
		tween.endPosition = tween.startPosition + new Vector3 (distance, 0f, 0f);
		return tween;
	}

	// Player selection: one button per player (a lock icon as first child), play, back, store, free coins, unlock,
	// the stat bars, the coins label, the lock overlay and the buy panel.
	static GameObject PlayerSelectionMenu ()
	{
		GameObject root = Build.Menu ("PlayerSelectionMenu", "PlayerSelectionMenu");
		Transform t = root.transform;
		PlayerBuyController buy = root.AddComponent<PlayerBuyController> ();
		root.AddComponent<BuyPopUpController> ();
		PlayerChoiceHandler choice = root.AddComponent<PlayerChoiceHandler> ();
		PlayerSelectionButtonFunctions functions = root.AddComponent<PlayerSelectionButtonFunctions> ();
		HostMenuButtons host = root.AddComponent<HostMenuButtons> ();

		Transform players = Build.Obj ("Players", t).transform;
		GameObject[] playerButtons = new GameObject[Players];
		Image[] images = new Image[Players];
		Sprite[] selected = new Sprite[Players], unselected = new Sprite[Players];
		Texture[] playerTextures = new Texture[Players], gunTextures = new Texture[Players];
		for (int i = 0; i < Players; i++) {
			Button button = Build.Button ("btn_Player" + i, players, choice, "onBtnClick", i);
			Picture ("Lock", button.transform);
			playerButtons[i] = button.gameObject;
			images[i] = button.GetComponent<Image> ();
			selected[i] = NamedSprite ("Selected" + i);
			unselected[i] = NamedSprite ("UnSelected" + i);
			playerTextures[i] = new Texture2D (1, 1);
			playerTextures[i].name = "PlayerTexture" + i;
			gunTextures[i] = new Texture2D (1, 1);
			gunTextures[i].name = "GunTexture" + i;
		}
		choice.BtnImages = images;
		choice.Selected = selected;
		choice.UnSelectd = unselected;
		choice.playerTextures = playerTextures;
		choice.GunTexture = gunTextures;
		choice.playerMaterial = new Material (Shader.Find ("Standard"));
		choice.playerMaterial.name = "PlayerMaterial";
		choice.GunMaterial = new Material (Shader.Find ("Standard"));
		choice.GunMaterial.name = "GunMaterial";
		choice.buyController = buy;

		Button play = SelectionButton ("btn_Play", t);
		Build.SetField (choice, "btnPlay", play.gameObject);
		Build.Button ("btn_Back", t, functions, "Back");
		SelectionButton ("btn_Store", t);
		Button unlock = SelectionButton ("btn_Unlock", t);
		unlock.gameObject.AddComponent<CanvasGroup> ();
		Build.Button ("btn_FreeCoins", t, functions, "WatchVideoAd");
		Build.Button ("btn_Levels", t, host, "OpenLevelSelection");

		Text coins = Build.Label ("lbl_Coins", t, "0");
		coins.gameObject.tag = "lbl_CoinsSelectionMenu";
		Build.Label ("lbl_WolfPrice", t, "200").gameObject.tag = "lbl_WolfPrice";
		Build.Label ("lbl_WolfName", t, "Robot").gameObject.tag = "WolfName";
		Build.Label ("lbl_WolfDescription", t, "").gameObject.tag = "lbl_WolfDescription";
		Bars ("AttackBarPanel", "WolfAttackbar_", t);
		Bars ("HealthBarPanel", "WolfHealthbar_", t);
		Image lockImage = Picture ("LockOverlay", t);
		lockImage.gameObject.tag = "lock_SelectionMenu";
		lockImage.gameObject.AddComponent<CanvasGroup> ();

		GameObject buyPanel = Build.Obj ("BuyPanel", t);
		buyPanel.AddComponent<RectTransform> ();
		buy.playerPrice = Build.Label ("lbl_PlayerPrice", buyPanel.transform, "200");
		buy.playerUnlockText = Build.Label ("lbl_PlayerUnlock", buyPanel.transform, "Unlocked!");
		buy.coinsSprite = Picture ("img_Coins", buyPanel.transform);
		buy.toastMessage = Build.Label ("lbl_Toast", buyPanel.transform);
		Build.Button ("btn_Ok", buyPanel.transform, buy, "OnOkBuyButton");
		buyPanel.SetActive (false);
		buy.buyPanel = buyPanel;
		buy.playerButtons = playerButtons;
		buy.totalCoins = coins;
		return root;
	}

	// A player selection button: PlayerSelectionListener acts by the button's name and needs a Canvas beside it.
	static Button SelectionButton (string name, Transform parent)
	{
		PlayerSelectionListener listener = Build.ButtonWithListener<PlayerSelectionListener> (name, parent, "BtnOnClick");
		listener.gameObject.AddComponent<Canvas> ();
		return listener.GetComponent<Button> ();
	}

	static void Bars (string panel, string prefix, Transform parent)
	{
		Transform p = Build.Obj (panel, parent).transform;
		for (int i = 1; i <= 10; i++)
			Picture (prefix + i, p);
	}

	// Level selection (no script of the game has one): a button per level of the current episode; an unlocked one
	// plays that level, a locked one enters LOCKEDLEVELUNLOCK. Back fades back to the main menu.
	static GameObject LevelSelectionMenu ()
	{
		GameObject root = Build.Menu ("LevelSelectionMenu", "LevelSelectionMenu");
		Transform t = root.transform;
		HostMenuButtons host = root.AddComponent<HostMenuButtons> ();
		PlayerSelectionButtonFunctions functions = root.AddComponent<PlayerSelectionButtonFunctions> ();
		Transform levels = Build.Obj ("Levels", t).transform;
		for (int i = 0; i < HostMenuButtons.LevelsPerEpisode; i++) {
			Button button = Build.Button ("btn_Level" + (i + 1), levels, host, "SelectLevel", i);
			Build.Label ("lbl_Level", button.transform, (i + 1).ToString ());
			Picture ("Lock", button.transform);
		}
		host.levels = levels;
		Build.Button ("btn_Back", t, functions, "Back");
		return root;
	}

	// Settings: each toggle carries its own LevelSettingsListener, which acts by the button's name.
	static GameObject LevelSettings ()
	{
		GameObject root = Build.Menu ("LevelSettings", "LevelSettings");
		Transform t = root.transform;
		SettingsButton ("SoundToggle", t, "btnSound");
		SettingsButton ("MusicToggle", t, "btnMusic");
		Button recording = SettingsButton ("RecordingToggle", t, null);
		recording.onClick.AddPersistentListener (recording.gameObject.AddComponent<RecordingScript> (), "recordingClicked");
		recording.gameObject.AddComponent<HostRecorder> ();
		Build.ButtonWithListener<LevelSettingsListener> ("btn_PrivacyPolicy", t, "PrivacyPolicyButton");
		SettingsButton ("btn_Cancel", t, null);
		return root;
	}

	static Button SettingsButton (string name, Transform parent, string tag)
	{
		LevelSettingsListener listener = Build.ButtonWithListener<LevelSettingsListener> (name, parent, "BtnOnClick");
		if (tag != null)
			listener.gameObject.tag = tag;
		return listener.GetComponent<Button> ();
	}

	// The store has no script of its own in the game: its back button returns to the player selection menu.
	static GameObject StoreMenu ()
	{
		GameObject root = Build.Menu ("StoreMenu", "StoreMenu");
		HostMenuButtons host = root.AddComponent<HostMenuButtons> ();
		Build.Label ("lbl_Store", root.transform, "Store");
		Build.Button ("btn_Back", root.transform, host, "CloseStore");
		return root;
	}

	// A popup whose close button OnClickHandlerScript hands to SubMenusListener, which removes the popup.
	static GameObject ClosablePopup (string name, string tag)
	{
		GameObject root = Build.Menu (name, tag);
		CloseButton ("btn_Close", root);
		return root;
	}

	static Button CloseButton (string name, GameObject root)
	{
		OnClickHandlerScript handler = root.GetComponent<OnClickHandlerScript> ();
		if (handler == null)
			handler = root.AddComponent<OnClickHandlerScript> ();
		Button button = Build.Button (name, root.transform, null, null);
		button.onClick.AddPersistentListener (handler, "OnClick", button.gameObject);
		return button;
	}

	// SilhoutteController's popup: it writes the animal's name into Panel/lbl_congratulations.
	static GameObject DecorateHomePopup ()
	{
		GameObject root = ClosablePopup ("DecorateHomePopup", "DecorateHomePopup");
		GameObject panel = Build.Obj ("Panel", root.transform);
		Build.Label ("lbl_congratulations", panel.transform);
		return root;
	}

	// Offered when a locked player is chosen: a video unlocks it. Tagged as PlayerChoiceHandler removes it.
	static GameObject LockedTextureVideo ()
	{
		GameObject root = Build.Menu ("LockedTextureVideo", "LockedLevelScriptCoinVideo");
		LockedLevelScriptCoinVideo listener = root.AddComponent<LockedLevelScriptCoinVideo> ();
		Build.Label ("lbl_Message", root.transform, "Watch a video to unlock this player");
		Build.Button ("btn_Video", root.transform, listener, "OnTextureBtnVideo");
		CloseButton ("btn_Cancel", root);
		return root;
	}

	// Opened by LOCKEDLEVELUNLOCK: unlock the next level by a video or for 200 coins.
	static GameObject LockedLevelSkipCoinVideo ()
	{
		GameObject root = Build.Menu ("LockedLevelSkipCoinVideo", "LockedLevelScriptCoinVideo");
		LockedLevelScriptCoinVideo listener = root.AddComponent<LockedLevelScriptCoinVideo> ();
		Build.Label ("lbl_Message", root.transform, "Unlock the next level");
		Build.Button ("btn_Video", root.transform, listener, "OnBtnVideo");
		Build.Button ("btn_Coin", root.transform, listener, "onBtnCoin");
		Build.Button ("btn_Cancel", root.transform, listener, "OnBtnCancel");
		return root;
	}

	// Opened by OUTOFCOINS: cancel returns to the level selection (closing this and the unlock popup).
	static GameObject LevelOutOfCoins ()
	{
		GameObject root = Build.Menu ("LevelOutOfCoins", "LevelOutOfCoins");
		LockedLevelScriptCoinVideo listener = root.AddComponent<LockedLevelScriptCoinVideo> ();
		Build.Label ("lbl_Message", root.transform, "Not enough coins");
		Build.Button ("btn_Cancel", root.transform, listener, "OnBtnCancel");
		return root;
	}

	static GameObject LevelThankyou ()
	{
		GameObject root = Build.Menu ("LevelThankyou", "LevelThankyou");
		LevelThankyouListener listener = root.AddComponent<LevelThankyouListener> ();
		listener.successful_purchase_text = Picture ("img_PurchaseSuccessful", root.transform);
		listener.successul_unlocked_text = Picture ("img_Unlocked", root.transform);
		Build.Button ("btn_Ok", root.transform, listener, "OnOkBtnClick");
		return root;
	}

	// The loading overlay: a progress bar and label that follow MenuManager.async, and the ad label.
	static GameObject Loading ()
	{
		GameObject root = Build.Menu ("Loading", "Loading");
		Transform t = root.transform;
		Image bar = Picture ("bar_Loading", t);
		Text label = Build.Label ("lbl_Loading", t, "0%");
		LoadingScreen screen = root.AddComponent<LoadingScreen> ();
		screen.loadingProgressBar = bar;
		screen.loadingTextLabel = label;
		LoadingController controller = root.AddComponent<LoadingController> ();
		controller.foregroundImage = bar;
		controller.loadingText = label;
		LoadingMenuAdLabel ad = root.AddComponent<LoadingMenuAdLabel> ();
		ad.labelBG = Picture ("img_AdLabel", t).gameObject;
		ad.AdText = Build.Label ("lbl_Ad", ad.labelBG.transform);
		return root;
	}
}

// Part of the stand-in for the Unity player: the buttons of the host's menus that no script of the game serves —
// the level selection menu's level buttons, its opening from the player selection menu, and the store's back button.
public class HostMenuButtons : MonoBehaviour
{
	public const int LevelsPerEpisode = 24;

	// The level buttons (each with a "Lock" child), on the level selection menu.
	public Transform levels;

	void Start ()
	{
		if (levels == null)
			return;
		for (int i = 0; i < levels.childCount; i++)
			levels.GetChild (i).Find ("Lock").gameObject.SetActive (!IsUnlocked (i));
	}

	static bool IsUnlocked (int level)
	{
		return level < UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode - 1];
	}

	public void OpenLevelSelection ()
	{
		Destroy (GameObject.FindWithTag ("PlayerSelectionMenu"));
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LEVELSELECTIONMENU);
		SingeltonBase<MenuManager>.Instance.StartMenu ();
	}

	// An unlocked level is played; a locked one offers its unlock.
	public void SelectLevel (int level)
	{
		if (!IsUnlocked (level)) {
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LOCKEDLEVELUNLOCK);
			return;
		}
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
		UserPrefs.currentLevel = level;
		UserPrefs.Save ();
		SingeltonBase<MenuManager>.Instance.SwitchNextMenu ();
	}

	public void CloseStore ()
	{
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.PLAYERSELECTIONMENU);
		SingeltonBase<MenuManager>.Instance.StartMenu ();
	}
}
