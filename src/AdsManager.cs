/*
 * Keeps a single persistent ad controller across scenes. It puts three ad networks behind one
 * `ShowAds` call, and each scene location has its own flag and fallback order. Awake sets up the
 * singleton, and Start starts whichever networks have an id. Rewarded videos go through
 * `ShowAdsReward`, and the coins arrive later in the AdColony result callback. Chartboost display
 * and close events tell a preview scene object to pause or resume while an interstitial is on
 * screen.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using ChartboostSDK;

/// <summary>
/// The first instance to wake becomes `Instance` and survives scene loads; any later copy destroys
/// itself at once.
/// </summary>
public class AdsManager : MonoBehaviour {
	public static AdsManager Instance { get; private set; }

	public string unityadsGameId;
	public string bundleVersion;
	public string adcolonyAppId;
	public string adcolonyZone;
	public string adcolonyZoneV4VC;
	public string unityadsZoneV4VC;
	public bool adsInMainMenu;
	public bool adsInGarage;
	public bool adsInPreview;
	public bool adsAtPause;
	public bool adsAtMissionEnd;
	public bool adsAtQuit;
	[System.NonSerialized]
	public bool isMoreGames = false;
	public bool autoLoadNextScene;
	public string levelName;
	public GameObject chartboostPrefab;
	/// <summary>
	/// Once set, the main menu never shows an AdColony video again for the life of this manager.
	/// </summary>
	private bool adcolonyOneShot;
	/// <summary>
	/// Flips on every main-menu fallback call, so Unity Ads and Chartboost take turns.
	/// </summary>
	private bool isVideoAds;


	private void Awake() {
		// Instantiate Chartboost prefab
		GameObject cbGO = (GameObject) Instantiate(chartboostPrefab, Vector3.zero, Quaternion.identity);
		// The Chartboost copy is parented before the singleton check, so a duplicate manager takes
		// its copy with it when it is destroyed.
		cbGO.transform.parent = this.transform;
		cbGO.name = "Chartboost";

		if (Instance) {
			DestroyImmediate(gameObject);
		}
		else {
			DontDestroyOnLoad(gameObject);
			Instance = this;
		}
	}
	
	/// <summary>
	/// Chartboost events are subscribed only while this component is enabled and are removed
	/// symmetrically in OnDisable.
	/// </summary>
	private void OnEnable() {
		Chartboost.didCloseInterstitial += didCloseInterstitial;
		Chartboost.didDisplayInterstitial += didDisplayInterstitial;
	}

	private void OnDisable() {
		Chartboost.didCloseInterstitial -= didCloseInterstitial;
		Chartboost.didDisplayInterstitial -= didDisplayInterstitial;
	}


	// Use this for initialization
	void Start () {
		// The reward callback is set before AdColony is configured, so a result can't arrive with
		// no handler.
		AdColony.OnV4VCResult = OnV4VCResult;

		// A network is initialised only when its id is set; with an empty id, that network's
		// availability checks are what decide whether its ads appear.
		if (unityadsGameId != null && !unityadsGameId.Equals(string.Empty)) {
			Advertisement.Initialize(unityadsGameId, false);
		}
		if (adcolonyAppId != null && !adcolonyAppId.Equals(string.Empty)) {
			AdColony.Configure(
				bundleVersion,
				adcolonyAppId, 
				new string[]{adcolonyZone, adcolonyZoneV4VC}
			);
		}
		// This manager is already marked DontDestroyOnLoad, so it keeps running in the loaded
		// scene.
		if (autoLoadNextScene) {
			Application.LoadLevel(levelName);
		}

		StartCoroutine("AdsAfterInit");
	}

	/// <summary>
	/// Shows one Chartboost interstitial five seconds after Start, whatever the location flags say.
	/// </summary>
	IEnumerator AdsAfterInit() {
		yield return new WaitForSeconds(5f);
		Chartboost.showInterstitial(CBLocation.Default);
	}

	public void ShowAds(Location loc) {
		switch (loc) {
		case Location.MainMenu:
			// First AdColony, once only; after that, calls alternate. Starting with `isVideoAds`
			// false, the sequence is Chartboost, then Unity Ads (or Chartboost if not ready), then
			// Chartboost, and so on.
			if (adsInMainMenu) {
				if (!adcolonyOneShot && AdColony.IsVideoAvailable(adcolonyZone)) {
					AdColony.ShowVideoAd(adcolonyZone);
					adcolonyOneShot = true;
				}
				else {
					if (isVideoAds) {
						if (Advertisement.IsReady()) {
							Advertisement.Show();
						}
						else {
							Chartboost.showInterstitial(CBLocation.Default);
						}
					}
					else {
						Chartboost.showInterstitial(CBLocation.Default);
					}
					isVideoAds = !isVideoAds;
				}
			}
			break;
		case Location.Garage:
			if (adsInGarage) {
				Chartboost.showInterstitial(CBLocation.Default);
			}
			break;
		case Location.Preview:
			if (adsInPreview) {
				Chartboost.showInterstitial(CBLocation.Default);
			}
			break;
		case Location.Pause:
			if (adsAtPause) {
				Chartboost.showInterstitial(CBLocation.Default);
			}
			break;
		case Location.MissionEnd:
			if (adsAtMissionEnd) {
				Chartboost.showInterstitial(CBLocation.Default);
			}
			break;
		case Location.Quit:
			if (adsAtQuit) {
				if (Advertisement.IsReady()) {
					Advertisement.Show();
				}
				else if (AdColony.IsVideoAvailable(adcolonyZone)) {
					AdColony.ShowVideoAd(adcolonyZone);
				}
				// The app quits five seconds later whether or not any video was shown.
				Invoke("ExitFromApp", 5f);
			}
			break;
		case Location.MoreGames:
			isMoreGames = true;
			if (AdColony.IsVideoAvailable(adcolonyZone)) {
				AdColony.ShowVideoAd(adcolonyZone);
			} else if (Advertisement.IsReady()) {
				Advertisement.Show();
			}
			Chartboost.showMoreApps(CBLocation.Default);
			// A second call within 60 seconds does not extend the window, because the first
			// coroutine still clears the flag on schedule.
			StartCoroutine("DisableMoreGames");
			break;
		}
	}

	IEnumerator DisableMoreGames() {
		yield return new WaitForSeconds(60f);
		isMoreGames = false;
	}

	/// <summary>
	/// Returns true only when a rewarded AdColony offer was started; the reward itself is paid
	/// later in OnV4VCResult.
	/// </summary>
	public bool ShowAdsReward() {
		bool adsAvailable;
		if (AdColony.IsV4VCAvailable(adcolonyZoneV4VC)) {
			adsAvailable = true;
			AdColony.OfferV4VC(true, adcolonyZoneV4VC);
		} else {
			adsAvailable = false;
		}
		return adsAvailable;
	}

	private void RewardUser() {
		GameObject mainGO = GameObject.FindGameObjectWithTag("MAIN");
		mainGO.SendMessage("FreeCoinsReward");
	}


	#region AdColonyEvents
	/// <summary>
	/// On success, asks the object tagged MAIN to run FreeCoinsReward; the amount reported by
	/// AdColony is not used.
	/// </summary>
	private void OnV4VCResult (bool success, string name, int amount) {
		if (success) {
			GameObject mainGO = GameObject.FindGameObjectWithTag("MAIN");
			mainGO.SendMessage("FreeCoinsReward");
		}
	}
	#endregion

	#region Chartboost events
	/// <summary>
	/// If the current scene has a PreviewSceneController, tells it with WaitAds that ads are no
	/// longer blocking (false) here and are on screen (true) in didDisplayInterstitial.
	/// </summary>
	void didCloseInterstitial(CBLocation location) {
		GameObject previewGO = null;
		try {
			previewGO = GameObject.Find("PreviewSceneController");
		} catch { }
		if (previewGO) {
			previewGO.SendMessage("WaitAds", false);
		}
	}

	void didDisplayInterstitial(CBLocation location) {
		GameObject previewGO = null;
		try {
			previewGO = GameObject.Find("PreviewSceneController");
		} catch { }
		if (previewGO) {
			previewGO.SendMessage("WaitAds", true);
		}
	}
	#endregion

	private void ExitFromApp() {
		Application.Quit();
	}
}
