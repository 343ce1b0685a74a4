/*
 * Runs a selection screen with three groups of images (capital, small, number) that slide in one
 * after another and then bob and animate. Start enables the capital group's position tween. When a
 * tween finishes, its handler removes it, starts that group's floating coroutine and enables the
 * next group's tween. Each floating coroutine adds a ping-pong bob tween and a repeating sprite
 * cycle. The click handlers record a mode, play a sound through the shared SoundEffects object and
 * load another scene after a short delay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SelectionScript : MonoBehaviour {

	public GameObject captialA;
	public GameObject captialB;
	public GameObject captialC;

	public GameObject smallA;
	public GameObject smallB;
	public GameObject smallC;

	public GameObject number1;
	public GameObject number2;
	public GameObject number3;

	public GameObject capital;
	public GameObject small;
	public GameObject number;

	/// <summary>
	/// Next frame index for each group's sprite cycle; the start value comes from these
	/// initializers or from the Inspector.
	/// </summary>
	public int valueCapital = 1;
	public int valueSmall = 1;
	public int valueNumber = 1;

	/// <summary>
	/// Start looks this up by object name, so the scene needs an object named "SoundEffects" with
	/// this component before any click handler runs.
	/// </summary>
	SoundEffects MSState;

	// Use this for initialization
	void Start () {
		MSState = GameObject.Find("SoundEffects").GetComponent<SoundEffects>();
		captitalTweenActive();
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void captitalTweenActive()
	{
		capital.GetComponent<TweenPosition>().enabled = true;
		// EventDelegate calls the handler by method name, so this string must match the method
		// exactly, including its spelling.
		capital.transform.GetComponent<TweenPosition>().onFinished.Add(new EventDelegate(this, "destroycapitalTween"));
	}

	public void destroycapitalTween()
	{
		Destroy(capital.GetComponent<TweenPosition>());
		StartCoroutine("floatCapital");
		small.GetComponent<TweenPosition>().enabled =true;
		small.transform.GetComponent<TweenPosition>().onFinished.Add(new EventDelegate(this, "destroySmallTween"));
	}

	public void destroySmallTween()
	{
		Destroy(small.GetComponent<TweenPosition>());
		StartCoroutine("floatsmall");
		number.GetComponent<TweenPosition>().enabled =true;
		number.transform.GetComponent<TweenPosition>().onFinished.Add(new EventDelegate(this, "destoryNumberTween"));
	}

	IEnumerator floatCapital()
	{
		// Destroy only takes effect at the end of the frame, so this wait lets GetComponent below
		// find the newly added tween and not the entry tween being removed.
		yield return new WaitForSeconds(0.1f);
		capital.AddComponent<TweenPosition>();
		// Only y changes, from -55 to -72 and back over one second; the x values (-321, 0, 321)
		// across the three coroutines place the groups left, centre and right.
		capital.GetComponent<TweenPosition>().from = new Vector3 (-321f,-55f,0f);
		capital.GetComponent<TweenPosition>().to = new Vector3 (-321f,-72f,0f);
		capital.GetComponent<TweenPosition>().duration = 1f;
		capital.GetComponent<TweenPosition>().style = UITweener.Style.PingPong;
		capital.GetComponent<TweenPosition>().enabled =true;
		// Sprite frames change every 0.1 s, starting 0.1 s from now, running alongside the bob.
		InvokeRepeating("animateCapital",0.1f,0.1f); 
	}

	IEnumerator floatsmall()
	{
		yield return new WaitForSeconds(0.1f);
		small.AddComponent<TweenPosition>();
		small.GetComponent<TweenPosition>().from = new Vector3 (0f,-55f,0f);
		small.GetComponent<TweenPosition>().to = new Vector3 (0f,-72f,0f);
		small.GetComponent<TweenPosition>().duration = 1f;
		small.GetComponent<TweenPosition>().style = UITweener.Style.PingPong;
		small.GetComponent<TweenPosition>().enabled =true;
		InvokeRepeating("animateSmall",0.1f,0.1f); 
	}

	IEnumerator floatnumber()
	{
		yield return new WaitForSeconds(0.1f);
		number.AddComponent<TweenPosition>();
		number.GetComponent<TweenPosition>().from = new Vector3 (321f,-55f,0f);
		number.GetComponent<TweenPosition>().to = new Vector3 (321f,-72f,0f);
		number.GetComponent<TweenPosition>().duration = 1f;
		number.GetComponent<TweenPosition>().style = UITweener.Style.PingPong;
		number.GetComponent<TweenPosition>().enabled =true;
		InvokeRepeating("animateNumber",0.1f,0.1f); 
	}

	public void destoryNumberTween()
	{
		Destroy(number.GetComponent<TweenPosition>());
		StartCoroutine("floatnumber");
	}

	public void capitalClicked()
	{
		// Values 1, 2 and 3 record which group was chosen; the 0.5 s wait lets sound code 3 start
		// before the new scene loads.
		StaticVariables.modeSelected = 1;
		MSState.audioClipSound(3,0f);
		StartCoroutine ("capitalnavigation");
	}

	IEnumerator capitalnavigation()
	{
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel("AlphabetMenu");
	}

	public void smallClicked()
	{
		StaticVariables.modeSelected = 2;
		MSState.audioClipSound(3,0f);
		StartCoroutine ("smallnavigation");
	}

	IEnumerator smallnavigation()
	{
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel("SmallSelectionScene");
	}

	public void numberClicked()
	{
		StaticVariables.modeSelected = 3;
		MSState.audioClipSound(3,0f);
		StartCoroutine ("numbernavigation");
	}

	IEnumerator numbernavigation()
	{
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel("NumberSelectionScene");
	}

	public void animateCapital()
	{
		// With a start value of 1, ticks 1 to 6 show sprites "1-1" to "1-6" (and the matching "2-"
		// and "3-" sprites). The tick at 7 only resets the counter, so one cycle takes seven ticks
		// (0.7 s) and holds the last frame for two ticks. A start value above 7 matches neither
		// branch, and the sprites stay unchanged.
		if (valueCapital < 7) {
			captialA.GetComponent<Image>().sprite = Resources.Load<Sprite>("1-"+ valueCapital);
			captialB.GetComponent<Image>().sprite = Resources.Load<Sprite>("2-"+ valueCapital);
			captialC.GetComponent<Image>().sprite = Resources.Load<Sprite>("3-"+ valueCapital);
			valueCapital++;
		} else if (valueCapital == 7) {
			valueCapital = 1;
		}
	}

	public void animateSmall()
	{
		if (valueSmall < 7) {
			smallA.GetComponent<Image>().sprite = Resources.Load<Sprite>("small-1-"+ valueSmall);
			smallB.GetComponent<Image>().sprite = Resources.Load<Sprite>("small-2-"+ valueSmall);
			smallC.GetComponent<Image>().sprite = Resources.Load<Sprite>("small-3-"+ valueSmall);
			valueSmall++;
		} else if (valueSmall == 7) {
			valueSmall = 1;
		}
	}

	public void animateNumber()
	{
		// Same scheme with four frames: values 1 to 4 load sprites, and value 5 resets, so each
		// cycle is five ticks.
		if (valueNumber < 5) {
			number1.GetComponent<Image>().sprite = Resources.Load<Sprite>("Number-1-"+ valueNumber);
			number2.GetComponent<Image>().sprite = Resources.Load<Sprite>("Number-2-"+ valueNumber);
			number3.GetComponent<Image>().sprite = Resources.Load<Sprite>("Number-3-"+ valueNumber);
			valueNumber++;
		} else if (valueNumber == 5) {
			valueNumber = 1;
		}
	}

	public void BackClicked()
	{
		// Code 2 selects the back clip in SoundEffects.
		MSState.audioClipSound(2,0f);
		StartCoroutine ("navigation");
	}

	IEnumerator navigation()
	{
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel("Splash");
	}
}
