/*
 * Shows the three costume choices of the currently selected player on three button images.
 * assignUI reads currentSelectedPlayer from the shared StoreMechHandler instance, which that class
 * assigns in its OnEnable, and copies the matching row of three sprites onto the buttons, first
 * sprite to first button and so on.
 */
using UnityEngine;
using UnityEngine.UI;

public class CurrentSelectedCostumes : MonoBehaviour {

	[Header("Button Images Refs.")]
	public Image cButton1;
	public Image cButton2, cButton3;

	[Header("Costume Refs. # 1")]
	public Sprite cP1_1;
	public Sprite cP1_2, cP1_3;

	[Header("Costume Refs. # 2")]
	public Sprite cP2_1;
	public Sprite cP2_2, cP2_3;

	[Header("Costume Refs. # 3")]
	public Sprite cP3_1;
	public Sprite cP3_2, cP3_3;

	[Header("Costume Refs. # 4")]
	public Sprite cP4_1;
	public Sprite cP4_2, cP4_3;

	[Header("Costume Refs. # 5")]
	public Sprite cP5_1;
	public Sprite cP5_2, cP5_3;

	public void assignUI(){

		// Each player number from 1 to 5 has its own block; any other value matches none of them,
		// and the buttons keep whatever sprites they already show.
		if(StoreMechHandler.storeMechHandler.currentSelectedPlayer == 1){
		
		cButton1.sprite = cP1_1;
		cButton2.sprite = cP1_2;
		cButton3.sprite = cP1_3;
		}

		if(StoreMechHandler.storeMechHandler.currentSelectedPlayer == 2){
			
			cButton1.sprite = cP2_1;
			cButton2.sprite = cP2_2;
			cButton3.sprite = cP2_3;
		}

		if(StoreMechHandler.storeMechHandler.currentSelectedPlayer == 3){
			
			cButton1.sprite = cP3_1;
			cButton2.sprite = cP3_2;
			cButton3.sprite = cP3_3;
		}

		if(StoreMechHandler.storeMechHandler.currentSelectedPlayer == 4){
			
			cButton1.sprite = cP4_1;
			cButton2.sprite = cP4_2;
			cButton3.sprite = cP4_3;
		}

		if(StoreMechHandler.storeMechHandler.currentSelectedPlayer == 5){
			
			cButton1.sprite = cP5_1;
			cButton2.sprite = cP5_2;
			cButton3.sprite = cP5_3;
		}
	}
}
