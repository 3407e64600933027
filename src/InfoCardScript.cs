using UnityEngine;

/// <summary>
/// The "BuildingCard" popup of a building under construction.
/// </summary>
public class InfoCardScript : MonoBehaviour {
	public int boostCount;		// gems to finish at once
	public float buildingTime;
	public BuildingScript building;

	public MLabel nameLabel;
	public MLabel timeLabel;
	public MLabel boostLabel;
	public MSprite progressBar;

	/// <summary>
	/// Shows the building's name, the seconds left, the boost cost and the part of the time left.
	/// </summary>
	public void UpdateState() {
		nameLabel.text = building.buildingName;
		timeLabel.text = building.buildingTimer.ToString();
		boostLabel.text = boostCount.ToString();
		// progressBarPersent runs from 10 down to 0.
		progressBar.scaleX = building.progressBarPersent / 10;
	}
}
