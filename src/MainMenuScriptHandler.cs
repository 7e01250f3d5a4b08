/*
 * Publishes its first instance as mmsh. On Start and on each updateCoins call, it shows the saved
 * coin total from StoreScriptHandler in coinsText.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuScriptHandler : MonoBehaviour {

	public Text coinsText;

	public static MainMenuScriptHandler mmsh;

	void Awake(){
		if(mmsh == null){
			mmsh = this;
		}
	}

	void Start(){
		updateCoins();
	}

	public void updateCoins(){
		coinsText.text = StoreScriptHandler.storeScript.getTotalEarnedCoins().ToString();
	}
}
