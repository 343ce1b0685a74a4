/*
 * Runs a timed intro sequence and then loads the Splash scene. Start caches an ad once per
 * application run, starts the loading sound and repeats a bouncing wave across the children of
 * loading every second. After ten seconds, destroyLoading hides that wave and begins a chain of
 * tweens. Each link is a coroutine that adds one tween and registers an onFinished callback; that
 * callback destroys the tween and starts the next coroutine, so the steps on write, then pre, then
 * abc run strictly one after another. The last callback sets canNavigate, and a second later the
 * scene changes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ChartboostSDK;


public class LoadingScript : MonoBehaviour {

	/// <summary>
	/// Parent whose first ten children form the bouncing wave; it is hidden when the ten-second
	/// loading phase ends.
	/// </summary>
	public GameObject loading;
	/// <summary>
	/// Its UI Image sprite is replaced by the white_bg resource when loading ends.
	/// </summary>
	public GameObject bg;
	/// <summary>
	/// Animated after loading in the order write, pre, abc; pre and abc are activated only when
	/// their own first step starts.
	/// </summary>
	public GameObject pre;
	public GameObject write;
	public GameObject abc;
	/// <summary>
	/// Set only when the final rotation ends. pointerDown loads the next scene a second later only
	/// if this is still true, so clearing it within that second cancels the load.
	/// </summary>
	public bool canNavigate;

	/// <summary>
	/// Static, so it outlives scene reloads and the ad setup in initializeChartBoost runs once per
	/// application run rather than once per scene load.
	/// </summary>
	public static bool melrovikAdsSdk_initialized;
	void Start () {
		// InvokeRepeating, StartCoroutine and the onFinished delegates below all name methods by
		// string, so renaming any of those methods breaks the sequence without a compile error.
		initializeChartBoost ();
		// The first wave starts at one second and a new one every second after. Each wave lasts
		// about 1.2 seconds, so consecutive waves overlap by about 0.2 seconds until
		// destroyLoading cancels the repeat at ten seconds.
		InvokeRepeating ("LoadingAnimationStart", 1f, 1f);
		StartCoroutine ("startLoadingSound");
		StartCoroutine ("destroyLoading");
	}

	void initializeChartBoost()
	{
		if(! melrovikAdsSdk_initialized)
		{
			// The flag is set before the calls, so any later LoadingScript in the same run skips
			// them. This enables auto-caching and caches the HomeScreen interstitial; no ad is
			// shown here.
			melrovikAdsSdk_initialized = true;

			Chartboost.setAutoCacheAds(true);
			
			Chartboost.cacheInterstitial (CBLocation.HomeScreen);


		}

	}
	void Update () {

	}

	IEnumerator startLoadingSound()
	{
		yield return new WaitForSeconds (1f);
		// GameObject.Find needs an active object named lodingSound with an AudioSource, or this
		// throws a NullReferenceException; destroyLoading stops the same source.
		GameObject.Find ("lodingSound").GetComponent<AudioSource> ().Play ();
	}

	/// <summary>
	/// Called by InvokeRepeating each second; each call starts one wave pass over the children of
	/// loading.
	/// </summary>
	public void LoadingAnimationStart()
	{
		StartCoroutine ("playAnimation", loading.gameObject);
	}

	/// <summary>
	/// Bounces children 0 to 9 of image in turn at 0.1 second steps. Each child gets a tween that
	/// pings 10 units up and back every 0.1 seconds, and the tween on the child two places back is
	/// destroyed at the same step, so within one pass at most two children bounce. For example, at
	/// step 3 child 2 starts while child 0 stops. image needs at least ten children, or GetChild
	/// throws.
	/// </summary>
	IEnumerator playAnimation(GameObject image)
	{
		yield return new WaitForSeconds (0.1f);

		// 1
		image.transform.GetChild(0).gameObject.AddComponent<TweenPosition> ();
		// from is the child's local position at this moment, so the bounce is relative to wherever
		// the child currently sits; the Vector2 target converts to a Vector3 with z of 0.
		image.transform.GetChild(0).GetComponent<TweenPosition> ().from = image.transform.GetChild(0).transform.localPosition;
		image.transform.GetChild(0).GetComponent<TweenPosition> ().to = new Vector2(image.transform.GetChild(0).transform.localPosition.x, image.transform.GetChild(0).transform.localPosition.y+10);
		image.transform.GetChild(0).GetComponent<TweenPosition> ().duration = 0.1f;
		image.transform.GetChild(0).GetComponent<TweenPosition> ().style = UITweener.Style.PingPong;
		image.transform.GetChild(0).GetComponent<TweenPosition> ().enabled = true;


		// 2
		yield return new WaitForSeconds (0.1f);
		image.transform.GetChild(1).gameObject.AddComponent<TweenPosition> ();
		image.transform.GetChild(1).GetComponent<TweenPosition> ().from = image.transform.GetChild(1).transform.localPosition;
		image.transform.GetChild(1).GetComponent<TweenPosition> ().to = new Vector2(image.transform.GetChild(1).transform.localPosition.x, image.transform.GetChild(1).transform.localPosition.y+10);
		image.transform.GetChild(1).GetComponent<TweenPosition> ().duration = 0.1f;
		image.transform.GetChild(1).GetComponent<TweenPosition> ().style = UITweener.Style.PingPong;
		image.transform.GetChild(1).GetComponent<TweenPosition> ().enabled = true;

		// 3
		yield return new WaitForSeconds (0.1f);
		// Destroy takes effect at the end of the frame and leaves the child wherever its tween
		// last placed it.
		Destroy (image.transform.GetChild(0).GetComponent<TweenPosition>());
		image.transform.GetChild(2).gameObject.AddComponent<TweenPosition> ();
		image.transform.GetChild(2).GetComponent<TweenPosition> ().from = image.transform.GetChild(2).transform.localPosition;
		image.transform.GetChild(2).GetComponent<TweenPosition> ().to = new Vector2(image.transform.GetChild(2).transform.localPosition.x, image.transform.GetChild(2).transform.localPosition.y+10);
		image.transform.GetChild(2).GetComponent<TweenPosition> ().duration = 0.1f;
		image.transform.GetChild(2).GetComponent<TweenPosition> ().style = UITweener.Style.PingPong;
		image.transform.GetChild(2).GetComponent<TweenPosition> ().enabled = true;

		// 4
		yield return new WaitForSeconds (0.1f);
		Destroy (image.transform.GetChild(1).GetComponent<TweenPosition>());
		image.transform.GetChild(3).gameObject.AddComponent<TweenPosition> ();
		image.transform.GetChild(3).GetComponent<TweenPosition> ().from = image.transform.GetChild(3).transform.localPosition;
		image.transform.GetChild(3).GetComponent<TweenPosition> ().to = new Vector2(image.transform.GetChild(3).transform.localPosition.x, image.transform.GetChild(3).transform.localPosition.y+10);
		image.transform.GetChild(3).GetComponent<TweenPosition> ().duration = 0.1f;
		image.transform.GetChild(3).GetComponent<TweenPosition> ().style = UITweener.Style.PingPong;
		image.transform.GetChild(3).GetComponent<TweenPosition> ().enabled = true;

		// 5
		yield return new WaitForSeconds (0.1f);
		Destroy (image.transform.GetChild(2).GetComponent<TweenPosition>());
		image.transform.GetChild(4).gameObject.AddComponent<TweenPosition> ();
		image.transform.GetChild(4).GetComponent<TweenPosition> ().from = image.transform.GetChild(4).transform.localPosition;
		image.transform.GetChild(4).GetComponent<TweenPosition> ().to = new Vector2(image.transform.GetChild(4).transform.localPosition.x, image.transform.GetChild(4).transform.localPosition.y+10);
		image.transform.GetChild(4).GetComponent<TweenPosition> ().duration = 0.1f;
		image.transform.GetChild(4).GetComponent<TweenPosition> ().style = UITweener.Style.PingPong;
		image.transform.GetChild(4).GetComponent<TweenPosition> ().enabled = true;

		// 6
		yield return new WaitForSeconds (0.1f);
		Destroy (image.transform.GetChild(3).GetComponent<TweenPosition>());
		image.transform.GetChild(5).gameObject.AddComponent<TweenPosition> ();
		image.transform.GetChild(5).GetComponent<TweenPosition> ().from = image.transform.GetChild(5).transform.localPosition;
		image.transform.GetChild(5).GetComponent<TweenPosition> ().to = new Vector2(image.transform.GetChild(5).transform.localPosition.x, image.transform.GetChild(5).transform.localPosition.y+10);
		image.transform.GetChild(5).GetComponent<TweenPosition> ().duration = 0.1f;
		image.transform.GetChild(5).GetComponent<TweenPosition> ().style = UITweener.Style.PingPong;
		image.transform.GetChild(5).GetComponent<TweenPosition> ().enabled = true;

		// 7
		yield return new WaitForSeconds (0.1f);
		Destroy (image.transform.GetChild(4).GetComponent<TweenPosition>());
		image.transform.GetChild(6).gameObject.AddComponent<TweenPosition> ();
		image.transform.GetChild(6).GetComponent<TweenPosition> ().from = image.transform.GetChild(6).transform.localPosition;
		image.transform.GetChild(6).GetComponent<TweenPosition> ().to = new Vector2(image.transform.GetChild(6).transform.localPosition.x, image.transform.GetChild(6).transform.localPosition.y+10);
		image.transform.GetChild(6).GetComponent<TweenPosition> ().duration = 0.1f;
		image.transform.GetChild(6).GetComponent<TweenPosition> ().style = UITweener.Style.PingPong;
		image.transform.GetChild(6).GetComponent<TweenPosition> ().enabled = true;

		// 8
		yield return new WaitForSeconds (0.1f);
		Destroy (image.transform.GetChild(5).GetComponent<TweenPosition>());
		image.transform.GetChild(7).gameObject.AddComponent<TweenPosition> ();
		image.transform.GetChild(7).GetComponent<TweenPosition> ().from = image.transform.GetChild(7).transform.localPosition;
		image.transform.GetChild(7).GetComponent<TweenPosition> ().to = new Vector2(image.transform.GetChild(7).transform.localPosition.x, image.transform.GetChild(7).transform.localPosition.y+10);
		image.transform.GetChild(7).GetComponent<TweenPosition> ().duration = 0.1f;
		image.transform.GetChild(7).GetComponent<TweenPosition> ().style = UITweener.Style.PingPong;
		image.transform.GetChild(7).GetComponent<TweenPosition> ().enabled = true;

		// 9
		yield return new WaitForSeconds (0.1f);
		Destroy (image.transform.GetChild(6).GetComponent<TweenPosition>());
		image.transform.GetChild(8).gameObject.AddComponent<TweenPosition> ();
		image.transform.GetChild(8).GetComponent<TweenPosition> ().from = image.transform.GetChild(8).transform.localPosition;
		image.transform.GetChild(8).GetComponent<TweenPosition> ().to = new Vector2(image.transform.GetChild(8).transform.localPosition.x, image.transform.GetChild(8).transform.localPosition.y+10);
		image.transform.GetChild(8).GetComponent<TweenPosition> ().duration = 0.1f;
		image.transform.GetChild(8).GetComponent<TweenPosition> ().style = UITweener.Style.PingPong;
		image.transform.GetChild(8).GetComponent<TweenPosition> ().enabled = true;

		// 10
		yield return new WaitForSeconds (0.1f);
		Destroy (image.transform.GetChild(7).GetComponent<TweenPosition>());
		image.transform.GetChild(9).gameObject.AddComponent<TweenPosition> ();
		image.transform.GetChild(9).GetComponent<TweenPosition> ().from = image.transform.GetChild(9).transform.localPosition;
		image.transform.GetChild(9).GetComponent<TweenPosition> ().to = new Vector2(image.transform.GetChild(9).transform.localPosition.x, image.transform.GetChild(9).transform.localPosition.y+10);
		image.transform.GetChild(9).GetComponent<TweenPosition> ().duration = 0.1f;
		image.transform.GetChild(9).GetComponent<TweenPosition> ().style = UITweener.Style.PingPong;
		image.transform.GetChild(9).GetComponent<TweenPosition> ().enabled = true;

		// 11
		yield return new WaitForSeconds (0.1f);
		// The final two steps only stop children 8 and 9; no new child starts.
		Destroy (image.transform.GetChild(8).GetComponent<TweenPosition>());


		yield return new WaitForSeconds (0.1f);
		Destroy (image.transform.GetChild(9).GetComponent<TweenPosition>());


	}

	IEnumerator destroyLoading()
	{
		// Ten seconds after Start, no further passes are invoked, but a pass already running
		// continues on the now hidden children, because it runs on this component.
		yield return new WaitForSeconds (10f);
		loading.SetActive (false);
		// Resources.Load looks for white_bg under a Resources folder; if the asset is absent, the
		// sprite becomes null.
		bg.GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("white_bg");
		CancelInvoke ("LoadingAnimationStart");

		GameObject.Find ("lodingSound").GetComponent<AudioSource> ().Stop ();

		// Begins the chain; every later step is started from a tween's finish callback rather than
		// from a timer.
		StartCoroutine ("writeAnimation");

	}


	/// <summary>
	/// Waits half a second, plays logoSound and scales write from zero to full size in 0.1 seconds.
	/// Style.Once runs the tween a single time so that onFinished fires and hands off to
	/// destroyTween.
	/// </summary>
	IEnumerator  writeAnimation(){

		yield return new WaitForSeconds (0.5f);
		GameObject.Find ("logoSound").GetComponent<AudioSource> ().Play ();
		write.AddComponent<TweenScale> ();
		write.GetComponent<TweenScale> ().from = new Vector3(0,0,1);
		write.GetComponent<TweenScale> ().to = new Vector3(1,1,1);
		write.GetComponent<TweenScale> ().duration = 0.1f;
		write.GetComponent<TweenScale> ().style = UITweener.Style.Once;
		write.GetComponent<TweenScale> ().enabled = true;
		// The delegate is resolved by method name on this component when the tween finishes.
		write.transform.GetComponent<TweenScale> ().onFinished.Add(new EventDelegate(this, "destroyTween"));
		
		
	}

	/// <summary>
	/// Removes the finished tween before the next step adds a new one. The 0.1 second wait at the
	/// start of each step coroutine lets the deferred Destroy complete, so GetComponent there
	/// returns the new tween, not the old one. Every destroy callback below follows this pattern.
	/// </summary>
	public void destroyTween(){
		
		Destroy(write.GetComponent<TweenScale>());
		StartCoroutine ("writeAnimation2");
		
	}

	/// <summary>
	/// Shrinks write to 0.9 scale in 0.05 seconds; writeAnimation3 then returns it to full size,
	/// giving a short pulse.
	/// </summary>
	IEnumerator  writeAnimation2(){
		
		yield return new WaitForSeconds (0.1f);
		write.AddComponent<TweenScale> ();
		write.GetComponent<TweenScale> ().from = new Vector3(1,1,1);
		write.GetComponent<TweenScale> ().to = new Vector3(0.9f,0.9f,1);
		write.GetComponent<TweenScale> ().duration = 0.05f;
		write.GetComponent<TweenScale> ().style = UITweener.Style.Once;
		write.GetComponent<TweenScale> ().enabled = true;
		write.transform.GetComponent<TweenScale> ().onFinished.Add(new EventDelegate(this, "destroyTween2"));
		
		
	}

	public void destroyTween2(){
		
		Destroy(write.GetComponent<TweenScale>());
		StartCoroutine ("writeAnimation3");
		
	}

	IEnumerator  writeAnimation3(){
		
		yield return new WaitForSeconds (0.1f);
		write.AddComponent<TweenScale> ();
		write.GetComponent<TweenScale> ().from = new Vector3(0.9f,0.9f,1);
		write.GetComponent<TweenScale> ().to = new Vector3(1,1,1);
		write.GetComponent<TweenScale> ().duration = 0.05f;
		write.GetComponent<TweenScale> ().style = UITweener.Style.Once;
		write.GetComponent<TweenScale> ().enabled = true;
		write.transform.GetComponent<TweenScale> ().onFinished.Add(new EventDelegate(this, "destroyTween3"));
		
		
	}

	public void destroyTween3(){
		
		Destroy(write.GetComponent<TweenScale>());
		StartCoroutine ("preAnimation1");
		
	}

	/// <summary>
	/// Activates pre and slides it from y 3 to y 90 at x -120 in 0.05 seconds. The next two steps
	/// drop it to y 80 and raise it back, so it ends at y 90.
	/// </summary>
	IEnumerator  preAnimation1(){
		
		yield return new WaitForSeconds (0.1f);
		pre.SetActive(true);
		pre.AddComponent<TweenPosition> ();
		pre.GetComponent<TweenPosition> ().from = new Vector3(-120,3,0);
		pre.GetComponent<TweenPosition> ().to = new Vector3(-120,90,0);
		pre.GetComponent<TweenPosition> ().duration = 0.05f;
		pre.GetComponent<TweenPosition> ().style = UITweener.Style.Once;
		pre.GetComponent<TweenPosition> ().enabled = true;
		pre.transform.GetComponent<TweenPosition> ().onFinished.Add(new EventDelegate(this, "destroyPreTween1"));
		
		
	}

	public void destroyPreTween1(){
		
		Destroy(pre.GetComponent<TweenPosition>());
		StartCoroutine ("preAnimation2");
		
	}


	/// <summary>
	/// Second of the three pre moves: y 90 down to y 80.
	/// </summary>
	IEnumerator  preAnimation2(){
		
		yield return new WaitForSeconds (0.1f);
	
		pre.AddComponent<TweenPosition> ();
		pre.GetComponent<TweenPosition> ().from = new Vector3(-120,90,0);
		pre.GetComponent<TweenPosition> ().to = new Vector3(-120,80,0);
		pre.GetComponent<TweenPosition> ().duration = 0.05f;
		pre.GetComponent<TweenPosition> ().style = UITweener.Style.Once;
		pre.GetComponent<TweenPosition> ().enabled = true;
		pre.transform.GetComponent<TweenPosition> ().onFinished.Add(new EventDelegate(this, "destroyPreTween2"));
		
		
	}

	public void destroyPreTween2(){
		
		Destroy(pre.GetComponent<TweenPosition>());
		StartCoroutine ("preAnimation3");
		
	}

	/// <summary>
	/// Third pre move: y 80 back up to y 90, then hands off to the abc steps.
	/// </summary>
	IEnumerator  preAnimation3(){
		
		yield return new WaitForSeconds (0.1f);
		pre.AddComponent<TweenPosition> ();
		pre.GetComponent<TweenPosition> ().from = new Vector3(-120,80,0);
		pre.GetComponent<TweenPosition> ().to = new Vector3(-120,90,0);
		pre.GetComponent<TweenPosition> ().duration = 0.05f;
		pre.GetComponent<TweenPosition> ().style = UITweener.Style.Once;
		pre.GetComponent<TweenPosition> ().enabled = true;
		pre.transform.GetComponent<TweenPosition> ().onFinished.Add(new EventDelegate(this, "destroyPreTween3"));
		
		
	}

	public void destroyPreTween3(){
		
		Destroy(pre.GetComponent<TweenPosition>());
		StartCoroutine ("abcAnimation1");
		
	}

	/// <summary>
	/// Activates abc and turns it about x from 90 degrees to flat in 0.2 seconds. The next two
	/// steps tip it to 50 degrees and back, so it ends at zero rotation.
	/// </summary>
	IEnumerator  abcAnimation1(){
		
		yield return new WaitForSeconds (0.1f);
		abc.SetActive (true);
		abc.AddComponent<TweenRotation> ();
		abc.GetComponent<TweenRotation> ().from = new Vector3(90,0,0);
		abc.GetComponent<TweenRotation> ().to = new Vector3(0,0,0);
		abc.GetComponent<TweenRotation> ().duration = 0.2f;
		abc.GetComponent<TweenRotation> ().style = UITweener.Style.Once;
		abc.GetComponent<TweenRotation> ().enabled = true;
		abc.transform.GetComponent<TweenRotation> ().onFinished.Add(new EventDelegate(this, "destroyAbcTween"));
		
		
	}

	public void destroyAbcTween(){
		
		Destroy(abc.GetComponent<TweenRotation>());
		StartCoroutine ("abcAnimation2");
		
	}


	IEnumerator  abcAnimation2(){
		
		yield return new WaitForSeconds (0.1f);
		
		abc.AddComponent<TweenRotation> ();
		abc.GetComponent<TweenRotation> ().from = new Vector3(0,0,0);
		abc.GetComponent<TweenRotation> ().to = new Vector3(50,0,0);
		abc.GetComponent<TweenRotation> ().duration = 0.2f;
		abc.GetComponent<TweenRotation> ().style = UITweener.Style.Once;
		abc.GetComponent<TweenRotation> ().enabled = true;
		abc.transform.GetComponent<TweenRotation> ().onFinished.Add(new EventDelegate(this, "destroyAbcTween2"));
		
		
	}

	public void destroyAbcTween2(){
		
		Destroy(abc.GetComponent<TweenRotation>());
		StartCoroutine ("abcAnimation3");
		
	}

	IEnumerator  abcAnimation3(){
		
		yield return new WaitForSeconds (0.1f);
		
		abc.AddComponent<TweenRotation> ();
		abc.GetComponent<TweenRotation> ().from = new Vector3(50,0,0);
		abc.GetComponent<TweenRotation> ().to = new Vector3(0,0,0);
		abc.GetComponent<TweenRotation> ().duration = 0.2f;
		abc.GetComponent<TweenRotation> ().style = UITweener.Style.Once;
		abc.GetComponent<TweenRotation> ().enabled = true;
		abc.transform.GetComponent<TweenRotation> ().onFinished.Add(new EventDelegate(this, "destroyAbcTween3"));
		
		
	}

	public void destroyAbcTween3(){
		// The chain ends here, about 12.25 seconds after Start plus frame delays: 10 + 0.5 + 0.1,
		// then 0.15 twice for write, 0.15 three times for pre and 0.3 three times for abc.
		canNavigate = true;
		Destroy(abc.GetComponent<TweenRotation>());
		StartCoroutine ("pointerDown");

	}

	IEnumerator pointerDown()
	{
		yield return new  WaitForSeconds(1f);
		if (canNavigate) 
		{
			// Application.LoadLevel loads by scene name, so Splash must be in the build's scene
			// list.
			Application.LoadLevel("Splash");
		}
		
	}
}
