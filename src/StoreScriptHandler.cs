/*
 * Keeps the coin total in PlayerPrefs under TotalEarnedCoins, defaulting to 0, and a price table
 * indexed by product. buyCurrentProduct only checks whether the total covers the price and changes
 * no coins. An index outside costOfProducts throws.
 */
using UnityEngine;

public class StoreScriptHandler : MonoBehaviour {

	public int[] costOfProducts;

	public static StoreScriptHandler storeScript;

	void Awake(){
		if(storeScript == null){
			storeScript = this;
		}
	}

	public int getTotalEarnedCoins(){
		return PlayerPrefs.GetInt("TotalEarnedCoins", 0);
	}

	public void setTotalEarnedCoins(int coins){
		PlayerPrefs.SetInt("TotalEarnedCoins", coins);
	}

	public int returnCostOfProduct(int index){
		return costOfProducts[index];
	}

	public bool buyCurrentProduct(int index){
		return getTotalEarnedCoins() >= returnCostOfProduct(index);
	}
}
