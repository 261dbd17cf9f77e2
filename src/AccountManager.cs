/*
 * Drives an account settings panel: it places its buttons on fixed anchors and shows Facebook,
 * sound and language state through which buttons are active and how they are coloured. Start
 * places the buttons and reads the master sound flag once. OnEnable refreshes the Facebook
 * buttons, the language highlight and the account name each time the panel is shown. soundOn is
 * the panel's copy of the sound flag, kept in step by SoundButton.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class AccountManager : MonoBehaviour {
	public RectTransform[] btnPositions;

	public GameObject languageHolder;
	public GameObject facebookConnectButton, facebookLogoutButton, languageMore;
    public GameObject soundOnButton;
    public GameObject soundOffButton;
    public Button GoogleRankingButton;
    public Button GoogleLogrosButton;
    public Button GooglePSLogout;
    public Button btnMoreApps;
    
	public List<Image> buttonLanguages;
	public Color ButtonLanguageOn, ButtonLanguageOff;
	public Color LanguageTextColorOn, LanguageTextColorOff;
    public Text nameAccount;

	/// <summary>
	/// Set to true when ChangeLanguageTo receives a language other than the stored one; nothing in
	/// this class sets it back to false.
	/// </summary>
	private bool reiniciaHome = false;
	private bool soundOn;

	void Start () {
		FillButtonPositions ();

		//Se guarda los sonidos y se ponen bien los botones de activa y desactiva sonidos
        if (SoundManager.IsMasterSoundActive()) {
            soundOnButton.SetActive(true);
            soundOffButton.SetActive(false);
			soundOn = true;
        } else {
            soundOnButton.SetActive(false);
            soundOffButton.SetActive(true);
			soundOn = false;
        }	
	}

	private void FillButtonPositions() {
		int pos = 1;
		// Numbering starts at 1, so this method never uses btnPositions[0], and the seven groups
		// take slots 1 to 7. Paired buttons such as connect and logout share one slot.
		SetButtonPosition(new GameObject[2] {facebookLogoutButton, facebookConnectButton}, ref pos);
        SetButtonPosition(new GameObject[1] { GoogleLogrosButton.gameObject }, ref pos);
        SetButtonPosition(new GameObject[2] {soundOnButton, soundOffButton}, ref pos);
		SetButtonPosition(new GameObject[1] {languageMore}, ref pos);
        SetButtonPosition(new GameObject[1] { GoogleRankingButton.gameObject }, ref pos);
        SetButtonPosition(new GameObject[1] { btnMoreApps.gameObject }, ref pos);
        SetButtonPosition(new GameObject[1] { GooglePSLogout.gameObject }, ref pos);
    }

	private void SetButtonPosition(GameObject[] buttons, ref int position) {
		foreach(GameObject button in buttons) {
			button.transform.position = btnPositions[position].position;
		}
		// The index moves on once per group, not once per button.
		position ++;
	}

	void OnEnable () {
		UpdateFacebookButtons ();
		ActiveButtonLanguage (PlayerPrefs.GetString("Language"));
		nameAccount.text = User.name;
	}

	public void UpdateFacebookButtons () {
		if (User.HasFacebook()) {			
			facebookConnectButton.SetActive (false);
			facebookLogoutButton.SetActive (true);
		} else {
			facebookConnectButton.SetActive (true);
			facebookLogoutButton.SetActive (false);
		}
	}

	public void OpenLanguageSelector() {
		ActiveButtonLanguage (PlayerPrefs.GetString("Language"));
		languageHolder.SetActive(true);
	}

	public void CloseLanguageSelector() {
		languageHolder.SetActive(false);
	}

    public void SoundButton() {

		// The local copy is flipped first, so the stored setting, both buttons and the menu mute
		// all get the same new value; Mute takes the inverse.
		soundOn = !soundOn;
		SoundManager.SetMasterSoundActive (soundOn);

        soundOnButton.SetActive(soundOn);
		soundOffButton.SetActive(!soundOn);
        FindObjectOfType<SoundMenu>().Mute(!soundOn);
	}

    public void MoreGamesButton() {
		ChartboostPRINOTRA.ShowMoreGames ();
	}

	public void ChangeLanguageTo (string newLanguage) {
		// The saved value is compared before it is overwritten; choosing the already active
		// language leaves the flag untouched.
		if (PlayerPrefs.GetString ("Language") != newLanguage) {
			reiniciaHome = true;
		}
		PlayerPrefs.SetString ("Language", newLanguage);
		ActiveButtonLanguage(newLanguage);
		CloseLanguageSelector ();
	}

	public bool ShouldResetHome() {
		return reiniciaHome;
	}

	private void ActiveButtonLanguage(string language) {
		foreach (Image button in buttonLanguages) {
			// A button is lit only when its GameObject name equals the stored language string
			// exactly; if no name matches, every button is shown off.
			if (button.name == language) {
				ChangeLanguageButton (button, true);
			} else {
				ChangeLanguageButton (button, false);
			}
		}
	}

	public void ChangeLanguageButton (Image button, bool active) {
		Text text = button.GetComponentInChildren<Text> (true);
		if (active) {
			text.color = LanguageTextColorOn;
			button.color = ButtonLanguageOn;
		} else {
			text.color = LanguageTextColorOff;
			button.color = ButtonLanguageOff;
		}
	}
}
