/*
 * Checks the capital, small and number letter menus for free and locked letters, each run driven
 * through Play. The modes table gives, per mode, the letter count, how many leading letters are
 * free, the PlayerPrefs key a purchase sets, the product id suffix and the writing scene to
 * expect. A free letter opens its writing scene with the music lowered to 0.3. A locked letter
 * asks the store and keeps the menu. A purchase hides every lock at once and again after the menu
 * is reopened.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LetterTests {

	/// <summary>
	/// The free letters are indices 0 to free - 1, so free is the first locked index: for capital,
	/// A-0 to D-3 are open and E-4 is the first locked letter.
	/// </summary>
	static readonly (string mode, int count, int free, string pref, string sku, string writing)[] modes = {
		("capital", 26, 4, "isPurchasedCapital", "tracing.capital", "AlphabetWriting"),
		("small", 26, 4, "isPurchasedSmall", "tracing.small", "SmallAlphabetWriting"),
		("number", 10, 2, "isPurchasedNumber", "tracing.numbers", "NumberWritingScene")
	};

	static string Letter (int index) {
		// Builds a menu object's name from a letter counted from 'A', a dash and the index, e.g. 2
		// gives "C-2"; number menus use the same names, so digit 0 is "A-0".
		return (char)('A' + index) + "-" + index;
	}

	[Fact]
	public void FreeLetterOpensItsWritingSceneWithTheMusicLowered () {
		foreach (var m in modes) {
			Play.ToMenu(m.mode);
			// Taps the last free letter, e.g. "D-3" for capital or "B-1" for numbers.
			Play.Tap(Letter(m.free - 1));
			Assert.Equal(m.free - 1, WritingHandler.currentLetterIndex);
			Assert.Equal(0.3f, GameObject.Find("bgMusic").GetComponent<AudioSource>().volume);
			Assert.Equal(1, Play.Count("scene loaded: " + m.writing));
		}
	}

	[Fact]
	public void LockedLetterAsksTheStoreWhichAnswersUnpaidSoTheMenuStays () {
		foreach (var m in modes) {
			Play.ToMenu(m.mode);
			Play.Tap(Letter(m.free));
			// Gives the store a second to answer before the log is counted.
			Play.Wait(1);
			Assert.Equal(1, Play.Count("billing: PurchaseItem com.syrinia.preschool.write.letter.abc." + m.sku + ": not paid"));
			Assert.Equal(0, Play.Count("scene loaded: " + m.writing));
			Assert.Equal(0, PlayerPrefs.GetInt(m.pref));
			Assert.True(Play.LockShown(Letter(m.free)));
			Assert.Equal(1f, GameObject.Find("bgMusic").GetComponent<AudioSource>().volume);
		}
	}

	[Fact]
	public void PurchaseHidesEveryLockOfItsModeNowAndAtTheMenusNextStart () {
		foreach (var m in modes) {
			Play.ToMenu(m.mode);
			GameObject.Find("Events").GetComponent<Events>().PurchaseSuccessful("com.syrinia.preschool.write.letter.abc." + m.sku);
			Assert.Equal(1, PlayerPrefs.GetInt(m.pref));
			// Range(free, count - free) covers exactly the locked indices, e.g. 4 to 25 for
			// capital, which is 22 letters.
			Assert.All(Enumerable.Range(m.free, m.count - m.free), i => Assert.False(Play.LockShown(Letter(i))));

			// Going back and reopening the mode rebuilds the menu, so the hidden locks must come
			// from the saved pref.
			Play.Tap("back");
			Play.Wait(1);
			Play.Tap(m.mode);
			Play.Wait(1);
			Assert.All(Enumerable.Range(m.free, m.count - m.free), i => Assert.False(Play.LockShown(Letter(i))));
			// The letter animation starts as in any menu.
			Play.Wait(3);
			Assert.Contains(Enumerable.Range(0, m.count), i => GameObject.Find(Letter(i)).GetComponent<SpriteRenderer>().sprite != null);

			// The last letter was locked before the purchase, so opening it proves the unlock.
			Play.Tap(Letter(m.count - 1));
			Assert.Equal(1, Play.Count("scene loaded: " + m.writing));
			Play.NoException();
		}
	}
}
