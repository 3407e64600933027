using UnityEngine;

/// <summary>
/// A shop card that can be locked: a locked card is dimmed and takes no tap.
/// </summary>
public class BuyCardScript : MonoBehaviour {
	private bool _blockState;

	public bool blockState {
		get {
			return _blockState;
		}
		set {
			// DisableCards dims and disables the card every frame while it is locked, so
			// unlocking gives the tap and the colour back here.
			_blockState = value;
			GetComponent<DisableCards>().disable = value;
			if(!value) {
				collider2D.enabled = true;
				renderer.material.color = Color.white;
			}
		}
	}
}
