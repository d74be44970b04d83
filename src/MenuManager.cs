/*
 * Drives the level-select menus: it loads each location's progress from preferences, shows one of
 * three panels and paints each level button as locked, next or completed. It also saves progress
 * before loading a scene. Start sizes the playerInfo arrays by the number of location buttons, so
 * that has to happen before any load, save or star update.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour {
	private bool isSurvival = false;

	// Menu
	public const int mainMenuSelector = 0;
	public const int locationsSelector = 1;
	public const int levelsSelector = 2;

	// UI links
	public RectTransform MainMenu;
	public RectTransform LocationsMenu;
	public RectTransform LevelMenu;
	public Sprite blocked;
	public Sprite unlocked;
	public Sprite[] star;
	public GameObject[] lvlButtons;
	public GameObject[] locationButtons;
	public GameObject textLoading;

	public PlayerData playerInfo;


	private void Start() {
		playerInfo.LevelsCurrent = new int[locationButtons.Length];
		playerInfo.LevelsEnded = new int[locationButtons.Length];
		LoadPlayerData ();

		// Only a stored levels flag of 1 reopens the level panel, and the flag is cleared at once.
		// With no levels key at all, no panel is selected here and each keeps its scene state.
		if (PlayerPrefs.HasKey ("levels")) {
			if (PlayerPrefs.GetInt ("levels", 0) == 1) {
				SelectMenu (levelsSelector);
				UpdateStars (lvlButtons.Length);
				PlayerPrefs.SetInt("levels", 0);
			} else {
				SelectMenu (mainMenuSelector);
			}
		}
	}

	private void SelectMenu(int i) {
		LevelMenu.gameObject.SetActive (i == levelsSelector);
		LocationsMenu.gameObject.SetActive (i == locationsSelector);
		MainMenu.gameObject.SetActive (i == mainMenuSelector);
	}

	private void LoadPlayerData() {
		for (int i = 0; i < locationButtons.Length; i++) {
			// A missing LevelCurrent key leaves the zero from the fresh array, while a missing
			// LevelEnded key is set to zero explicitly.
			if (PlayerPrefs.HasKey ("LevelCurrent" + i)) {
				playerInfo.LevelsCurrent[i] = PlayerPrefs.GetInt("LevelCurrent" + i);
			}

			if (PlayerPrefs.HasKey ("LevelEnded" + i)) {
				playerInfo.LevelsEnded[i] = PlayerPrefs.GetInt("LevelEnded" + i);
			} else {
				playerInfo.LevelsEnded[i] = 0;
			}
		}
		if (PlayerPrefs.HasKey ("Score")) {
			playerInfo.Score = PlayerPrefs.GetInt ("Score");
		}
		if (PlayerPrefs.HasKey ("GAMEMODE")) {
			playerInfo.GAMEMODE = PlayerPrefs.GetInt("GAMEMODE");
		}
		if (PlayerPrefs.HasKey ("Location")) {
			playerInfo.Location = PlayerPrefs.GetInt("Location");
		}

	}

	public void SetGameMode(int mode) {
		playerInfo.GAMEMODE = mode;
	}

	public void SelectLocation(int locNum) {
		playerInfo.Location = locNum;
		UpdateStars(lvlButtons.Length);
	}

	private void SavePlayerData() {
		for (int i = 0; i < locationButtons.Length; i++) {
			PlayerPrefs.SetInt("LevelCurrent"+i, playerInfo.LevelsCurrent[i]);
			PlayerPrefs.SetInt("LevelEnded"+i, playerInfo.LevelsEnded[i]);
		}
		PlayerPrefs.SetInt("GAMEMODE", playerInfo.GAMEMODE);
		PlayerPrefs.SetInt("Location", playerInfo.Location);
	}

	public void LoadLevel(int levelID) {
		int i = playerInfo.Location;
		// A level opens only if it is at most one past the last finished level and within the
		// location's maximum. With 3 finished, level 4 loads and level 5 does nothing.
		if (levelID <= playerInfo.LevelsEnded [i] + 1 && levelID <= playerInfo.LevelsMax [i]) {
			playerInfo.LevelsCurrent[i] = levelID;
			SavePlayerData ();
			textLoading.GetComponent<Text> ().enabled = true;
			textLoading.SetActive (true);
			Debug.Log ("Loading level " + levelID + " in location " + i);
			Application.LoadLevel ("level"+(playerInfo.Location+1));
		}
	}

	public void SwitchSurvival(bool on) {
		isSurvival = on;
	}

	public void LoadSurvival() {
		int i = playerInfo.Location;
		Debug.Log ("SURVIVAL MODE ACTIVATED");
		// Survival marks the current level as 10 and loads the one-based game scene, for example
		// game1 for location 0.
		playerInfo.LevelsCurrent[i] = 10;
		SavePlayerData ();
		textLoading.SetActive (true);
		Application.LoadLevel ("game"+(playerInfo.Location+1));

	}

	private void UpdateStars (int n) {
		int i = playerInfo.Location;
		for (int k=0; k<n; k++) {
			// With 2 finished, buttons 0 and 1 show their earned stars, button 2 is open with
			// star[0], and button 3 onward gets star[4], no label and the blocked sprite.
			if (k > playerInfo.LevelsEnded [i] || k >= playerInfo.LevelsMax [i]) {
				lvlButtons [k].transform.FindChild ("Image").GetComponent<Image> ().sprite = star[4];
				lvlButtons [k].transform.FindChild ("Text").gameObject.SetActive (false);
				lvlButtons [k].GetComponent<Image> ().sprite = blocked;
			} else if (k == playerInfo.LevelsEnded [i]) {
				lvlButtons [k].transform.FindChild ("Image").GetComponent<Image> ().sprite = star[0];
				lvlButtons [k].transform.FindChild ("Text").gameObject.SetActive (true);
				lvlButtons [k].GetComponent<Image> ().sprite = unlocked;
			} else {
				int currentResult = 0;
				// Results come from lvl<location>_ plus the one-based button number. A value outside 0 to 3
				// leaves the star image as it was.
				string resultKey = "lvl" + i + "_" + (k+1);
				if (PlayerPrefs.HasKey(resultKey)) {
					currentResult = PlayerPrefs.GetInt(resultKey);
				}
				if (currentResult >= 0 && currentResult < 4) {
					lvlButtons [k].transform.FindChild ("Image").GetComponent<Image> ().sprite = star[currentResult];
				}
				lvlButtons [k].transform.FindChild ("Text").gameObject.SetActive (true);
				lvlButtons [k].GetComponent<Image> ().sprite = unlocked;
			}
		}
	}

	//функции для рейтинга
	public void OpenGameURL(string sURL)
	{
		Application.OpenURL(sURL);
	}
}
