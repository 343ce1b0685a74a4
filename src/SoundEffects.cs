/*
 * Plays one of 44 clips, chosen by an integer code, after a given delay. audioClipSound stores the
 * code in a field and schedules audioplaysound. audioplaysound then plays the clip for that code
 * on this object's AudioSource.
 */
using UnityEngine;

public class SoundEffects : MonoBehaviour {

	public AudioClip play,moreGame,back,characterSel,home,next,eraser,cheering;
	public AudioClip A,B,C,D,E,F,G,H,I,J,K,L,M,N,O,P,Q,R,S,T,U,V,W,X,Y,Z;
	public AudioClip zero,one,two,three,four,five,six,seven,eight,nine;

	/// <summary>
	/// Holds the code between audioClipSound and the delayed playback; all pending calls share this
	/// one field.
	/// </summary>
	int number;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void audioClipSound(int no, float delay)
	{
		number = no;
		// If a second call arrives before the first delay expires, it overwrites number, and both
		// scheduled playbacks use the second code.
		Invoke ("audioplaysound",delay);
	}

	public void audioplaysound()
	{
		// Codes 0 to 7 map to the interface clips in declaration order. Codes 8 to 33 map to
		// letters A to Z (8 plus the letter's index, so D is 11). Codes 34 to 43 map to digits (34
		// plus the digit, so five is 39). Any other code plays nothing.
		if (number == 0) {
			// PlayOneShot lets clips overlap on the same AudioSource instead of cutting each other
			// off.
			GetComponent<AudioSource>().PlayOneShot(play);
		} else if  (number == 1) {
			GetComponent<AudioSource>().PlayOneShot(moreGame);
		} else if  (number == 2) {
			GetComponent<AudioSource>().PlayOneShot(back);
		} else if  (number == 3) {
			GetComponent<AudioSource>().PlayOneShot(characterSel);
		} else if  (number == 4) {
			GetComponent<AudioSource>().PlayOneShot(home);
		} else if  (number == 5) {
			GetComponent<AudioSource>().PlayOneShot(next);
		} else if  (number == 6) {
			GetComponent<AudioSource>().PlayOneShot(eraser);
		} else if  (number == 7) {
			GetComponent<AudioSource>().PlayOneShot(cheering);
		} else if  (number == 8) {
			GetComponent<AudioSource>().PlayOneShot(A);
		} else if  (number == 9) {
			GetComponent<AudioSource>().PlayOneShot(B);
		} else if  (number == 10) {
			GetComponent<AudioSource>().PlayOneShot(C);
		} else if  (number == 11) {
			GetComponent<AudioSource>().PlayOneShot(D);
		} else if  (number == 12) {
			GetComponent<AudioSource>().PlayOneShot(E);
		} else if  (number == 13) {
			GetComponent<AudioSource>().PlayOneShot(F);
		} else if  (number == 14) {
			GetComponent<AudioSource>().PlayOneShot(G);
		} else if  (number == 15) {
			GetComponent<AudioSource>().PlayOneShot(H);
		} else if  (number == 16) {
			GetComponent<AudioSource>().PlayOneShot(I);
		} else if  (number == 17) {
			GetComponent<AudioSource>().PlayOneShot(J);
		} else if  (number == 18) {
			GetComponent<AudioSource>().PlayOneShot(K);
		} else if  (number == 19) {
			GetComponent<AudioSource>().PlayOneShot(L);
		} else if  (number == 20) {
			GetComponent<AudioSource>().PlayOneShot(M);
		} else if  (number == 21) {
			GetComponent<AudioSource>().PlayOneShot(N);
		} else if  (number == 22) {
			GetComponent<AudioSource>().PlayOneShot(O);
		} else if  (number == 23) {
			GetComponent<AudioSource>().PlayOneShot(P);
		} else if  (number == 24) {
			GetComponent<AudioSource>().PlayOneShot(Q);
		} else if  (number == 25) {
			GetComponent<AudioSource>().PlayOneShot(R);
		} else if  (number == 26) {
			GetComponent<AudioSource>().PlayOneShot(S);
		} else if  (number == 27) {
			GetComponent<AudioSource>().PlayOneShot(T);
		} else if  (number == 28) {
			GetComponent<AudioSource>().PlayOneShot(U);
		} else if  (number == 29) {
			GetComponent<AudioSource>().PlayOneShot(V);
		} else if  (number == 30) {
			GetComponent<AudioSource>().PlayOneShot(W);
		} else if  (number == 31) {
			GetComponent<AudioSource>().PlayOneShot(X);
		} else if  (number == 32) {
			GetComponent<AudioSource>().PlayOneShot(Y);
		} else if  (number == 33) {
			GetComponent<AudioSource>().PlayOneShot(Z);
		} else if  (number == 34) {
			GetComponent<AudioSource>().PlayOneShot(zero);
		} else if  (number == 35) {
			GetComponent<AudioSource>().PlayOneShot(one);
		} else if  (number == 36) {
			GetComponent<AudioSource>().PlayOneShot(two);
		} else if  (number == 37) {
			GetComponent<AudioSource>().PlayOneShot(three);
		} else if  (number == 38) {
			GetComponent<AudioSource>().PlayOneShot(four);
		} else if  (number == 39) {
			GetComponent<AudioSource>().PlayOneShot(five);
		} else if  (number == 40) {
			GetComponent<AudioSource>().PlayOneShot(six);
		} else if  (number == 41) {
			GetComponent<AudioSource>().PlayOneShot(seven);
		} else if  (number == 42) {
			GetComponent<AudioSource>().PlayOneShot(eight);
		} else if  (number == 43) {
			GetComponent<AudioSource>().PlayOneShot(nine);
		}
	}
}
