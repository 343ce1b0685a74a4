/*
 * Runs the title screen. A chain of tween finish callbacks drops in the floor, then letters A, B
 * and C one after another, then the boy and the play, more and rate buttons, each step starting
 * the next. Once a letter lands it rocks without end in a four-phase loop: each phase is a
 * coroutine that adds fresh tween components, and each finish callback destroys them and starts
 * the next phase. The boy cycles through numbered sprites loaded from Resources, driven by
 * InvokeRepeating and coroutine chains that share the charac, waveCount and valueCharac counters.
 * Start also sets up ad caching once per run of the app and keeps one background music object
 * alive across scenes, and the button handlers play a click sound and then act after a short
 * delay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SplashScript : MonoBehaviour 
{
	/// <summary>
	/// Scene objects wired in the inspector. The floor, A, B, C, boy and button steps play a
	/// TweenPosition or TweenScale that is already on these objects, while the lights and the
	/// rocking letters get tween components added at run time.
	/// </summary>
	public GameObject floor,A,B,C,play,more,rate,leftlight,rightlight,boy;
	/// <summary>
	/// Frame counters for the boy: charac walks 1 to 10 in the opening run, valueCharac walks 9
	/// down to 2 on the way back, and waveCount counts wave passes up to 2. Being public fields,
	/// they are serialized, so values set in the inspector replace these starting ones and shift
	/// the frame ranges.
	/// </summary>
	public int charac=1,waveCount=0,valueCharac=9;
	private SoundEffects MSState;

	/// <summary>
	/// Shared by all instances and kept across scene loads; initializeChartBoost sets it and this
	/// class never resets it.
	/// </summary>
	public static bool melrovikAdsSdk_initialized = false;

	/// <summary>
	/// Static, so it survives scene reloads: the music object that the first Start kept. Coming back
	/// here, the scene brings a fresh copy of it, which Find may return in its place.
	/// </summary>
	static GameObject bgMusic;
    
    void Start()
    {	
		// Found by object name; every button handler plays its click sound through this reference.
		MSState = GameObject.Find("SoundEffects").GetComponent<SoundEffects>();
		initializeChartBoost();
		// Starts the entrance chain; from here on, the sequence advances only through tween finish
		// callbacks.
		floorAnimation();
		lightsRotate1();
		if(bgMusic == null)
		{
			bgMusic = GameObject.Find("bgMusic");
		}
		// If the music is already playing, the kept copy survived an earlier visit, so it is
		// neither restarted nor marked again.
		if(!bgMusic.GetComponent<AudioSource>().isPlaying)
		{
			bgMusic.GetComponent<AudioSource>().Play();	
			// Lets this object survive scene loads, so the music keeps going after SelectionScene
			// is loaded.
			DontDestroyOnLoad(bgMusic);
		}
    }

		
	void initializeChartBoost()
	{
		// Turns on automatic ad caching and requests an interstitial for the home screen location,
		// at most once per run of the app.
		if(!melrovikAdsSdk_initialized)
		{
			melrovikAdsSdk_initialized = true;
			ChartboostSDK.Chartboost.setAutoCacheAds(true);
			ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.HomeScreen);		
		}
	}
	
	void Update()
	{
	
	}
	
	/// <summary>
	/// Gives each light a rotation tween swinging between -10 and 10 degrees around z every 0.9 s,
	/// mirrored so the two lights swing in opposite directions. PingPong repeats with no finish
	/// callback. A second call adds another TweenRotation, but the setters below still reach
	/// whichever one GetComponent returns first.
	/// </summary>
	public void lightsRotate1()
	{
		leftlight.AddComponent<TweenRotation>();
		leftlight.GetComponent<TweenRotation>().from = new Vector3(0,0,-10);
		leftlight.GetComponent<TweenRotation>().to = new Vector3(0,0,10);
		leftlight.GetComponent<TweenRotation>().duration = 0.9f;
		leftlight.GetComponent<TweenRotation>().style = UITweener.Style.PingPong;
		leftlight.GetComponent<TweenRotation>().enabled = true;

		rightlight.AddComponent<TweenRotation>();
		rightlight.GetComponent<TweenRotation>().from = new Vector3(0,0,10);
		rightlight.GetComponent<TweenRotation>().to = new Vector3(0,0,-10);
		rightlight.GetComponent<TweenRotation>().duration = 0.9f;
		rightlight.GetComponent<TweenRotation>().style = UITweener.Style.PingPong;
		rightlight.GetComponent<TweenRotation>().enabled = true;
	}
	
	/// <summary>
	/// Removes the tweens that lightsRotate1 added; Destroy is deferred to the end of the frame, so
	/// the swinging stops from the next frame.
	/// </summary>
	public void destroylightTween()
	{
		Destroy(rightlight.GetComponent<TweenRotation>());
		Destroy(leftlight.GetComponent<TweenRotation>());
	}
	
	
	/// <summary>
	/// Plays the floor's preset position tween, and its finish event calls Aanimation by method
	/// name. Each callback string in this class must match its method name exactly, or the chain
	/// stops at that step.
	/// </summary>
	public void floorAnimation()
	{
		floor.GetComponent<TweenPosition>().enabled = true;
		floor.transform.GetComponent<TweenPosition>().onFinished.Add(new EventDelegate(this,"Aanimation"));
	}

	/// <summary>
	/// Each step first destroys the tween that just finished, so it cannot replay or fire its
	/// callback again, and then starts the next object's tween.
	/// </summary>
	public void Aanimation()
	{
		Destroy(floor.GetComponent<TweenPosition>());
		A.GetComponent<TweenPosition>().enabled = true;
		A.transform.GetComponent<TweenPosition>().onFinished.Add(new EventDelegate(this,"Banimation"));
	}
	
	public void Banimation()
	{
		Destroy(A.GetComponent<TweenPosition>());
		// B's drop and A's rocking start together; Adance waits 0.1 s before adding its tweens.
		StartCoroutine("Adance");
		B.GetComponent<TweenPosition>().enabled = true;
		B.transform.GetComponent<TweenPosition>().onFinished.Add(new EventDelegate(this,"Canimation"));
	}
	
	public void Canimation()
	{
		Destroy(B.GetComponent<TweenPosition>());
		StartCoroutine("Bdance");
		C.GetComponent<TweenPosition>().enabled = true;
		C.transform.GetComponent<TweenPosition>().onFinished.Add(new EventDelegate(this,"stopCAnimation"));
	}
	
	/// <summary>
	/// The last letter has landed. C starts rocking, and two separate chains begin at once: the boy
	/// slides in, and the play button scales up and then hands off to more and then to rate.
	/// </summary>
	public void stopCAnimation()
	{
		Destroy(C.GetComponent<TweenPosition>());
		StartCoroutine("Cdance");
		boy.GetComponent<TweenPosition>().enabled = true;
		boy.transform.GetComponent<TweenPosition>().onFinished.Add(new EventDelegate(this,"characterStartAnimation"));
		play.GetComponent<TweenScale>().enabled=true;
		play.transform.GetComponent<TweenScale>().onFinished.Add(new EventDelegate(this, "playScale"));
	}
	
	public void characterStartAnimation()
	{
		// Changes the boy's sprite every 0.1 s through characterAnimation until that method
		// cancels the repeat.
		InvokeRepeating("characterAnimation",0.1f,0.1f);
	}
	
	public void playScale()
	{
	   Destroy(play.GetComponent<TweenScale>());	
		
	   more.GetComponent<TweenScale>().enabled=true;
	   more.transform.GetComponent<TweenScale>().onFinished.Add(new EventDelegate(this, "moreScale"));
	}
	
	public void moreScale()
	{	
		Destroy(more.GetComponent<TweenScale>());
		
		rate.GetComponent<TweenScale>().enabled=true;
		rate.transform.GetComponent<TweenScale>().onFinished.Add(new EventDelegate(this, "rateScale"));
	}
	
	public void rateScale()
	{
		Destroy(rate.GetComponent<TweenScale>());
	}
	
	//first animation
	IEnumerator Adance()
	{
		// Destroy is deferred to the end of the frame. In later loops the previous phase's
		// components are destroyed in the same frame that starts this coroutine, so without this
		// wait GetComponent below could return the dying tween instead of the new one.
		yield return new WaitForSeconds(0.1f);
		// Phase one of four: tilt from 0 to 5 degrees and stretch height to 1.1 over 0.9 s. With
		// the 0.1 s wait, each phase takes about 1 s, so a full rock cycle takes about 4 s.
		A.AddComponent<TweenRotation>();
		A.GetComponent<TweenRotation>().from = new Vector3(0,0,0);
		A.GetComponent<TweenRotation>().to = new Vector3(0,0,5);
		A.GetComponent<TweenRotation>().duration = 0.9f;
		A.GetComponent<TweenRotation>().style = UITweener.Style.Once;
		A.GetComponent<TweenRotation>().enabled = true;
		
		A.AddComponent<TweenScale>();
		A.GetComponent<TweenScale>().from = new Vector3(1,1,1);
		A.GetComponent<TweenScale>().to = new Vector3(1,1.1f,1);
		A.GetComponent<TweenScale>().duration = 0.9f;
		A.GetComponent<TweenScale>().style = UITweener.Style.Once;
		A.GetComponent<TweenScale>().enabled = true;
		// The rotation has the same duration, so when this scale tween finishes both are done, and
		// the callback can remove them together.
		A.transform.GetComponent<TweenScale>().onFinished.Add(new EventDelegate(this, "destroyFirstTween"));		
	}
	
	/// <summary>
	/// Removes both phase tweens so the next phase can add fresh ones.
	/// </summary>
	public void destroyFirstTween()
	{	
		Destroy(A.GetComponent<TweenScale>());
		Destroy(A.GetComponent<TweenRotation>());
		StartCoroutine("reverseAdance");
	}
	
	//Reverse Second animation
	IEnumerator reverseAdance()
	{
		yield return new WaitForSeconds(0.1f);
		// The mirror of Adance, from the 5 degree, 1.1 height pose back to rest, so each phase
		// starts where the last one ended and A does not jump.
		A.AddComponent<TweenRotation>();
		A.GetComponent<TweenRotation>().from = new Vector3(0,0,5);
		A.GetComponent<TweenRotation>().to = new Vector3(0,0,0);
		A.GetComponent<TweenRotation>().duration = 0.9f;
		A.GetComponent<TweenRotation>().style = UITweener.Style.Once;
		A.GetComponent<TweenRotation>().enabled = true;
		
		A.AddComponent<TweenScale>();
		A.GetComponent<TweenScale>().from = new Vector3(1,1.1f,1);
		A.GetComponent<TweenScale>().to = new Vector3(1,1,1);
		A.GetComponent<TweenScale>().duration = 0.9f;
		A.GetComponent<TweenScale>().style = UITweener.Style.Once;
		A.GetComponent<TweenScale>().enabled = true;
		A.transform.GetComponent<TweenScale>().onFinished.Add(new EventDelegate(this, "destroySecondTween"));
	}
		
	public void destroySecondTween()
	{	
		Destroy(A.GetComponent<TweenScale>());
		Destroy(A.GetComponent<TweenRotation>());
		StartCoroutine("againADance");
	}
	
	
	//Second animation
	IEnumerator againADance()
	{
		yield return new WaitForSeconds(0.1f);
		// The same stretch as phase one, but tilting the other way, to -5 degrees.
		A.AddComponent<TweenRotation>();
		A.GetComponent<TweenRotation>().from = new Vector3(0,0,0);
		A.GetComponent<TweenRotation>().to = new Vector3(0,0,-5);
		A.GetComponent<TweenRotation>().duration = 0.9f;
		A.GetComponent<TweenRotation>().style = UITweener.Style.Once;
		A.GetComponent<TweenRotation>().enabled = true;
		
		A.AddComponent<TweenScale>();
		A.GetComponent<TweenScale>().from = new Vector3(1,1,1);
		A.GetComponent<TweenScale>().to = new Vector3(1,1.1f,1);
		A.GetComponent<TweenScale>().duration = 0.9f;
		A.GetComponent<TweenScale>().style = UITweener.Style.Once;
		A.GetComponent<TweenScale>().enabled = true;
		A.transform.GetComponent<TweenScale>().onFinished.Add(new EventDelegate(this, "destroyThirdTween"));	
	}
	
	public void destroyThirdTween()
	{	
		Destroy(A.GetComponent<TweenScale>());
		Destroy(A.GetComponent<TweenRotation>());
		StartCoroutine("reverseAgainADance");
	}
	
	//Reverse third animation
	IEnumerator reverseAgainADance()
	{
		yield return new WaitForSeconds(0.1f);
		// Returns from -5 degrees to rest; its callback restarts Adance, so the loop runs for as
		// long as A and this script exist.
		A.AddComponent<TweenRotation>();
		A.GetComponent<TweenRotation>().from = new Vector3(0,0,-5);
		A.GetComponent<TweenRotation>().to = new Vector3(0,0,0);
		A.GetComponent<TweenRotation>().duration = 0.9f;
		A.GetComponent<TweenRotation>().style = UITweener.Style.Once;
		A.GetComponent<TweenRotation>().enabled = true;
		
		A.AddComponent<TweenScale>();
		A.GetComponent<TweenScale>().from = new Vector3(1,1.1f,1);
		A.GetComponent<TweenScale>().to = new Vector3(1,1,1);
		A.GetComponent<TweenScale>().duration = 0.9f;
		A.GetComponent<TweenScale>().style = UITweener.Style.Once;
		A.GetComponent<TweenScale>().enabled = true;
		A.transform.GetComponent<TweenScale>().onFinished.Add(new EventDelegate(this, "destroyFourthTween"));
	}
		
	public void destroyFourthTween()
	{	
		Destroy(A.GetComponent<TweenScale>());
		Destroy(A.GetComponent<TweenRotation>());
		// Closes the loop back to phase one.
		StartCoroutine("Adance");
	}
	
	
	/// <summary>
	/// B's copy of A's four-phase loop, with identical angles, scale and timing but its own
	/// components and callback names. It starts when C begins to drop, so B rocks out of step with
	/// A.
	/// </summary>
	IEnumerator Bdance()
	{
		yield return new WaitForSeconds(0.1f);
		B.AddComponent<TweenRotation>();
		B.GetComponent<TweenRotation>().from = new Vector3(0,0,0);
		B.GetComponent<TweenRotation>().to = new Vector3(0,0,5);
		B.GetComponent<TweenRotation>().duration = 0.9f;
		B.GetComponent<TweenRotation>().style = UITweener.Style.Once;
		B.GetComponent<TweenRotation>().enabled = true;
		
		B.AddComponent<TweenScale>();
		B.GetComponent<TweenScale>().from = new Vector3(1,1,1);
		B.GetComponent<TweenScale>().to = new Vector3(1,1.1f,1);
		B.GetComponent<TweenScale>().duration = 0.9f;
		B.GetComponent<TweenScale>().style = UITweener.Style.Once;
		B.GetComponent<TweenScale>().enabled = true;
		B.transform.GetComponent<TweenScale>().onFinished.Add(new EventDelegate(this, "destroyFirstTweenB"));		
	}
	
	public void destroyFirstTweenB()
	{	
		Destroy(B.GetComponent<TweenScale>());
		Destroy(B.GetComponent<TweenRotation>());
		StartCoroutine("reverseBdance");
	}
	
	//Reverse Second animation
	IEnumerator reverseBdance()
	{
		yield return new WaitForSeconds(0.1f);
		B.AddComponent<TweenRotation>();
		B.GetComponent<TweenRotation>().from = new Vector3(0,0,5);
		B.GetComponent<TweenRotation>().to = new Vector3(0,0,0);
		B.GetComponent<TweenRotation>().duration = 0.9f;
		B.GetComponent<TweenRotation>().style = UITweener.Style.Once;
		B.GetComponent<TweenRotation>().enabled = true;
		
		B.AddComponent<TweenScale>();
		B.GetComponent<TweenScale>().from = new Vector3(1,1.1f,1);
		B.GetComponent<TweenScale>().to = new Vector3(1,1,1);
		B.GetComponent<TweenScale>().duration = 0.9f;
		B.GetComponent<TweenScale>().style = UITweener.Style.Once;
		B.GetComponent<TweenScale>().enabled = true;
		B.transform.GetComponent<TweenScale>().onFinished.Add(new EventDelegate(this, "destroySecondTweenB"));
	}
		
	public void destroySecondTweenB()
	{	
		Destroy(B.GetComponent<TweenScale>());
		Destroy(B.GetComponent<TweenRotation>());
		StartCoroutine("againBDance");
	}
	
	
	//Second animation
	IEnumerator againBDance()
	{
		yield return new WaitForSeconds(0.1f);
		B.AddComponent<TweenRotation>();
		B.GetComponent<TweenRotation>().from = new Vector3(0,0,0);
		B.GetComponent<TweenRotation>().to = new Vector3(0,0,-5);
		B.GetComponent<TweenRotation>().duration = 0.9f;
		B.GetComponent<TweenRotation>().style = UITweener.Style.Once;
		B.GetComponent<TweenRotation>().enabled = true;
		
		B.AddComponent<TweenScale>();
		B.GetComponent<TweenScale>().from = new Vector3(1,1,1);
		B.GetComponent<TweenScale>().to = new Vector3(1,1.1f,1);
		B.GetComponent<TweenScale>().duration = 0.9f;
		B.GetComponent<TweenScale>().style = UITweener.Style.Once;
		B.GetComponent<TweenScale>().enabled = true;
		B.transform.GetComponent<TweenScale>().onFinished.Add(new EventDelegate(this, "destroyThirdTweenB"));	
	}
	
	public void destroyThirdTweenB()
	{	
		Destroy(B.GetComponent<TweenScale>());
		Destroy(B.GetComponent<TweenRotation>());
		StartCoroutine("reverseAgainBDance");
	}
	
	//Reverse third animation
	IEnumerator reverseAgainBDance()
	{
		yield return new WaitForSeconds(0.1f);
		B.AddComponent<TweenRotation>();
		B.GetComponent<TweenRotation>().from = new Vector3(0,0,-5);
		B.GetComponent<TweenRotation>().to = new Vector3(0,0,0);
		B.GetComponent<TweenRotation>().duration = 0.9f;
		B.GetComponent<TweenRotation>().style = UITweener.Style.Once;
		B.GetComponent<TweenRotation>().enabled = true;
		
		B.AddComponent<TweenScale>();
		B.GetComponent<TweenScale>().from = new Vector3(1,1.1f,1);
		B.GetComponent<TweenScale>().to = new Vector3(1,1,1);
		B.GetComponent<TweenScale>().duration = 0.9f;
		B.GetComponent<TweenScale>().style = UITweener.Style.Once;
		B.GetComponent<TweenScale>().enabled = true;
		B.transform.GetComponent<TweenScale>().onFinished.Add(new EventDelegate(this, "destroyFourthTweenB"));
	}
		
	public void destroyFourthTweenB()
	{	
		Destroy(B.GetComponent<TweenScale>());
		Destroy(B.GetComponent<TweenRotation>());
		// Back to phase one for B.
		StartCoroutine("Bdance");
	}
	
	
	/// <summary>
	/// C's copy of the loop, started when C lands, at the same moment as the boy and the play
	/// button.
	/// </summary>
	IEnumerator Cdance()
	{
		yield return new WaitForSeconds(0.1f);
		C.AddComponent<TweenRotation>();
		C.GetComponent<TweenRotation>().from = new Vector3(0,0,0);
		C.GetComponent<TweenRotation>().to = new Vector3(0,0,5);
		C.GetComponent<TweenRotation>().duration = 0.9f;
		C.GetComponent<TweenRotation>().style = UITweener.Style.Once;
		C.GetComponent<TweenRotation>().enabled = true;
		
		C.AddComponent<TweenScale>();
		C.GetComponent<TweenScale>().from = new Vector3(1,1,1);
		C.GetComponent<TweenScale>().to = new Vector3(1,1.1f,1);
		C.GetComponent<TweenScale>().duration = 0.9f;
		C.GetComponent<TweenScale>().style = UITweener.Style.Once;
		C.GetComponent<TweenScale>().enabled = true;
		C.transform.GetComponent<TweenScale>().onFinished.Add(new EventDelegate(this, "destroyFirstTweenC"));		
	}
	
	public void destroyFirstTweenC()
	{	
		Destroy(C.GetComponent<TweenScale>());
		Destroy(C.GetComponent<TweenRotation>());
		StartCoroutine("reverseCdance");
	}
	
	//Reverse Second animation
	IEnumerator reverseCdance()
	{
		yield return new WaitForSeconds(0.1f);
		C.AddComponent<TweenRotation>();
		C.GetComponent<TweenRotation>().from = new Vector3(0,0,5);
		C.GetComponent<TweenRotation>().to = new Vector3(0,0,0);
		C.GetComponent<TweenRotation>().duration = 0.9f;
		C.GetComponent<TweenRotation>().style = UITweener.Style.Once;
		C.GetComponent<TweenRotation>().enabled = true;
		
		C.AddComponent<TweenScale>();
		C.GetComponent<TweenScale>().from = new Vector3(1,1.1f,1);
		C.GetComponent<TweenScale>().to = new Vector3(1,1,1);
		C.GetComponent<TweenScale>().duration = 0.9f;
		C.GetComponent<TweenScale>().style = UITweener.Style.Once;
		C.GetComponent<TweenScale>().enabled = true;
		C.transform.GetComponent<TweenScale>().onFinished.Add(new EventDelegate(this, "destroySecondTweenC"));
	}
		
	public void destroySecondTweenC()
	{	
		Destroy(C.GetComponent<TweenScale>());
		Destroy(C.GetComponent<TweenRotation>());
		StartCoroutine("againCDance");
	}
	
	
	//Second animation
	IEnumerator againCDance()
	{
		yield return new WaitForSeconds(0.1f);
		C.AddComponent<TweenRotation>();
		C.GetComponent<TweenRotation>().from = new Vector3(0,0,0);
		C.GetComponent<TweenRotation>().to = new Vector3(0,0,-5);
		C.GetComponent<TweenRotation>().duration = 0.9f;
		C.GetComponent<TweenRotation>().style = UITweener.Style.Once;
		C.GetComponent<TweenRotation>().enabled = true;
		
		C.AddComponent<TweenScale>();
		C.GetComponent<TweenScale>().from = new Vector3(1,1,1);
		C.GetComponent<TweenScale>().to = new Vector3(1,1.1f,1);
		C.GetComponent<TweenScale>().duration = 0.9f;
		C.GetComponent<TweenScale>().style = UITweener.Style.Once;
		C.GetComponent<TweenScale>().enabled = true;
		C.transform.GetComponent<TweenScale>().onFinished.Add(new EventDelegate(this, "destroyThirdTweenC"));	
	}
	
	public void destroyThirdTweenC()
	{	
		Destroy(C.GetComponent<TweenScale>());
		Destroy(C.GetComponent<TweenRotation>());
		StartCoroutine("reverseAgainCDance");
	}
	
	//Reverse third animation
	IEnumerator reverseAgainCDance()
	{
		yield return new WaitForSeconds(0.1f);
		C.AddComponent<TweenRotation>();
		C.GetComponent<TweenRotation>().from = new Vector3(0,0,-5);
		C.GetComponent<TweenRotation>().to = new Vector3(0,0,0);
		C.GetComponent<TweenRotation>().duration = 0.9f;
		C.GetComponent<TweenRotation>().style = UITweener.Style.Once;
		C.GetComponent<TweenRotation>().enabled = true;
		
		C.AddComponent<TweenScale>();
		C.GetComponent<TweenScale>().from = new Vector3(1,1.1f,1);
		C.GetComponent<TweenScale>().to = new Vector3(1,1,1);
		C.GetComponent<TweenScale>().duration = 0.9f;
		C.GetComponent<TweenScale>().style = UITweener.Style.Once;
		C.GetComponent<TweenScale>().enabled = true;
		C.transform.GetComponent<TweenScale>().onFinished.Add(new EventDelegate(this, "destroyFourthTweenC"));
	}
		
	public void destroyFourthTweenC()
	{	
		Destroy(C.GetComponent<TweenScale>());
		Destroy(C.GetComponent<TweenRotation>());
		// Back to phase one for C.
		StartCoroutine("Cdance");
	}
	
	
	//=============================== Character animation ======================
	
	public void characterAnimation()
	{
        // Runs every 0.1 s and shows boy-1 through boy-10, one frame per call, so the opening run
        // lasts about 1 s. The call that finds charac at 11 stops the repeat and hands off to the
        // wave coroutines.
        if(charac < 11)
        {
			boy.GetComponent<Image>().sprite = Resources.Load<Sprite>("boy-"+charac);
			charac++;
        }
        else
		{
			CancelInvoke("characterAnimation");
			charac = 9;
			// Wave chain, one coroutine per frame, each after a 0.1 s wait: boy-9, 8, 7, 6, 7, 8,
			// 9, 10.
			StartCoroutine("characterAnimation2");
        }
	}
	
	IEnumerator characterAnimation2()
	{
		yield return new WaitForSeconds(0.1f);
		boy.GetComponent<Image>().sprite = Resources.Load<Sprite>("boy-9");
		StartCoroutine("characterAnimation3");
	}
	
	IEnumerator characterAnimation3()
	{
		yield return new WaitForSeconds(0.1f);
		boy.GetComponent<Image>().sprite = Resources.Load<Sprite>("boy-8");
		StartCoroutine("characterAnimation4");
	}
	
	IEnumerator characterAnimation4()
	{
		yield return new WaitForSeconds(0.1f);
		boy.GetComponent<Image>().sprite = Resources.Load<Sprite>("boy-7");
		StartCoroutine("characterAnimation5");
	}
	
	IEnumerator characterAnimation5()
	{
		yield return new WaitForSeconds(0.1f);
		boy.GetComponent<Image>().sprite = Resources.Load<Sprite>("boy-6");
		StartCoroutine("characterAnimation6");
	}
	
	IEnumerator characterAnimation6()
	{
		yield return new WaitForSeconds(0.1f);
		boy.GetComponent<Image>().sprite = Resources.Load<Sprite>("boy-7");
		StartCoroutine("characterAnimation7");
	}
	
	IEnumerator characterAnimation7()
	{
		yield return new WaitForSeconds(0.1f);
		boy.GetComponent<Image>().sprite = Resources.Load<Sprite>("boy-8");
		StartCoroutine("characterAnimation8");
	}
	
	IEnumerator characterAnimation8()
	{
		yield return new WaitForSeconds(0.1f);
		boy.GetComponent<Image>().sprite = Resources.Load<Sprite>("boy-9");
		StartCoroutine("characterAnimation9");
	}
	
	IEnumerator characterAnimation9()
	{
		yield return new WaitForSeconds(0.1f);
		boy.GetComponent<Image>().sprite = Resources.Load<Sprite>("boy-10");
		// waveCount starts at 0, so the wave plays three times. The passes that see 0 and 1
		// increment it and repeat, and the pass that sees 2 resets it and moves on: 24 frames,
		// about 2.4 s.
		if(waveCount == 2)
        {
			waveCount=0;
			// Reset here so the next opening run starts at boy-1.
			charac = 1;
			InvokeRepeating("characterBackToInitial",0.1f,0.1f);
        }
        else
        {
			waveCount++;
			StartCoroutine("characterAnimation2");
        }
	}	
	
	public void characterBackToInitial()
	{
		// Steps back from boy-9 to boy-2, one frame every 0.1 s. The call that finds 1 stops the
		// repeat instead of drawing, so boy-1 appears again only when characterAnimation restarts.
		if(valueCharac > 1)
        {
			boy.GetComponent<Image>().sprite = Resources.Load<Sprite>("boy-"+valueCharac);
			valueCharac--;
        }
        else
		{
			CancelInvoke("characterBackToInitial");
			// Restored so the next return starts again at boy-9.
			valueCharac = 9;
			StartCoroutine("startAgainCharacAnimation");
        }
	}
	
	IEnumerator startAgainCharacAnimation()
	{
		// A 3 s pause on boy-2, then the whole boy cycle repeats: opening run, three waves,
		// return.
		yield return new WaitForSeconds(3.0f);
		InvokeRepeating("characterAnimation",0.1f,0.1f);
	}	

	//========================= OnClick Buttons ===============================
		public void playClicked()
	{
		// Uses sound index 0, while the more, rate and privacy buttons use 1; the scene is
		// replaced only 0.5 s later, in navigation.
		MSState.audioClipSound(0, 0);
		StartCoroutine("navigation");
	}
	
	IEnumerator navigation()
	{
		yield return new WaitForSeconds(0.5f);
		// LoadLevel finds the scene by name, so the name must match a scene in the build settings.
		Application.LoadLevel("SelectionScene");
	}

	public void moreClicked()
	{
		MSState.audioClipSound(1,0);
		StartCoroutine("moreNavigation");
	}
	
	IEnumerator moreNavigation()
	{
		yield return new WaitForSeconds(0.5f);
		// Both link buttons take their URLs from constants on AdNetworkID_Android.
		Application.OpenURL(AdNetworkID_Android.MORE_APPS_URL);
	}
	
	public void rateClicked()
	{	
		MSState.audioClipSound(1,0);
		StartCoroutine("rateNavigation");
	}
	
	IEnumerator rateNavigation()
	{
		yield return new WaitForSeconds(0.5f);
		Application.OpenURL(AdNetworkID_Android.RateApp_URL);
	}
	
	public void PrivacyClicked ()
	{
		// Unlike the other buttons, this one checks the stored Sound setting first. GetInt returns
		// 0 for a missing key, so the click plays until a nonzero value is stored.
		if(PlayerPrefs.GetInt("Sound") == 0)
        {
			MSState.audioClipSound(1,0);
		}
		StartCoroutine ("PrivacyClickedDelay");
	}
	IEnumerator PrivacyClickedDelay()
	{
		// Waits 0.3 s here, against 0.5 s for the other buttons, before the page opens.
		yield return new WaitForSeconds (0.3f);
		Application.OpenURL("http://studio.example/privacy.html");
	}

}
