/*
 * Prices the buy button of each unlocked token type every frame: the cost is that type's
 * tokenValue at its current multiplier factor times 600, less a discount from gameUpgradeList[10].
 * A button is enabled only while the factor is below maxTokenUpgradeLevel and the balance covers
 * the cost; maxed types show no price.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;







public class UpdateTokenCanvas : MonoBehaviour {


	void Start() {


	}




	// Update is called once per frame
	void Update () {




for (int i=1;i<=MainController.availableTokenTypes;i++){
			string buyButtonName = "BuyUpgrade"+i.ToString("D2");
			if (GameObject.Find(buyButtonName)){
				Button buyButton = GameObject.Find(buyButtonName).GetComponent<Button>();
				Text upgradeCostText = GameObject.Find(buyButtonName).GetComponentInChildren<Text>();


					double initialCost=0;
					initialCost=MainController.tokenValue[i,MainController.tokenMultiplierFactor[i]] * 600;

					int smartCents=0;
					double discountAmount=0; 
					// The discount is two percent per level: a value of 50 gives 30000, and level
					// 5 takes 10% off for 27000.
					smartCents=MainController.gameUpgradeList[10].currentLevel * 2;
					discountAmount=(initialCost * smartCents)/100;

					initialCost=initialCost-discountAmount;



				if (MainController.tokenMultiplierFactor[i]<MainController.maxTokenUpgradeLevel){
					upgradeCostText.text = Utilities.ToShortString(initialCost); 
					if (MainController.balance>=initialCost){
						buyButton.interactable=true;
					}
					else{
						buyButton.interactable=false;
					}
				}
				else{
					upgradeCostText.text = string.Empty;
					buyButton.interactable=false;
				}
			}
		}



}



















} //end class
