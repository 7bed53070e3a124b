/*
 * Keeps the settings panel in step with MainController and GP. Start only raises firstLoadCheck;
 * the first Update then caches every text, button, slider and music-choice image, loads the
 * selected and unselected sprites and marks the current clip. Every frame after that it refreshes
 * the version and local-save labels and syncs the volume slider with
 * MainController.playMusicVolume. It also enables the achievements and cloud buttons from the
 * connection flags, shows the no-music marker when music is off and re-marks the chosen clip.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using GooglePlayGames;
using UnityEngine.SceneManagement;

using GooglePlayGames.BasicApi;





public class UpdateSettingsCanvas : MonoBehaviour {

    

	private Text SettingsVersionText;
	private Text SettingsPlayFabIDText;
	private Button  AchievementsButton;

	private GameObject MusicOffObject;
	private Button  LocalSaveButton;
	private Text LocalSaveButtonText;
	private Button  SaveToCloudButton;
	private Button  RestoreFromCloudButton;

	private Slider MusicVolumeSlider;
	private Text VolumeDisplayText;
	
	/// <summary>
	/// This flag is raised in Start and cleared only when the slider is seeded below, so the
	/// lookups and the seeding both happen in the same first Update.
	/// </summary>
	private bool firstLoadCheck;

	private Button BadAssButton;
	private Button BetterDaysButton;
	private Button CountryBoyButton;
	private Button EpicButton;
	private Button RelaxingButton;
	private Button SadDayButton;
	private Button TomorrowButton;
	private Button UkuleleButton;
	private Image BadAssButtonImage;
	private Image BetterDaysButtonImage;
	private Image CountryBoyButtonImage;
	private Image EpicButtonImage;
	private Image RelaxingButtonImage;
	private Image SadDayButtonImage;
	private Image TomorrowButtonImage;
	private Image UkuleleButtonImage;
	private Sprite selected;
	private Sprite unselected;




    // Use this for initialization
    void Start () {

		firstLoadCheck=true;

	}

    // Update is called once per frame
    void Update () {
		if (firstLoadCheck){
			SettingsVersionText = GameObject.Find ("SettingsVersionText").GetComponent<Text>();
			SettingsPlayFabIDText = GameObject.Find ("SettingsPlayFabIDText").GetComponent<Text>();



				print ("Inside Start Method - Update Settings");


				/////////// AchievementsButton
				AchievementsButton = GameObject.Find ("AchievementsButton").GetComponent<Button>();


				// This is cached while the object is active because GameObject.Find only returns
				// active objects, and Update deactivates this one whenever music is on.
				MusicOffObject = GameObject.Find ("NoMusic");


	    	LocalSaveButton = GameObject.Find ("LocalSaveButton").GetComponent<Button>();
	    	LocalSaveButtonText = GameObject.Find ("LocalSaveText").GetComponent<Text>();

	    	SaveToCloudButton = GameObject.Find ("CloudSaveButton").GetComponent<Button>();
	    	RestoreFromCloudButton = GameObject.Find ("CloudRestoreButton").GetComponent<Button>();




	    	MusicVolumeSlider = GameObject.Find ("MusicVolumeSlider").GetComponent<Slider>();

	   		VolumeDisplayText = GameObject.Find ("VolumeDisplayText").GetComponent<Text>();




	  


   	        BadAssButton = GameObject.Find ("Button - Bad Ass").GetComponent<Button>();
   	        BetterDaysButton = GameObject.Find ("Button - Better Days").GetComponent<Button>();
   	        CountryBoyButton = GameObject.Find ("Button - Country Boy").GetComponent<Button>();
   	        EpicButton = GameObject.Find ("Button - Epic").GetComponent<Button>();
   	        RelaxingButton = GameObject.Find ("Button - Relaxing").GetComponent<Button>();
   	        SadDayButton = GameObject.Find ("Button - Sad Day").GetComponent<Button>();
   	        TomorrowButton = GameObject.Find ("Button - Tomorrow").GetComponent<Button>();
   	        UkuleleButton = GameObject.Find ("Button - Ukulele").GetComponent<Button>();

   	        BadAssButtonImage = BadAssButton.GetComponentInChildren<Image>();
   	        BetterDaysButtonImage = BetterDaysButton.GetComponentInChildren<Image>();
   	        CountryBoyButtonImage = CountryBoyButton.GetComponentInChildren<Image>();
   	        EpicButtonImage = EpicButton.GetComponentInChildren<Image>();
   	        RelaxingButtonImage = RelaxingButton.GetComponentInChildren<Image>();
   	        SadDayButtonImage = SadDayButton.GetComponentInChildren<Image>();
   	        TomorrowButtonImage = TomorrowButton.GetComponentInChildren<Image>();
   	        UkuleleButtonImage = UkuleleButton.GetComponentInChildren<Image>();

   	        // Both sprites load from a Resources folder at Sprites/selected and
   	        // Sprites/unselected, and they must be in place before PopulateButtons runs.
   	        selected = Resources.Load <Sprite>("Sprites/" + "selected");
   	        unselected = Resources.Load <Sprite>("Sprites/" + "unselected");

   	        // The first marking needs the images and sprites cached just above.
   	        PopulateButtons();



		}





		SettingsVersionText.text = MainController.versionInfo;
		// D0 prints the whole seconds unpadded, so 12 shows as "12 Seconds Ago" on the label's
		// second line.
		LocalSaveButtonText.text = "Local Save\n" + MainController.secondsSinceLastSave.ToString("D0") + " Seconds Ago";
		
		// Local saving stays locked until more than five seconds have passed since the last save.
		if (MainController.secondsSinceLastSave<=5){
		LocalSaveButton.interactable=false;
		}
		else{
		LocalSaveButton.interactable=true;
		}

		if (firstLoadCheck){
			firstLoadCheck=false;
			// This seeds the slider from the stored volume before anything reads it back; reading
			// first would overwrite the saved volume with the slider's scene value.
			MusicVolumeSlider.value=MainController.playMusicVolume;
		}
		else {
			// From the second frame on, the slider is the source of the volume, and its value is
			// written into MainController as it moves.
			MainController.playMusicVolume=MusicVolumeSlider.value;    //changes as slider moves        	
			// P0 shows the fraction as a whole percentage, so 0.75 appears as 75 percent.
			VolumeDisplayText.text = MainController.playMusicVolume.ToString("P0");
	    }



		// Achievements need the Google connection, while cloud save and restore below need the
		// PlayFab connection.
		if (GP.googleConnected){
			AchievementsButton.interactable=true;
		}
    	else{
			AchievementsButton.interactable=false;
		}



		if (GP.playFabConnected){
			SettingsPlayFabIDText.text = GP.playFabID;
			SaveToCloudButton.interactable=true;
			RestoreFromCloudButton.interactable=true;
		}
		else {
			SettingsPlayFabIDText.text = string.Empty;
			SaveToCloudButton.interactable=false;
			RestoreFromCloudButton.interactable=false;
		}



		// The NoMusic marker is shown only when the flag is exactly N.
		if (MainController.playMusicFlag=="N"){
		MusicOffObject.SetActive(true);
		}
		else{
			MusicOffObject.SetActive(false);
		}






	    	// The clip is re-marked every frame so a clip picked elsewhere shows on the next
	    	// frame.
	    	PopulateButtons();
	    } //end update





    /// <summary>
    /// Resets all eight music images to the unselected sprite, then switches only the one matching
    /// MainController.playMusicClip; a clip name outside the eight cases leaves none selected.
    /// </summary>
    public void PopulateButtons(){
		        BadAssButtonImage.sprite= unselected;
   	        	BetterDaysButtonImage.sprite= unselected;
		        CountryBoyButtonImage.sprite= unselected;
		        EpicButtonImage.sprite= unselected;
		        RelaxingButtonImage.sprite= unselected;
		        SadDayButtonImage.sprite= unselected;
		        TomorrowButtonImage.sprite= unselected;
		        UkuleleButtonImage.sprite= unselected;

		        switch (MainController.playMusicClip){
		        	case "BadAss":
		        	{
		        		BadAssButtonImage.sprite= selected;
		        		break;
		    	}
		        	case "BetterDays":
		        	{
		        		BetterDaysButtonImage.sprite= selected;
		        		break;
		    	}
		        	case "CountryBoy":
		        	{
		        		CountryBoyButtonImage.sprite= selected;
		        		break;
		    	}
		        	case "Epic":
		        	{
		        		EpicButtonImage.sprite= selected;
		        		break;
		    	}
		        	case "Relaxing":
		        	{
		        		RelaxingButtonImage.sprite= selected;
		        		break;
		    	}
		        	case "SadDay":
		        	{
		        		SadDayButtonImage.sprite= selected;
		        		break;
		    	}
		        	case "Tomorrow":
		        	{
		        		TomorrowButtonImage.sprite= selected;
		        		break;
		    	}
		        	case "Ukulele":
		        	{
		        		UkuleleButtonImage.sprite= selected;
		        		break;
		    	}






		        } //close switch
    } //end populate buttons





} //end class
