/*
 * Runs a fifteen-day login award panel. The first Update caches the status text, the claim button,
 * the description text and the Day01Box to Day15Box entries, and dims each box to half alpha. Each
 * refresh compares MainController.lastAwardTakenDate with today and yesterday to pick the next
 * award and set the midnight countdown. It also enables or disables the claim button and shows the
 * matching Utilities.awardDesc text. The box named by nextAwardToTake on the first frame is looked
 * up once and then scaled every frame while pulseBox is true.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames.BasicApi;
using UnityEngine.SceneManagement;
using System;





public class UpdateAwardCanvas : MonoBehaviour {
  	private DateTime currentTime;
	private DateTime nextMidnight;
	private DateTime yesterday;
	private DateTime lastTakenDate;
	private double secondsUntilMidnight;
	private Text AwardStatusText;
	public static int nextAwardToTake;
	private GameObject nextAwardObject;
	private Transform nextAwardTransform;
	/// <summary>
	/// These are the pulse's scale bounds and per-frame step; changeSize flips sign whenever
	/// currentSize leaves the 0.95 to 1.05 band.
	/// </summary>
	float  minSize=0.95f;
	float  maxSize = 1.05f;
	float  changeSize = 0.002f;
	float currentSize = 1f;
  	float intervalTime=0.01f;
  	private float refreshTime = 0f;
  	private float oncePer60SecondsTime = 0f;
  	private int daysSinceLastAward = 0;
  	private bool pulseBox=false;
  	private CanvasGroup[] awardBoxCG;
  	private Button[] awardBox;
  	string objectName;
  	bool lookupsPending=true;
  	bool pulseBoxPending=true;
  	DateTime todayDate = DateTime.Now;
  	private Button claimButton;
  	private Text awardDescText;
  	int tomorrowAward;
 
  
  


  
	void Awake() {

	}



	// Update is called once per frame
	void Update () {



		if (lookupsPending){
			// The arrays are sized 16 so day numbers 1 to 15 index them directly; slot 0 stays
			// empty.
			awardBoxCG = new CanvasGroup[16];
			awardBox = new Button[16];

			lookupsPending=false;		
		
		    AwardStatusText = GameObject.Find ("AwardStatusText").GetComponent<Text>();

	   		// This is a provisional value until a refresh sets it from the award dates, and the
	   		// one-time pulse lookup later in this frame may still use it.
	   		nextAwardToTake=MainController.lastAwardTakenNumber+1;
	    	claimButton = GameObject.Find ("ClaimAwardButton").GetComponent<Button>();
	    	awardDescText = GameObject.Find ("AwardDescText").GetComponent<Text>();


	    	for (int day=1;day<=15;day++){
				awardBoxCG[day] = GameObject.Find ("Day"+day.ToString("D2")+"Box").GetComponentInChildren<CanvasGroup>();
				awardBoxCG[day].alpha=0.5f;

			    awardBox[day] = GameObject.Find ("Day"+day.ToString("D2")+"Box").GetComponentInChildren<Button>();
			    awardBox[day].interactable=true;
			}

			

		}//lookupsPending 





		refreshTime += Time.deltaTime;
		// intervalTime is 0.01s, so this block runs on nearly every frame.
		if (refreshTime>=intervalTime){
			refreshTime=0;    //reset time




			currentTime = System.DateTime.Now;
  	        nextMidnight = currentTime.AddDays(1).Date;
	        yesterday = currentTime.AddDays(-1).Date; 
	        todayDate = currentTime.Date;
	        lastTakenDate=MainController.lastAwardTakenDate.Date;
	        

  	        // This counts whole seconds to midnight, rounded down: at 23:59:30.4 the span is 29.6
  	        // s, which shows as 29.
  	        secondsUntilMidnight =System.Math.Floor((nextMidnight - currentTime).TotalSeconds);




  	        //Daily Login Award Not taken yet
  	        if (MainController.lastAwardTakenDate==DateTime.MinValue){
  	        	// A MinValue date is read as no award ever taken, so award 1 is offered.
  	        	nextAwardToTake=1;

					AwardStatusText.text = Utilities.DisplayElapsed((long)secondsUntilMidnight) + "\nLeft To Claim Current Award";
					pulseBox=true;
					awardBoxCG[1].alpha=1f;
					claimButton.interactable=true;
					awardDescText.text = "Press Claim Button Below To Earn This Award:\n\n" + Utilities.awardDesc[nextAwardToTake];

  	        }
  	        else if ((MainController.lastAwardTakenDate.Year==todayDate.Year)&&(MainController.lastAwardTakenDate.Month==todayDate.Month)&&(MainController.lastAwardTakenDate.Day==todayDate.Day)){
				// The award was already claimed today, so this branch keeps the award just taken,
				// locks the button and previews tomorrow's award, which wraps from 15 back to 1.
				nextAwardToTake=MainController.lastAwardTakenNumber;

				AwardStatusText.text = Utilities.DisplayElapsed((long)secondsUntilMidnight) + "\nUntil Next Award Available";
				pulseBox=false;
				
				claimButton.interactable=false;


				tomorrowAward = nextAwardToTake+1;
				if (tomorrowAward>15){tomorrowAward=1;}
				awardDescText.text = "Come Back Tomorrow To Earn This Award:\n\n" + Utilities.awardDesc[tomorrowAward];




  	        }
  	        else if ((MainController.lastAwardTakenDate.Year==yesterday.Year)&&(MainController.lastAwardTakenDate.Month==yesterday.Month)&&(MainController.lastAwardTakenDate.Day==yesterday.Day)){  	        	
   	        	// The award was claimed yesterday, so the streak continues with the following
   	        	// award.
   	        	nextAwardToTake=MainController.lastAwardTakenNumber+1;

   	        	
   	        	// For example, last award 15 gives 16 here, which becomes 1.
   	        	if (nextAwardToTake>15){
   	        		nextAwardToTake = nextAwardToTake-15;
   	        	}

				AwardStatusText.text = Utilities.DisplayElapsed((long)secondsUntilMidnight) + "\nLeft To Claim Current Award";
				pulseBox=true;
				awardBoxCG[nextAwardToTake].alpha=1f;
				claimButton.interactable=true;
				awardDescText.text = "Press Claim Button Below To Earn This Award:\n\n" + Utilities.awardDesc[nextAwardToTake];

  	        }
  	        else

  	        {
  	        	// more than one day since last award, determine which award should be taken next



  	        	daysSinceLastAward = (int)(todayDate - lastTakenDate).TotalSeconds;
  	        	// Both dates are midnights, so the seconds are a whole number of days: three days
  	        	// apart gives 259200 s and then 3.
  	        	daysSinceLastAward=Mathf.FloorToInt(daysSinceLastAward/86400f);



  	        	nextAwardToTake=MainController.lastAwardTakenNumber+daysSinceLastAward;
  	        	

   	        	// This adds the days elapsed and wraps repeatedly: last award 14 with 3 days gone
   	        	// gives 17, then 2.
   	        	while (nextAwardToTake>15){
   	        		nextAwardToTake = nextAwardToTake-15;
   	        	}

				pulseBox=true;
				awardBoxCG[nextAwardToTake].alpha=1f;				
				AwardStatusText.text = Utilities.DisplayElapsed((long)secondsUntilMidnight) + "\nLeft To Claim Current Award";
				claimButton.interactable=true;
				awardDescText.text = "Press Claim Button Below To Earn This Award:\n\n" + Utilities.awardDesc[nextAwardToTake];

  	        }



  	    } //end timed refresh

  	    

  	    if (pulseBoxPending){
			pulseBoxPending=false;	

			// This lookup runs only once, so the pulsing box stays the one chosen on the first
			// frame even if nextAwardToTake changes later.
			objectName="Day"+nextAwardToTake.ToString("D2")+"Box";
			print ("Object Name: " + objectName);
			nextAwardObject = GameObject.Find (objectName);
			currentSize=1f;

		}

  	    //automatically run every time function called
  	    if (pulseBox){
			nextAwardObject.transform.localScale = Vector3.one * currentSize;
		}
		else{
			// When not pulsing, the box is held at normal size.
			nextAwardObject.transform.localScale = Vector3.one;
		}
		// The size keeps oscillating even when not pulsing, so a later pulse resumes from wherever
		// it has reached.
		currentSize = currentSize + changeSize;
		if (currentSize < minSize || currentSize > maxSize){
		changeSize = changeSize * -1;
		}
	}
}
