/*
 * Drives a selection or writing scene according to StaticVariables.modeSelected (1 capital
 * letters, 2 small letters, 3 numbers). Start picks a random background and unlocks items already
 * bought. After two seconds it begins a repeating cycle that picks a random item and plays its
 * frame animation on the scene object with a name like "C-2". Button handlers play a sound and
 * pass the work to the WritingHandler on the active "Letters" object, load a writing scene for a
 * chosen item, or start an in-app purchase. The purchase success callback records the purchase in
 * PlayerPrefs and hides lock sprites. Static fields carry the animation state between these
 * callbacks.
 */
using UnityEngine;
using System;
	using System.Collections;
	using System.Collections.Generic;	
using UnityEngine.UI;


	/// <summary>
	/// Implements the purchase events interface so that LoadLetter can pass this object to
	/// PurchaseItem as the receiver of its events.
	/// </summary>
	public class Events: MonoBehaviour,GSSAndroidInApp.IinAppPurchaseEvents {
		WritingHandler writingHandler;
	/// <summary>
	/// Index of the item being animated: 0 to 25 for letters and 0 to 9 for numbers. It is set by
	/// generateRandomNumber.
	/// </summary>
	public  static int imageNumber;
	/// <summary>
	/// Letter prefix of the animated object's name, computed as imageNumber + 65. Index 2 gives 'C'
	/// in every mode, numbers included.
	/// </summary>
	public static  char ctemp;
	public  static int bgNumber;
		SoundEffects MSState;



	/// <summary>
	/// Next animation frame, shared by all three animate methods. Frames start at 1, and LoadLetter
	/// resets this value.
	/// </summary>
	public static int i = 1;
	/// <summary>
	/// While false, every animate method does nothing. LoadLetter clears it and LoadAlphabetMenu
	/// sets it again.
	/// </summary>
	public static bool canAnimate = true;

	/// <summary>
	/// removeLock resets each counter to the value shown here and then walks it up to the item
	/// count.
	/// </summary>
	public int capitalLockValue =4;
	public int smallLockValue=4;
	public int numberLockValue =2;
		void  Start  (){
		MSState = GameObject.Find ("SoundEffects").GetComponent <SoundEffects> ();
			

		randomBG ();
			GameObject go;
			
			go = HierrachyManager.FindActiveGameObjectWithName("Letters");
			if (go != null)
			{
				writingHandler = go.GetComponent<WritingHandler>();
			}

		// Items are unlocked here only when the purchase flag for the current mode is 1 and
		// canCheckLock is set.
		if (StaticVariables.modeSelected == 1 &&  PlayerPrefs.GetInt ("isPurchasedCapital") == 1 && StaticVariables.canCheckLock) {
			removeLock ();
		}else if(StaticVariables.modeSelected == 2 &&  PlayerPrefs.GetInt ("isPurchasedSmall") == 1 && StaticVariables.canCheckLock){
			removeLock ();

		}else if(StaticVariables.modeSelected == 3 &&  PlayerPrefs.GetInt ("isPurchasedNumber") == 1 && StaticVariables.canCheckLock){
			removeLock ();
		}


		StartCoroutine ("startAnimaiton");
	


	}

	public void randomBG(){
		bgNumber = UnityEngine.Random.Range (1, 6);
						GameObject.Find ("bg").GetComponent<Image> ().sprite = Resources.Load <Sprite> ("BG_"+bgNumber);

	}
	IEnumerator startAnimaiton(){
		
		// The two-second wait delays the first pick. After that a new item is picked every 1.5
		// seconds, starting 0.1 seconds later.
		yield return new WaitForSeconds (2);
		InvokeRepeating ("generateRandomNumber", 0.1f, 1.5f);
		

	}

	public void generateRandomNumber(){
	


		if (StaticVariables.modeSelected == 1) {
			imageNumber = UnityEngine.Random.Range (0, 26);
			StartCoroutine ("getImage");
		} else if (StaticVariables.modeSelected == 2) {
			imageNumber = UnityEngine.Random.Range (0, 26);
			StartCoroutine ("getImage");
		} else if (StaticVariables.modeSelected == 3) {
			imageNumber = UnityEngine.Random.Range (0, 10);
			StartCoroutine ("getImage");
		}
			
		
		
	}

	/// <summary>
	/// Each zero-second wait yields one frame before the chosen animate method starts repeating
	/// every 0.1 seconds.
	/// </summary>
	IEnumerator getImage(){
		if (StaticVariables.modeSelected == 1) {
			yield return new WaitForSeconds (0);
			ctemp = (char)(imageNumber + 65);
			InvokeRepeating ("animate", 0.1f, 0.1f);

		}
		if (StaticVariables.modeSelected == 2) {
			yield return new WaitForSeconds (0);
			ctemp = (char)(imageNumber + 65);
			InvokeRepeating ("smallAnimate", 0.1f, 0.1f);
			
		}
		if (StaticVariables.modeSelected == 3) {
			yield return new WaitForSeconds (0);
			ctemp = (char)(imageNumber + 65);
			InvokeRepeating ("numberAnimate", 0.1f, 0.1f);
			
		}

	}

	public void smallAnimate(){
		if (canAnimate) {
			// Frames 1 to 6 are shown on successive ticks. With imageNumber 2 the sprites are
			// "small-3-1" to "small-3-6" on object "C-2".
			if (i <7) {
			if (GameObject.Find (ctemp + "-"+imageNumber) != null) {
					GameObject.Find (ctemp + "-"+imageNumber).GetComponent<SpriteRenderer> ().sprite = Resources.Load <Sprite> ("small-"+(imageNumber+1)+"-" + i);
				
				i++;
					} 

	} else {
		i= 1;
			if (GameObject.Find (ctemp + "-"+imageNumber) != null) {
				GameObject.Find (ctemp + "-"+imageNumber).GetComponent<SpriteRenderer> ().sprite = Resources.Load <Sprite> ("small-"+(imageNumber+1)+"-" + i);
				
				CancelInvoke ("smallAnimate");
			}
		}
		}
	}
	public void numberAnimate(){
		if (canAnimate) {
			// Number sprites use the index without shifting: imageNumber 3 loads "Number-3-1" to
			// "Number-3-4", then the next tick puts back frame 1 and cancels.
			if (i <5) {
			if (GameObject.Find (ctemp + "-"+imageNumber) != null) {
				GameObject.Find (ctemp + "-"+imageNumber).GetComponent<SpriteRenderer> ().sprite = Resources.Load <Sprite> ("Number-"+imageNumber+"-" + i);
				i++;
			} 
	} else {
		   i = 1;

				GameObject.Find (ctemp + "-" + imageNumber).GetComponent<SpriteRenderer> ().sprite = Resources.Load <Sprite> ("Number-"+imageNumber+"-" + 1);
				CancelInvoke ("numberAnimate");
		}
						}
	}


	public void animate(){
		if (canAnimate) {
						if (i <7) {
			if (GameObject.Find (ctemp + "-"+imageNumber) != null) {
				// For imageNumber 2 this loads "3-1" to "3-6" onto "C-2", one per 0.1-second tick.
				// The tick that finds i at 7 resets it, puts back frame 1 and cancels the repeat.
				GameObject.Find (ctemp + "-" + imageNumber).GetComponent<SpriteRenderer> ().sprite = Resources.Load <Sprite> (""+(imageNumber+1) +"-" + i);
								i++;
						} 

	} else {
		i= 1;
			
				GameObject.Find (ctemp + "-" + imageNumber).GetComponent<SpriteRenderer> ().sprite = Resources.Load <Sprite> (""+(imageNumber+1) +"-" + i);
				CancelInvoke ("animate");
		}
		}
	}
	/// <summary>
	/// Returns early when no WritingHandler was found at Start. Otherwise it plays clip 5, picks a
	/// new background, clears the current stars and character, and loads the next letter.
	/// </summary>
	public void LoadTheNextLetter()
	{
			if (writingHandler == null) {
				return;
			 }
		MSState.audioClipSound (5, 0);
		randomBG ();
		writingHandler.destoryStarsNCharacter ();
		writingHandler.LoadNextLetter ();
		
	}
	
	public void LoadThePreviousLetter()
	{
			if (writingHandler == null) {
				return;
			}
		MSState.audioClipSound (5, 0);
		randomBG ();
		writingHandler.destoryStarsNCharacter ();
		
		writingHandler.LoadPreviousLetter ();
	}

	public void playCharacterSound(){
			if (writingHandler == null) {
				return;
			}
		writingHandler.characterSound ();
	}
	
public void LoadLetter(UnityEngine.Object ob)
	{

		// Stops the selection animation before leaving. With canAnimate false the animate methods
		// do nothing, and i returns to the first frame.
		canAnimate = false;
		CancelInvoke ("animate");
		StopAllCoroutines();
		i = 1;
			if (ob == null) {
				return;
			}
	 						
			// The clicked object's name must have the form prefix-index, such as "C-2". The part
			// after the first dash becomes the current letter index, and a non-numeric part makes
			// int.Parse throw.
			WritingHandler.currentLetterIndex = int.Parse(ob.name.Split('-')[1]);
             
		if(StaticVariables.modeSelected == 1){
		 	
			if(PlayerPrefs.GetInt("isPurchasedCapital")== 0){
			
				// Without the capital purchase, indexes 0 to 3 open the writing scene with the
				// music lowered to 0.3. Any higher index starts the purchase, with this object
				// receiving its events, and no scene is loaded.
				if(WritingHandler.currentLetterIndex <= 3){
					GameObject.Find("bgMusic").GetComponent<AudioSource>().volume = 0.3f;
					Application.LoadLevel("AlphabetWriting");
				}else{
					
					GSSAndroidInApp.AndroidInAppPurchases.PurchaseItem("com.syrinia.preschool.write.letter.abc.tracing.capital",this);
				}
			}
			
			if(PlayerPrefs.GetInt("isPurchasedCapital") == 1){
				GameObject.Find("bgMusic").GetComponent<AudioSource>().volume = 0.3f;
				Application.LoadLevel("AlphabetWriting");

			}
    	}
		if(StaticVariables.modeSelected == 2){
			if(PlayerPrefs.GetInt("isPurchasedSmall")== 0){
				
				if(WritingHandler.currentLetterIndex <= 3){
					GameObject.Find("bgMusic").GetComponent<AudioSource>().volume = 0.3f;
					Application.LoadLevel("SmallAlphabetWriting");
				}else{
					
					GSSAndroidInApp.AndroidInAppPurchases.PurchaseItem("com.syrinia.preschool.write.letter.abc.tracing.small",this);
				}
			}
			
			if(PlayerPrefs.GetInt("isPurchasedSmall") == 1){
				GameObject.Find("bgMusic").GetComponent<AudioSource>().volume = 0.3f;
				Application.LoadLevel("SmallAlphabetWriting");
				
			}
		}

		if(StaticVariables.modeSelected == 3){

			if(PlayerPrefs.GetInt("isPurchasedNumber")== 0){
				
				// For numbers, only indexes 0 and 1 are free without the purchase.
				if(WritingHandler.currentLetterIndex <=1){
					GameObject.Find("bgMusic").GetComponent<AudioSource>().volume = 0.3f;
					Application.LoadLevel("NumberWritingScene");
				}else{
					
					GSSAndroidInApp.AndroidInAppPurchases.PurchaseItem("com.syrinia.preschool.write.letter.abc.tracing.numbers",this);
				}
			}
			
			if(PlayerPrefs.GetInt("isPurchasedNumber") == 1){
				GameObject.Find("bgMusic").GetComponent<AudioSource>().volume = 0.3f;
				Application.LoadLevel("NumberWritingScene");
				
			}
		}


		
	}
	
	/// <summary>
	/// The ob argument is not read. Erasing plays clip 6, clears the stars and character, and
	/// refreshes the handler's progress.
	/// </summary>
	public void EraseLetter(UnityEngine.Object ob)
	{
			if (writingHandler == null) {
				return;
			}

		MSState.audioClipSound (6, 0);

		writingHandler.destoryStarsNCharacter ();
		writingHandler.RefreshProcess ();
	}
	
	public void LoadAlphabetMenu(UnityEngine.Object ob)
	{
		canAnimate =true;
		MSState.audioClipSound (4, 0);
	
		StaticVariables.canCheckLock = true;
		StartCoroutine ("navigateHome");
			
	
		
	}
	/// <summary>
	/// Waits half a second before leaving. It then restores the music volume that LoadLetter
	/// lowered to 0.3 and loads the selection scene for the current mode.
	/// </summary>
	IEnumerator navigateHome(){
		

		yield return new WaitForSeconds (0.5f);

		GameObject.Find ("bgMusic").GetComponent<AudioSource> ().volume = 1f;
		


		if (StaticVariables.modeSelected == 1) {
			Application.LoadLevel ("AlphabetMenu");
		}
		if (StaticVariables.modeSelected == 2) {
			Application.LoadLevel ("SmallSelectionScene");
		}
		if (StaticVariables.modeSelected == 3) {
			Application.LoadLevel ("NumberSelectionScene");
		}
		
	}
	public void capitalBackClicked(){
		MSState.audioClipSound (2, 0);
		StartCoroutine ("navigation");
	
	}
	public void smallBackClicked(){
		MSState.audioClipSound (2, 0);
		StartCoroutine ("navigation");
		
	}
	public void numberBackClicked(){
		MSState.audioClipSound (2, 0);
		StartCoroutine ("navigation");
		
	}
	/// <summary>
	/// Shared by the three back handlers, which differ only in name. Each returns to SelectionScene
	/// after half a second.
	/// </summary>
	IEnumerator navigation(){
		yield return new WaitForSeconds (0.5f);
		Application.LoadLevel ("SelectionScene");
		
	}
	public void letterClicked(){
		Application.LoadLevel ("AlphabetWriting");	
	}
	
	void clickEventFunction()
	{
	}

	/// <summary>
	/// Marks only the current mode as purchased, whatever SKU is reported. It then hides the locks
	/// at once so the open menu updates without reloading.
	/// </summary>
	public void PurchaseSuccessful(string SKU){
		
		print ("Successfull Inapp Purchase" + SKU);
		if (StaticVariables.modeSelected == 1) {
			PlayerPrefs.SetInt ("isPurchasedCapital", 1);
		} else if (StaticVariables.modeSelected == 2) {
			PlayerPrefs.SetInt ("isPurchasedSmall", 1);
		} else if (StaticVariables.modeSelected == 3) {
			PlayerPrefs.SetInt ("isPurchasedNumber", 1);
		}
		removeLock ();

	}

	/// <summary>
	/// For the purchased mode, walks from the first locked index up to 25 (or 9 for numbers). At
	/// each index it finds the object named like "E-4" and disables the SpriteRenderer on its first
	/// child.
	/// </summary>
	public void removeLock(){
		if (StaticVariables.modeSelected == 1 && PlayerPrefs.GetInt("isPurchasedCapital")== 1) {
		
			capitalLockValue = 4;
			while (capitalLockValue < 26) {
				char chartemp = (char)(capitalLockValue + 65);
				if (GameObject.Find (chartemp + "-" + capitalLockValue).transform.GetChild (0).GetComponent<SpriteRenderer> () != null) {
					SpriteRenderer ChildSprite = GameObject.Find (chartemp + "-" + capitalLockValue).transform.GetChild (0).GetComponent<SpriteRenderer> ();
					ChildSprite.enabled = false;
				}
				capitalLockValue++;
			}
		} 
		else if (StaticVariables.modeSelected == 2 && PlayerPrefs.GetInt("isPurchasedSmall") == 1) {
			smallLockValue = 4;
			while (smallLockValue < 26) {
				char chartemp = (char)(smallLockValue + 65);
				if (GameObject.Find (chartemp + "-" + smallLockValue).transform.GetChild (0).GetComponent<SpriteRenderer> () != null) {
					SpriteRenderer ChildSprite = GameObject.Find (chartemp + "-" + smallLockValue).transform.GetChild (0).GetComponent<SpriteRenderer> ();
					ChildSprite.enabled = false;
				}
				smallLockValue++;
			}
		} 
		else if (StaticVariables.modeSelected == 3 && PlayerPrefs.GetInt("isPurchasedNumber") == 1) {
			numberLockValue = 2;
			while (numberLockValue < 10) {
				// Numbers also use letter prefixes: index 2 gives the object "C-2".
				char chartemp = (char)(numberLockValue + 65);
				if (GameObject.Find (chartemp + "-" + numberLockValue).transform.GetChild (0).GetComponent<SpriteRenderer> () != null) {
					SpriteRenderer ChildSprite = GameObject.Find (chartemp + "-" + numberLockValue).transform.GetChild (0).GetComponent<SpriteRenderer> ();
					ChildSprite.enabled = false;
				}
				numberLockValue++;
			}
		}
				
	}
}
