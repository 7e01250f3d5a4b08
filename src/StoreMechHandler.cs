/*
 * Runs the in-game store for tubes, costumes, planks and coin packs, paid for either with earned
 * coins or with real-money purchases. Ownership is kept in PlayerPrefs integer flags that are set
 * to 1 on unlock. The check methods read those flags, hide the price labels of owned items and
 * fill in the rest with costs from StoreScriptHandler. Coin buys deduct the cost, set the flag,
 * then refresh the coin display and the matching labels. Real-money buys go through the unlock
 * methods, which only start a purchase; the grant happens later in the PurchaseSucessFull handler,
 * which is subscribed in OnEnable and removed in OnDisable.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class StoreMechHandler : MonoBehaviour {

	/// <summary>
	/// Price labels; when an item is owned, the label's parent object is hidden rather than the
	/// label itself.
	/// </summary>
	[Header("Tube Prices")]
	public Text tube1Price;
	public Text tube2Price, tube3Price;


	[Header("Costume Prices")]
	public Text costume1Price;
	public Text costume2Price, costume3Price;

	[Header("Plank Prices")]
	public Text plank1Price;
	public Text plank2Price, plank3Price;

	/// <summary>
	/// Coins credited per real-money coin pack; coinPack1 to coinPack3 pair with catalogue slots 2
	/// to 4 of currentInApps.
	/// </summary>
	[Header("Coin Packs")]
	public int coinPack1;
	public int coinPack2, coinPack3;

	/// <summary>
	/// Scratch value for the balance after a coin purchase; it is overwritten on each buy and not
	/// read between calls.
	/// </summary>
	int coinsLeft;
	/// <summary>
	/// Product index chosen by the matching branch of buyCostume; it only has meaning within that
	/// call.
	/// </summary>
	int productIndex;

	/// <summary>
	/// Player number set through selectPlayer. checkCostumes, buyCostume and
	/// CurrentSelectedCostumes.assignUI pick their per-player branch from it, and values outside 1
	/// to 5 match no branch.
	/// </summary>
	public int currentSelectedPlayer;

	/// <summary>
	/// Panel activated when a coin purchase is refused; nothing in this class deactivates it.
	/// </summary>
	public GameObject notEnoughCoins;

	/// <summary>
	/// Shared instance reached by other scripts. OnEnable assigns it only while it is null, so the
	/// first instance to be enabled keeps the slot.
	/// </summary>
	public static StoreMechHandler storeMechHandler;


	/// <summary>
	/// Labels are rebuilt from the saved flags every time the store becomes enabled, and the event
	/// subscription pairs with the removal in OnDisable.
	/// </summary>
	void OnEnable(){
		if(storeMechHandler == null){
			storeMechHandler = this;
		}


		
		checkTubes();
		checkCostumes();
		checkPlanks();


		InAppPurchaseManager.PurchaseSucessFull += InAppPurchaseManager_PurchaseSucessFull;
		
	}

	/// <summary>
	/// Because of this removal, this class grants nothing for purchases that complete while the
	/// store is disabled.
	/// </summary>
	void OnDisable(){
		InAppPurchaseManager.PurchaseSucessFull -= InAppPurchaseManager_PurchaseSucessFull;
	}

	/// <summary>
	/// Called after a real-money purchase succeeds. It compares the id being bought against fixed
	/// slots of currentInApps: slots 2 to 4 are coin packs, 5 is all tubes, 6 all costumes and 7
	/// all planks. The checks are separate ifs rather than an else chain, so every slot whose id
	/// matches runs its block, and an id that matches no slot changes nothing.
	/// </summary>
	private void InAppPurchaseManager_PurchaseSucessFull()
	{

		//Coin Packs
		if(InAppPurchaseManager.inAppManager.currentInApps[2].inAppID.Equals(InAppPurchaseManager.inAppManager.getBuyingId())){
		

			// Adds the pack size to the saved balance; with 250 coins and coinPack1 set to 1000,
			// the new total is 1250.
			int updateCoins = StoreScriptHandler.storeScript.getTotalEarnedCoins() +  coinPack1;
			StoreScriptHandler.storeScript.setTotalEarnedCoins(updateCoins);

			// Records the purchase in both analytics logs, then refreshes the main-menu coin
			// counter.
			AdsManager.adsManager.recordFBLogs("fb_mobile_purchase", "Coin Pack 1");
			
			AdsManager.adsManager.recordUnityLogs("Coin Pack 1 Purchased");

			MainMenuScriptHandler.mmsh.updateCoins();
		}


		if(InAppPurchaseManager.inAppManager.currentInApps[3].inAppID.Equals(InAppPurchaseManager.inAppManager.getBuyingId())){
			
			
			int updateCoins = StoreScriptHandler.storeScript.getTotalEarnedCoins() +  coinPack2;
			StoreScriptHandler.storeScript.setTotalEarnedCoins(updateCoins);

			
			AdsManager.adsManager.recordFBLogs("fb_mobile_purchase", "Coin Pack 2");

			AdsManager.adsManager.recordUnityLogs("Coin Pack 2 Purchased");
			
			MainMenuScriptHandler.mmsh.updateCoins();
		}

		if(InAppPurchaseManager.inAppManager.currentInApps[4].inAppID.Equals(InAppPurchaseManager.inAppManager.getBuyingId())){
			
			
			int updateCoins = StoreScriptHandler.storeScript.getTotalEarnedCoins() +  coinPack3;
			StoreScriptHandler.storeScript.setTotalEarnedCoins(updateCoins);

			
			AdsManager.adsManager.recordFBLogs("fb_mobile_purchase", "Coin Pack 3");

			AdsManager.adsManager.recordUnityLogs("Coin Pack 3 Purchased");
			
			MainMenuScriptHandler.mmsh.updateCoins();
		}

		//Tubes
		if(InAppPurchaseManager.inAppManager.currentInApps[5].inAppID.Equals(InAppPurchaseManager.inAppManager.getBuyingId())){
			

			// Only two tube flags exist. The first tube has no flag and checkTubes always hides
			// its price, so these two keys cover every tube.
			PlayerPrefs.SetInt("UnlockedTube1", 1);
			PlayerPrefs.SetInt("UnlockedTube2", 1);
			
			AdsManager.adsManager.recordFBLogs("fb_mobile_purchase", "Unlock All Tubes");

			AdsManager.adsManager.recordUnityLogs("Unlock All Tubes Purchased");
			
			checkTubes();
		}

		//Costumes
		if(InAppPurchaseManager.inAppManager.currentInApps[6].inAppID.Equals(InAppPurchaseManager.inAppManager.getBuyingId())){
			
			
			// Each key is UnlockedCostumes followed by the player number minus one and then the
			// slot, 1 or 2. These ten keys therefore cover the two paid costumes of all five
			// players; for example, player 3's last costume is UnlockedCostumes22.
			PlayerPrefs.SetInt("UnlockedCostumes01", 1);
			PlayerPrefs.SetInt("UnlockedCostumes02", 1);
			PlayerPrefs.SetInt("UnlockedCostumes11", 1);
			PlayerPrefs.SetInt("UnlockedCostumes12", 1);
			PlayerPrefs.SetInt("UnlockedCostumes21", 1);
			PlayerPrefs.SetInt("UnlockedCostumes22", 1);
			PlayerPrefs.SetInt("UnlockedCostumes31", 1);
			PlayerPrefs.SetInt("UnlockedCostumes32", 1);
			PlayerPrefs.SetInt("UnlockedCostumes41", 1);
			PlayerPrefs.SetInt("UnlockedCostumes42", 1);
			
			
			AdsManager.adsManager.recordFBLogs("fb_mobile_purchase", "Unlock All Costumes");

			AdsManager.adsManager.recordUnityLogs("Unlock All Costumes Purchased");
			
			// checkCostumes redraws labels only for currentSelectedPlayer, though the flags set
			// above cover every player.
			checkCostumes();
		}

		//planks
		if(InAppPurchaseManager.inAppManager.currentInApps[7].inAppID.Equals(InAppPurchaseManager.inAppManager.getBuyingId())){
			
			
			// Planks use three flags, 0 to 2, so unlike tubes and costumes, every plank, including
			// the first, has a price.
			PlayerPrefs.SetInt("UnlockedPlanks0", 1);
			PlayerPrefs.SetInt("UnlockedPlanks1", 1);
			PlayerPrefs.SetInt("UnlockedPlanks2", 1);
			
			
			AdsManager.adsManager.recordFBLogs("fb_mobile_purchase", "Unlock All Planks");

			AdsManager.adsManager.recordUnityLogs("Unlock All Planks Purchased");
			
			checkPlanks();
		}

	}


	/// <summary>
	/// Only stores the number. The costume labels and button sprites change when checkCostumes and
	/// assignUI run afterwards, since both read this field.
	/// </summary>
	public void selectPlayer(int player){
		currentSelectedPlayer = player;
	}

	/// <summary>
	/// The unlock methods only open the real-money purchase for a fixed catalogue slot. Nothing is
	/// granted until PurchaseSucessFull fires and the handler above matches the id.
	/// </summary>
	public void unlockPlanks(){
	
		InAppPurchaseManager.inAppManager.BuyProduct(InAppPurchaseManager.inAppManager.currentInApps[7].inAppID);
	}

	public void unlockCostumes(){
		
		InAppPurchaseManager.inAppManager.BuyProduct(InAppPurchaseManager.inAppManager.currentInApps[6].inAppID);
	}

	public void unlockTubes(){

		InAppPurchaseManager.inAppManager.BuyProduct(InAppPurchaseManager.inAppManager.currentInApps[5].inAppID);
	}

	/// <summary>
	/// pack 0, 1 and 2 map to catalogue slots 2, 3 and 4; any other value starts no purchase.
	/// </summary>
	public void unlockCoinPacks(int pack){
		if(pack == 0){
			InAppPurchaseManager.inAppManager.BuyProduct(InAppPurchaseManager.inAppManager.currentInApps[2].inAppID);
		
		}

		if(pack == 1){
			InAppPurchaseManager.inAppManager.BuyProduct(InAppPurchaseManager.inAppManager.currentInApps[3].inAppID);
			
		}

		if(pack == 2){
			InAppPurchaseManager.inAppManager.BuyProduct(InAppPurchaseManager.inAppManager.currentInApps[4].inAppID);
			
		}



	}



	/// <summary>
	/// The first tube's price is always hidden; it has no unlock flag or purchase path here. For
	/// the other tubes, an owned tube hides its label's parent, and an unowned one shows its cost
	/// from product 7 or 8. The else branches never reactivate a parent, which holds up because
	/// every flag write in this class goes from 0 to 1.
	/// </summary>
	void checkTubes(){

		tube1Price.transform.parent.gameObject.SetActive(false);


		

		if(PlayerPrefs.GetInt("UnlockedTube1", 0) == 1){
			tube2Price.transform.parent.gameObject.SetActive(false);

		}else{
			tube2Price.text = StoreScriptHandler.storeScript.returnCostOfProduct(7).ToString();
		}
		
		if(PlayerPrefs.GetInt("UnlockedTube2", 0) == 1){
			tube3Price.transform.parent.gameObject.SetActive(false);
			
		}else{
			tube3Price.text = StoreScriptHandler.storeScript.returnCostOfProduct(8).ToString();
		}
		
	}

	/// <summary>
	/// All players share the same two price labels, so each else branch reactivates its parent.
	/// When switching from a player who owns a costume to one who does not, the label hidden
	/// earlier must show again. Product indices per player: 1 uses 10 and 11, 2 uses 15 and 16, 3
	/// uses 17 and 18, 4 uses 19 and 20, and 5 uses 21 and 22. For any other player value, only the
	/// first costume label is touched.
	/// </summary>
	public void checkCostumes(){



		costume1Price.transform.parent.gameObject.SetActive(false);

		if(currentSelectedPlayer == 1){



			if(PlayerPrefs.GetInt("UnlockedCostumes01", 0) == 1){
				costume2Price.transform.parent.gameObject.SetActive(false);
				
			}else{
				costume2Price.transform.parent.gameObject.SetActive(true);
				
				costume2Price.text = StoreScriptHandler.storeScript.returnCostOfProduct(10).ToString();
			}
			
			if(PlayerPrefs.GetInt("UnlockedCostumes02", 0) == 1){
				costume3Price.transform.parent.gameObject.SetActive(false);
				
			}else{

				costume3Price.transform.parent.gameObject.SetActive(true);
				costume3Price.text = StoreScriptHandler.storeScript.returnCostOfProduct(11).ToString();
			}
		
		}

		if(currentSelectedPlayer == 2){
			
			if(PlayerPrefs.GetInt("UnlockedCostumes11", 0) == 1){
				costume2Price.transform.parent.gameObject.SetActive(false);
			
			}else{
				costume2Price.transform.parent.gameObject.SetActive(true);
				costume2Price.text = StoreScriptHandler.storeScript.returnCostOfProduct(15).ToString();
			}
			
			if(PlayerPrefs.GetInt("UnlockedCostumes12", 0) == 1){
				costume3Price.transform.parent.gameObject.SetActive(false);
				
			}else{
				costume3Price.transform.parent.gameObject.SetActive(true);
	
				costume3Price.text = StoreScriptHandler.storeScript.returnCostOfProduct(16).ToString();
			}
			
		}

		if(currentSelectedPlayer == 3){
			
			if(PlayerPrefs.GetInt("UnlockedCostumes21", 0) == 1){
				costume2Price.transform.parent.gameObject.SetActive(false);
				
			}else{
				costume2Price.transform.parent.gameObject.SetActive(true);
	
				costume2Price.text = StoreScriptHandler.storeScript.returnCostOfProduct(17).ToString();
			}
			
			if(PlayerPrefs.GetInt("UnlockedCostumes22", 0) == 1){
				costume3Price.transform.parent.gameObject.SetActive(false);
				
			}else{
				costume3Price.transform.parent.gameObject.SetActive(true);

				costume3Price.text = StoreScriptHandler.storeScript.returnCostOfProduct(18).ToString();
			}
			
		}

		if(currentSelectedPlayer == 4){
			
			if(PlayerPrefs.GetInt("UnlockedCostumes31", 0) == 1){
				costume2Price.transform.parent.gameObject.SetActive(false);
				
			}else{
				costume2Price.transform.parent.gameObject.SetActive(true);

				costume2Price.text = StoreScriptHandler.storeScript.returnCostOfProduct(19).ToString();
			}
			
			if(PlayerPrefs.GetInt("UnlockedCostumes32", 0) == 1){
				costume3Price.transform.parent.gameObject.SetActive(false);
				
			}else{
				costume3Price.transform.parent.gameObject.SetActive(true);

				costume3Price.text = StoreScriptHandler.storeScript.returnCostOfProduct(20).ToString();
			}
			
		}

		if(currentSelectedPlayer == 5){
			
			if(PlayerPrefs.GetInt("UnlockedCostumes41", 0) == 1){
				costume2Price.transform.parent.gameObject.SetActive(false);
				
			}else{
				costume2Price.transform.parent.gameObject.SetActive(true);

				costume2Price.text = StoreScriptHandler.storeScript.returnCostOfProduct(21).ToString();
			}
			
			if(PlayerPrefs.GetInt("UnlockedCostumes42", 0) == 1){
				costume3Price.transform.parent.gameObject.SetActive(false);
				
			}else{
				costume3Price.transform.parent.gameObject.SetActive(true);

				costume3Price.text = StoreScriptHandler.storeScript.returnCostOfProduct(22).ToString();
			}
		}
	}

	/// <summary>
	/// Follows the pattern of checkTubes, with products 12 to 14 and flags UnlockedPlanks0 to
	/// UnlockedPlanks2; no label is reactivated once hidden.
	/// </summary>
	void checkPlanks(){
		
	
		if(PlayerPrefs.GetInt("UnlockedPlanks0", 0) == 1){
			plank1Price.transform.parent.gameObject.SetActive(false);
			
		}else{
			plank1Price.text = StoreScriptHandler.storeScript.returnCostOfProduct(12).ToString();
		}
		
		if(PlayerPrefs.GetInt("UnlockedPlanks1", 0) == 1){
			plank2Price.transform.parent.gameObject.SetActive(false);
			
		}else{
			plank2Price.text = StoreScriptHandler.storeScript.returnCostOfProduct(13).ToString();
		}
		
		if(PlayerPrefs.GetInt("UnlockedPlanks2", 0) == 1){
			plank3Price.transform.parent.gameObject.SetActive(false);
			
		}else{
			plank3Price.text = StoreScriptHandler.storeScript.returnCostOfProduct(14).ToString();
		}
		
	}

	//Tubes
	public void buyTubes(int tube){
		
		// tube 0 buys the second tube (product 7, flag UnlockedTube1) and tube 1 buys the third
		// (product 8, flag UnlockedTube2); any other value does nothing.
		if(tube == 0){
			
			// buyCurrentProduct is evaluated first, so it runs even for an owned tube; coins move
			// only when it returns true and the tube is still locked.
			if(StoreScriptHandler.storeScript.buyCurrentProduct(7) && PlayerPrefs.GetInt("UnlockedTube1", 0) == 0){
				
				
				// The new balance is the total minus the cost, for example 900 - 300 = 600. It is
				// written back before the flag is set and the labels are refreshed.
				coinsLeft = StoreScriptHandler.storeScript.getTotalEarnedCoins() - StoreScriptHandler.storeScript.returnCostOfProduct(7);
				StoreScriptHandler.storeScript.setTotalEarnedCoins(coinsLeft);
				
				
				PlayerPrefs.SetInt("UnlockedTube1", 1);
				MainMenuScriptHandler.mmsh.updateCoins();
				
				checkTubes();
				
				
			}else{
				// An owned tube also lands in this else; this check keeps the panel hidden in that
				// case, so pressing an owned tube does nothing visible.
				if(PlayerPrefs.GetInt("UnlockedTube1", 0) == 0){
					notEnoughCoins.SetActive(true);
				}
			}
		}
		
		if(tube == 1){
			
			if(StoreScriptHandler.storeScript.buyCurrentProduct(8) && PlayerPrefs.GetInt("UnlockedTube2", 0) == 0){
				
				
				coinsLeft = StoreScriptHandler.storeScript.getTotalEarnedCoins() - StoreScriptHandler.storeScript.returnCostOfProduct(8);
				StoreScriptHandler.storeScript.setTotalEarnedCoins(coinsLeft);
				
				PlayerPrefs.SetInt("UnlockedTube2", 1);
				
				MainMenuScriptHandler.mmsh.updateCoins();
				checkTubes();
				
				
			}else{
				if(PlayerPrefs.GetInt("UnlockedTube2", 0) == 0){
					notEnoughCoins.SetActive(true);
				}
			}
		}
		
		
		
	}

	//Costumes
	public void buyCostume(int costume){


		// costume 0 is the second costume slot and costume 1 the third, matching costume2Price and
		// costume3Price. Ownership is tested before buyCurrentProduct, so unlike in buyTubes and
		// buyPlanks, an owned costume never reaches that call, and the panel appears only for a
		// locked one. Example: player 2 with costume 0 uses product 15 and flag
		// UnlockedCostumes11.
		if(currentSelectedPlayer == 1 && costume == 0 && PlayerPrefs.GetInt("UnlockedCostumes01", 0) == 0){
			productIndex = 10;
			if(StoreScriptHandler.storeScript.buyCurrentProduct(productIndex)){
				
				// Deducts the cost in the same way as buyTubes.
				coinsLeft = StoreScriptHandler.storeScript.getTotalEarnedCoins() - StoreScriptHandler.storeScript.returnCostOfProduct(productIndex);
				StoreScriptHandler.storeScript.setTotalEarnedCoins(coinsLeft);				
				
				if(currentSelectedPlayer == 1 && costume == 0){
					PlayerPrefs.SetInt("UnlockedCostumes01", 1);
				}
				
				MainMenuScriptHandler.mmsh.updateCoins();
				// Redrawing the labels removes the price from the costume just bought.
				checkCostumes();
				
				
			}else{
				
				notEnoughCoins.SetActive(true);
			}

		}

		if(currentSelectedPlayer == 1 && costume == 1 && PlayerPrefs.GetInt("UnlockedCostumes02", 0) == 0){
			productIndex = 11;
			if(StoreScriptHandler.storeScript.buyCurrentProduct(productIndex)){
				
				coinsLeft = StoreScriptHandler.storeScript.getTotalEarnedCoins() - StoreScriptHandler.storeScript.returnCostOfProduct(productIndex);
				StoreScriptHandler.storeScript.setTotalEarnedCoins(coinsLeft);				
				
				if(currentSelectedPlayer == 1 && costume == 1){
					PlayerPrefs.SetInt("UnlockedCostumes02", 1);
				}
				
				MainMenuScriptHandler.mmsh.updateCoins();
				checkCostumes();
				
				
			}else{
			
				notEnoughCoins.SetActive(true);
			}
		}

		if(currentSelectedPlayer == 2 && costume == 0 && PlayerPrefs.GetInt("UnlockedCostumes11", 0) == 0){
			productIndex = 15;
			if(StoreScriptHandler.storeScript.buyCurrentProduct(productIndex)){
				
				coinsLeft = StoreScriptHandler.storeScript.getTotalEarnedCoins() - StoreScriptHandler.storeScript.returnCostOfProduct(productIndex);
				StoreScriptHandler.storeScript.setTotalEarnedCoins(coinsLeft);				
				
				if(currentSelectedPlayer == 2 && costume == 0){
					PlayerPrefs.SetInt("UnlockedCostumes11", 1);
				}
				
				MainMenuScriptHandler.mmsh.updateCoins();
				checkCostumes();
				
				
			}else{
				
				notEnoughCoins.SetActive(true);
			}
			
		}

		if(currentSelectedPlayer == 2 && costume == 1 && PlayerPrefs.GetInt("UnlockedCostumes12", 0) == 0){
			productIndex = 16;
			if(StoreScriptHandler.storeScript.buyCurrentProduct(productIndex)){
				
				coinsLeft = StoreScriptHandler.storeScript.getTotalEarnedCoins() - StoreScriptHandler.storeScript.returnCostOfProduct(productIndex);
				StoreScriptHandler.storeScript.setTotalEarnedCoins(coinsLeft);				
				
				if(currentSelectedPlayer == 2 && costume == 1){
					PlayerPrefs.SetInt("UnlockedCostumes12", 1);
				}
				
				MainMenuScriptHandler.mmsh.updateCoins();
				checkCostumes();
				
				
			}else{
			
				notEnoughCoins.SetActive(true);
			}
		}

		if(currentSelectedPlayer == 3 && costume == 0 && PlayerPrefs.GetInt("UnlockedCostumes21", 0) == 0){
			productIndex = 17;
			if(StoreScriptHandler.storeScript.buyCurrentProduct(productIndex)){
				
				coinsLeft = StoreScriptHandler.storeScript.getTotalEarnedCoins() - StoreScriptHandler.storeScript.returnCostOfProduct(productIndex);
				StoreScriptHandler.storeScript.setTotalEarnedCoins(coinsLeft);				
				
				if(currentSelectedPlayer == 3 && costume == 0){
					PlayerPrefs.SetInt("UnlockedCostumes21", 1);
				}
				
				MainMenuScriptHandler.mmsh.updateCoins();
				checkCostumes();
				
				
			}else{
				
				notEnoughCoins.SetActive(true);
			}
			
		}

		if(currentSelectedPlayer == 3 && costume == 1 && PlayerPrefs.GetInt("UnlockedCostumes22", 0) == 0){
			productIndex = 18;
			if(StoreScriptHandler.storeScript.buyCurrentProduct(productIndex)){
				
				coinsLeft = StoreScriptHandler.storeScript.getTotalEarnedCoins() - StoreScriptHandler.storeScript.returnCostOfProduct(productIndex);
				StoreScriptHandler.storeScript.setTotalEarnedCoins(coinsLeft);				
				
				if(currentSelectedPlayer == 3 && costume == 1){
					PlayerPrefs.SetInt("UnlockedCostumes22", 1);
				}
				
				MainMenuScriptHandler.mmsh.updateCoins();
				checkCostumes();
				
				
			}else{
			
				notEnoughCoins.SetActive(true);
			}
		}

		if(currentSelectedPlayer == 4 && costume == 0 && PlayerPrefs.GetInt("UnlockedCostumes31", 0) == 0){
			productIndex = 19;
			if(StoreScriptHandler.storeScript.buyCurrentProduct(productIndex)){
				
				coinsLeft = StoreScriptHandler.storeScript.getTotalEarnedCoins() - StoreScriptHandler.storeScript.returnCostOfProduct(productIndex);
				StoreScriptHandler.storeScript.setTotalEarnedCoins(coinsLeft);				
				
				if(currentSelectedPlayer == 4 && costume == 0){
					PlayerPrefs.SetInt("UnlockedCostumes31", 1);
				}
				
				MainMenuScriptHandler.mmsh.updateCoins();
				checkCostumes();
				
				
			}else{
				
				notEnoughCoins.SetActive(true);
			}
			
		}
		
		if(currentSelectedPlayer == 4 && costume == 1 && PlayerPrefs.GetInt("UnlockedCostumes32", 0) == 0){
			productIndex = 20;
			if(StoreScriptHandler.storeScript.buyCurrentProduct(productIndex)){
				
				coinsLeft = StoreScriptHandler.storeScript.getTotalEarnedCoins() - StoreScriptHandler.storeScript.returnCostOfProduct(productIndex);
				StoreScriptHandler.storeScript.setTotalEarnedCoins(coinsLeft);				
				
				if(currentSelectedPlayer == 4 && costume == 1){
					PlayerPrefs.SetInt("UnlockedCostumes32", 1);
				}
				
				MainMenuScriptHandler.mmsh.updateCoins();
				checkCostumes();
				
				
			}else{
			
				notEnoughCoins.SetActive(true);
			}
		}

		if(currentSelectedPlayer == 5 && costume == 0 && PlayerPrefs.GetInt("UnlockedCostumes41", 0) == 0){
			productIndex = 21;
			if(StoreScriptHandler.storeScript.buyCurrentProduct(productIndex)){
				
				coinsLeft = StoreScriptHandler.storeScript.getTotalEarnedCoins() - StoreScriptHandler.storeScript.returnCostOfProduct(productIndex);
				StoreScriptHandler.storeScript.setTotalEarnedCoins(coinsLeft);				
				
				if(currentSelectedPlayer == 5 && costume == 0){
					PlayerPrefs.SetInt("UnlockedCostumes41", 1);
				}
				
				MainMenuScriptHandler.mmsh.updateCoins();
				checkCostumes();
				
				
			}else{
				
				notEnoughCoins.SetActive(true);
			}
			
		}
		
		if(currentSelectedPlayer == 5 && costume == 1 && PlayerPrefs.GetInt("UnlockedCostumes42", 0) == 0){
			productIndex = 22;
			if(StoreScriptHandler.storeScript.buyCurrentProduct(productIndex)){
				
				coinsLeft = StoreScriptHandler.storeScript.getTotalEarnedCoins() - StoreScriptHandler.storeScript.returnCostOfProduct(productIndex);
				StoreScriptHandler.storeScript.setTotalEarnedCoins(coinsLeft);				
				
				if(currentSelectedPlayer == 5 && costume == 1){
					PlayerPrefs.SetInt("UnlockedCostumes42", 1);
				}
				
				MainMenuScriptHandler.mmsh.updateCoins();
				checkCostumes();
				
				
			}else{
			
				notEnoughCoins.SetActive(true);
			}
		}
	}

	/// <summary>
	/// plank 0 to 2 map to products 12 to 14 and flags UnlockedPlanks0 to UnlockedPlanks2; any
	/// other value does nothing. As in buyTubes, buyCurrentProduct runs before the ownership test.
	/// </summary>
	public void buyPlanks(int plank){
	
		if(plank == 0){
			if(StoreScriptHandler.storeScript.buyCurrentProduct(12)  && PlayerPrefs.GetInt("UnlockedPlanks0", 0) == 0){
				
				coinsLeft = StoreScriptHandler.storeScript.getTotalEarnedCoins() - StoreScriptHandler.storeScript.returnCostOfProduct(12);
				StoreScriptHandler.storeScript.setTotalEarnedCoins(coinsLeft);				
				
					PlayerPrefs.SetInt("UnlockedPlanks0", 1);
	
				
				MainMenuScriptHandler.mmsh.updateCoins();
				checkPlanks();
				
				
			}else{
				// An owned plank also lands in this else; the flag check keeps the panel hidden
				// for it.
				if(PlayerPrefs.GetInt("UnlockedPlanks0", 0) == 0){
					notEnoughCoins.SetActive(true);
				}
			}
		}
		
		if(plank == 1){
			if(StoreScriptHandler.storeScript.buyCurrentProduct(13)  && PlayerPrefs.GetInt("UnlockedPlanks1", 0) == 0){
				
				coinsLeft = StoreScriptHandler.storeScript.getTotalEarnedCoins() - StoreScriptHandler.storeScript.returnCostOfProduct(13);
				StoreScriptHandler.storeScript.setTotalEarnedCoins(coinsLeft);				
				
				
					PlayerPrefs.SetInt("UnlockedPlanks1", 1);
				
				
				MainMenuScriptHandler.mmsh.updateCoins();
				checkPlanks();
				
				
			}else{
				if(PlayerPrefs.GetInt("UnlockedPlanks1", 0) == 0){
					notEnoughCoins.SetActive(true);
				}
			}
		}
		
		if(plank == 2){
			if(StoreScriptHandler.storeScript.buyCurrentProduct(14)  && PlayerPrefs.GetInt("UnlockedPlanks2", 0) == 0){
				
				coinsLeft = StoreScriptHandler.storeScript.getTotalEarnedCoins() - StoreScriptHandler.storeScript.returnCostOfProduct(14);
				StoreScriptHandler.storeScript.setTotalEarnedCoins(coinsLeft);	
				
				
				
					PlayerPrefs.SetInt("UnlockedPlanks2", 1);
				
				
				// As in the other buys, the coin display is refreshed first and the price labels
				// second.
				MainMenuScriptHandler.mmsh.updateCoins();
				checkPlanks();
				
				
			}else{
				if(PlayerPrefs.GetInt("UnlockedPlanks2", 0) == 0){
					notEnoughCoins.SetActive(true);
				}
			}
		}
		
	}
}
