using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;







/// <summary>
/// Enables each shop upgrade button only when the next level is affordable, and shows that level's
/// price.
/// </summary>
public class UpdateGameCanvas : MonoBehaviour {
  	private CanvasGroup CG;
  	private int i;






	void Start() {

	}


	// Update is called once per frame
	void Update () {

		i=0;
		foreach (GameUpgrades gameUpgrade in MainController.gameUpgradeList) {   
		    
		    // Upgrades numbered 0 or below are skipped and do not advance i, so i counts only the
		    // listed upgrades in list order and must match the BuyUpgradeNN button numbering.
		    if (gameUpgrade.upgradeNumber>0){
		    i=i+1;
					string buyButtonName = "BuyUpgrade"+i.ToString("D2");
					if (GameObject.Find(buyButtonName)){
					Button buyButton = GameObject.Find(buyButtonName).GetComponent<Button>();
					Text upgradeCostText = GameObject.Find(buyButtonName).GetComponentInChildren<Text>();

						// "T" prices are checked against balance and shown in short format;
						// anything else is compared with scoops and shown as a plain number.
						if (gameUpgrade.currencyFlag=="T"){
							// At max level the price is blanked; this check also keeps
							// currentLevel+1 inside the cost table.
							if (gameUpgrade.currentLevel==gameUpgrade.maxLevel){ // pull from this number, use index for each upgrade possible
							upgradeCostText.text = string.Empty;
							buyButton.interactable=false;
							}
							else {
							// gameUpgradeCost is indexed by button position i, not by
							// upgradeNumber.
							upgradeCostText.text = Utilities.ToShortString(MainController.gameUpgradeCost[i,gameUpgrade.currentLevel+1]); // pull from this number, use index for each upgrade possible
								if (MainController.balance>=MainController.gameUpgradeCost[i,gameUpgrade.currentLevel+1]){
									buyButton.interactable=true;
								}
								else{
									buyButton.interactable=false;
								}
							}
						}
					else{ // upgrade flag is "S" for scoops
							if (gameUpgrade.currentLevel==gameUpgrade.maxLevel){ // pull from this number, use index for each upgrade possible
								upgradeCostText.text = string.Empty;
								buyButton.interactable=false;
							}
							else{
								upgradeCostText.text = MainController.gameUpgradeCost[i,gameUpgrade.currentLevel+1].ToString(); // pull from this number, use index for each upgrade possible
								if (MainController.scoops>=MainController.gameUpgradeCost[i,gameUpgrade.currentLevel+1]){
									buyButton.interactable=true;
								}
								else{
									buyButton.interactable=false;
								}
							}
						}


					}

			}
		}





	//close gameupgrade foreach loop
} //close update


} //close canvas
