// Stand-in for the ads and analytics services, which are not rebuilt: each event is written to the log.
using UnityEngine;

public class AdsManager : MonoBehaviour {

	public static AdsManager adsManager;

	void Awake(){
		if(adsManager == null){
			adsManager = this;
		}
	}

	public void recordFBLogs(string eventName, string value){
		Debug.Log("analytics: " + eventName + " " + value);
	}

	public void recordUnityLogs(string eventName){
		Debug.Log("analytics: " + eventName);
	}
}
