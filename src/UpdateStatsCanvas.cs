/*
 * Fills the statistics panel from MainController. Start caches the Text fields, clears the
 * slotFilled grid and destroys every active object tagged MovingToken. Update computes the rainbow
 * bonus each frame but rewrites the texts only about once per second. Large numbers go through
 * Utilities formatters, and play time goes through DisplayTime.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;



public class UpdateStatsCanvas : MonoBehaviour {
public static UpdateStatsCanvas instance;

  private CanvasGroup CG;  
  public GameObject StatsBackground;

	private Text StatsVersionText;
	private Text StatsGoldOnHand;
	private Text StatsScoopsOnHand;
	private Text StatsLifetimeGoldEarned;
	private Text StatsLifetimeScoopsEarned;
	private Text StatsTokensUnlocked;
	private Text StatsCurrentTokensOnScreen;
	private Text StatsLifetimeTokensCollected;
	private Text StatsLifetimeGoldSpent;
	private Text StatsLifetimeScoopsSpent;
	private Text StatsLifetimeTimePlayed;
	private Text NumberOfResets;
	private Text HighestLevelAchieved;
	private Text NewRainbowTokens;
	private Text TotalRainbowTokensCollected;
	private Text BonusPerRainbowToken;
	private Text TotalRainbowTokensBonus;
	private Text NextRainbowLevel;



  	/// <summary>
  	/// The timer starts near the interval so the first refresh comes about 0.01 s after the panel
  	/// starts, rather than a full second later.
  	/// </summary>
  	private float oncePerSecondTime = 0.99f;
  	private float intervalTime=1;

private bool[,] slotFilled;






	// Use this for initialization
	void Start () {

   // The grid is sized 6 by 4 so the loops can index rows 1 to 5 and columns 1 to 3 directly;
   // index 0 in each dimension is never set here.
   slotFilled = new bool[6, 4];
    for(int i=1;i<=5;i++){
    	for(int j=1;j<=3;j++) {
           slotFilled[i, j] = false;
         }
     }

		StatsVersionText = GameObject.Find ("VersionText").GetComponent<Text>();
		StatsGoldOnHand = GameObject.Find ("CashOnHand").GetComponent<Text>();
		StatsScoopsOnHand = GameObject.Find ("SoopsOnHand").GetComponent<Text>();
		StatsLifetimeGoldEarned = GameObject.Find ("LifetimeGoldEarned").GetComponent<Text>();
		StatsLifetimeScoopsEarned = GameObject.Find ("LifetimeScoopsEarned").GetComponent<Text>();
		StatsTokensUnlocked = GameObject.Find ("TokensUnlocked").GetComponent<Text>();
		StatsCurrentTokensOnScreen = GameObject.Find ("CurrentTokensOnScreen").GetComponent<Text>();
		StatsLifetimeTokensCollected = GameObject.Find ("LifetimeTokensCollected").GetComponent<Text>();
		StatsLifetimeGoldSpent = GameObject.Find ("LifetimeGoldSpent").GetComponent<Text>();
		StatsLifetimeScoopsSpent = GameObject.Find ("LifetimeScoopsSpent").GetComponent<Text>();
		StatsLifetimeTimePlayed = GameObject.Find ("LifetimeTimePlayed").GetComponent<Text>();
		NumberOfResets = GameObject.Find ("NumberOfResets").GetComponent<Text>();
		HighestLevelAchieved = GameObject.Find ("HighestLevelAchieved").GetComponent<Text>();
		NewRainbowTokens = GameObject.Find ("NewRainbowTokens").GetComponent<Text>();
		TotalRainbowTokensCollected = GameObject.Find ("TotalRainbowTokensCollected").GetComponent<Text>();
		BonusPerRainbowToken = GameObject.Find ("BonusPerRainbowToken").GetComponent<Text>();
		TotalRainbowTokensBonus = GameObject.Find ("TotalRainbowTokensBonus").GetComponent<Text>();
		NextRainbowLevel = GameObject.Find ("NextRainbowLevel").GetComponent<Text>();






	  //delete all current tokens
	    GameObject[] currentTokens;
	    // Destroy takes effect at the end of the frame, and the truth test skips entries that are
	    // already destroyed.
	    currentTokens = GameObject.FindGameObjectsWithTag("MovingToken");
	    for(var i = 0 ; i < currentTokens.Length ; i ++)
	    {
	        if(currentTokens[i])
	         
	        Destroy(currentTokens[i]);
	    }

	}




	// Update is called once per frame
	void Update () {
	double rainbowBonus;
	// The per-token bonus becomes a whole percentage by truncation, so 0.25 gives 25 and 0.257
	// also gives 25. The total is that percentage times the tokens collected, so 12 tokens at 25
	// give 300%.
	float intPercentFloat = 100f * MainController.bonusPerRainbowToken;
	int intPercentBonus = (int) intPercentFloat;
	rainbowBonus=intPercentBonus * MainController.totalRainbowTokensCollected;




	oncePerSecondTime += Time.deltaTime;
	// Once at least a second has built up, every text is refreshed; any time beyond the second is
	// dropped on reset.
	if (oncePerSecondTime>=intervalTime){
	oncePerSecondTime=0;    //reset time


		StatsVersionText.text = MainController.versionInfo;
		StatsGoldOnHand.text =  Utilities.ToShortString(MainController.balance);
		StatsScoopsOnHand.text =  MainController.scoops.ToString();
		StatsLifetimeGoldEarned.text =  Utilities.ToShortString(MainController.totalAmtCollected);
		StatsLifetimeScoopsEarned.text =  MainController.totalScoopsCollected.ToString();
		StatsTokensUnlocked.text =  MainController.availableTokenTypes.ToString() + " out of "+MainController.maxTokenNumber.ToString();
		StatsCurrentTokensOnScreen.text =  MainController.maxTokensOnScreen.ToString();
		StatsLifetimeTokensCollected.text =  MainController.tokensCollected.ToString();
		StatsLifetimeGoldSpent.text =  Utilities.ToShortString(MainController.totalMoneySpent);
		StatsLifetimeScoopsSpent.text =  MainController.totalScoopsSpent.ToString();
		// Play time is kept as separate day, hour, minute and second counters.
		StatsLifetimeTimePlayed.text =  DisplayTime(MainController.daysPlayed,MainController.hoursPlayed,MainController.minutesPlayed,MainController.secondsPlayed);
		HighestLevelAchieved.text =  MainController.highestLevelAchieved.ToString("D0");
		NewRainbowTokens.text =  Utilities.ToTruncString(MainController.newRainbowTokens);
		TotalRainbowTokensCollected.text =  Utilities.ToTruncString(MainController.totalRainbowTokensCollected);
		// This shows the truncated whole percentage computed above, not the raw fraction.
		BonusPerRainbowToken.text =  intPercentBonus.ToString("D0") + "%";
		TotalRainbowTokensBonus.text =  Utilities.ToTruncString(rainbowBonus) +"%";
		NumberOfResets.text =  MainController.numberOfResets.ToString("D0");
		NextRainbowLevel.text = Utilities.ToShortString(MainController.rainbowThreshold);


	}




	} //end update


/// <summary>
/// Formats play time by dropping only leading zero units: (1,0,3,0) gives 1d 0h 3m 0s, (0,2,0,5)
/// gives 2h 0m 5s and (0,0,0,7) gives 7s. Below an hour, minutes appear only when they are nonzero.
/// </summary>
string DisplayTime(int days, int hours, int minutes, int seconds){
  	string TimeString = string.Empty;

  	if (days>0){
  		TimeString=days.ToString()+"d ";
  		TimeString=TimeString+hours.ToString()+"h ";
  		TimeString=TimeString+minutes.ToString()+"m ";
  		TimeString=TimeString+seconds.ToString()+"s";
  	}
  	else if (hours>0){
  		TimeString=TimeString+hours.ToString()+"h ";
  		TimeString=TimeString+minutes.ToString()+"m ";
  		TimeString=TimeString+seconds.ToString()+"s";
  	}
  	else {
  		if (minutes>0){
  		TimeString=TimeString+minutes.ToString()+"m ";
  		}
  		TimeString=TimeString+seconds.ToString()+"s";
  	}

  	return TimeString;
}








} //end class
