using UnityEngine;

/// <summary>
/// The level-up window: the new level and up to three unlocked cards.
/// </summary>
public class LevelUpWindow : MonoBehaviour {
	public MLabel levelLabel;
	public MSprite[] cards;	// 3 slots

	/// <summary>
	/// unblocks holds the card numbers in x, y, z; -1 hides that slot.
	/// </summary>
	public void setFields(int level, Vector3 unblocks) {
		levelLabel.text = level.ToString();
		SetCard(cards[0], (int)unblocks.x);
		SetCard(cards[1], (int)unblocks.y);
		SetCard(cards[2], (int)unblocks.z);
	}

	void SetCard(MSprite card, int n) {
		if(n == -1) {
			card.gameObject.SetActive(false);
		} else {
			card.gameObject.SetActive(true);
			card.src = "image/build" + n;
		}
	}
}
