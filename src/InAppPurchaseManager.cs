/*
 * Registers every ID in currentInApps with Unity IAP as a consumable on Start, and publishes its
 * first instance as inAppManager. The store controller arrives only through OnInitialized, so
 * BuyProduct can start a purchase only after that callback. buyingId holds the requested ID and is
 * overwritten by the ID of each completed purchase, which then raises the static
 * PurchaseSucessFull event and is reported complete. Failures are only logged.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

[Serializable]
public class InApp {
	public string inAppID;
}

public class InAppPurchaseManager : MonoBehaviour, IStoreListener {

	public InApp[] currentInApps;

	public static InAppPurchaseManager inAppManager;

	public static event Action PurchaseSucessFull;

	IStoreController storeController;
	string buyingId;

	void Awake(){
		if(inAppManager == null){
			inAppManager = this;
		}
	}

	void Start(){
		ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
		foreach(InApp inApp in currentInApps){
			builder.AddProduct(inApp.inAppID, ProductType.Consumable);
		}
		UnityPurchasing.Initialize(this, builder);
	}

	public string getBuyingId(){
		return buyingId;
	}

	public void BuyProduct(string id){
		buyingId = id;
		storeController.InitiatePurchase(id);
	}

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions){
		storeController = controller;
	}

	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args){
		buyingId = args.purchasedProduct.definition.id;
		Debug.Log("Purchase completed: " + buyingId);
		if(PurchaseSucessFull != null){
			PurchaseSucessFull();
		}
		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed(Product product, PurchaseFailureReason reason){
		Debug.Log("Purchase failed: " + product.definition.id + " " + reason);
	}
}
