using UnityEngine;

/// <summary>
/// The not-enough window: shows the icon of the resource that ran short.
/// </summary>
public class NotEnoughScript : MonoBehaviour {
	public GameObject[] icons;	// icons[0] money, icons[1] gems

	// n: 1 деньги, 2 кристаллы
	public void SetIcon(int n) {
		for(int i = 0; i < icons.Length; i++) {
			icons[i].SetActive(i == n - 1);
		}
	}
}
