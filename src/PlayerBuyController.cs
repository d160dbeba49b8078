/*
 * Shows which player characters are unlocked and unlocks the current one after an ad succeeds.
 * setButtonsStatus reads UserPrefs.playerUnlockArray and shows the first child of playerButtons[i]
 * only for locked entries. playerButtons needs at least as many entries as the array.
 */
using UnityEngine;
using UnityEngine.UI;
public class PlayerBuyController : MonoBehaviour {

	public GameObject[] playerButtons;
	public GameObject buyPanel;
	public Text playerPrice;
	public Text totalCoins;
	public Text playerUnlockText;
	public Image coinsSprite;
	string coinsUnlockText ;
	string inAppUnlockText = "Do you want to\npurchase\nall textures\nfor 0.99$?";
	public Text toastMessage;
	BuyPopUpController buy_popup_controller;
	// Use this for initialization
	void Start () {

		buy_popup_controller = this.GetComponent<BuyPopUpController>();
		setTotalCoins();
		//cannot reference in awake
		setButtonsStatus();
		setTotalCoins();
	}

	public void OnOkBuyButton() {
		buyPanel.SetActive(false);
	}
	
	
	public void setButtonsStatus(){
		for(int i =0;i<UserPrefs.playerUnlockArray.Length;i++) {
			if(UserPrefs.playerUnlockArray[i]){
				playerButtons[i].transform.GetChild(0).gameObject.SetActive(false);

			} else {
				playerButtons[i].transform.GetChild(0).gameObject.SetActive(true);
			}
        }
	}

	public void setBuyPanel(){		
		buyPanel.SetActive(true);
	}

	public void HideBuyPanel() {
		buyPanel.SetActive(false);
	}

	public void setTotalCoins() {
		totalCoins.text = UserPrefs.totalCoins.ToString();
	}

	
	public void unlockPlayerOnAdSuccess() {			
		// The unlock is saved and logged first. Then the selection menu's handler updates its play
		// button and bought state, and finally the buttons are refreshed and the buy panel opens.
		UserPrefs.playerUnlockArray[UserPrefs.currentPlayer] = true;	
		UserPrefs.Save();	
		SingeltonBase<GAManager>.Instance.LogDesignEvent("PlayerSelection:" + UserPrefs.currentPlayer);		
		PlayerBuyController palyerBuy = GameObject.FindGameObjectWithTag("PlayerSelectionMenu").GetComponent<PlayerBuyController>();		
		PlayerChoiceHandler playerChoice = GameObject.FindGameObjectWithTag("PlayerSelectionMenu").GetComponent<PlayerChoiceHandler>();		
		playerChoice.setPlayBtn();		
		playerChoice.OnBought(UserPrefs.currentPlayer);		
		setButtonsStatus();		
		setBuyPanel();	
	}
}
