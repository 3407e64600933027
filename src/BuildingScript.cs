/*
 * Models one placed building: it counts down its build time, then pays its income into the
 * player's money on a repeating timer. BCS creates it, copies in the item stats and calls AddJSON
 * to save it. Each frame, Update runs UpdateBar until Build sets buildDone, and runs UpdateIncome
 * only when incomeTime is non-zero. The coin flow shares coinTime and coinShow: CreateCoin blocks
 * further payouts, and CoinDestroy restarts the income interval two seconds later.
 */
using UnityEngine;

public class BuildingScript : MonoBehaviour {

	public int id;
	public int type;
	public string buildingName;
	public int cost;
	public int boostcost;
	public int energy;
	public int incomeCount; // Money
	public int population;
	public int happy;
	public int exp;

	public float incomeTime;
	public float startBuildingTime;
	public float progressBarPersent;
	public float _buildingTimer;

	public bool coinShow; // вывод анимации денег
	public bool buildDone;
	public float moneyTime; 
	float _moneyTime;
	
	public int cell_heigth = 1; // размер занимаемых клеток
	public int cell_width = 1;

	float starttime;

	public float coinTime;
	Material lightMaterial;

	public LTDescr lt;
	private bool check;

	/// <summary>
	/// Every assignment refreshes the open BuildingCard, so the card's countdown follows UpdateBar
	/// and Build.
	/// </summary>
	public float buildingTimer{
		get{
			return _buildingTimer;
		}
		set{
			_buildingTimer = value;
			if(GameObject.Find("BuildingCard") != null)
			{
				GameObject.Find("BuildingCard").GetComponent<InfoCardScript>().UpdateState();
			}

		}
	}

	void Start () {
		lightMaterial = Resources.Load ("Light", typeof(Material)) as Material;

		// Звук стройки
		SoundController.instance.buildPlay ("sounds/hammering" + Random.Range (1,4));
		// Запоминаем время начала стройки
		starttime = Time.time;
		// Анимация строительства
		lt = LeanTween.alpha(gameObject, 1, startBuildingTime);
	}

	/// <summary>
	/// Добавление здания в сохранение.
	/// </summary>
	public void AddJSON(){
		// BCS increments buildingsCount just before calling this, so each new building takes the
		// next count as its id and object name.
		id = MApplication.instance.profile.buildingsCount;
		this.name = "Building" + id;
		JSONController.instance.SaveBuildingData(id, type, transform.position, 0, startBuildingTime, moneyTime);
	}

	void Update () {
		if(!Game.instance.pauseFlag)
		{
			if(!buildDone)
			{
				UpdateBar ();
			}
			// A building whose incomeTime is 0 never enters UpdateIncome and never pays.
			if(incomeTime != 0)
			{
				UpdateIncome ();
			}
		}
		// The collider is off while the build flag is set, so this building receives no
		// OnMouseDown during placement.
		if(Game.instance.buildFlag){
			gameObject.collider2D.enabled = false;
		}else{
			gameObject.collider2D.enabled = true;
		}
	}

	/// <summary>
	/// Оповещение о том, что постройка еще в строительстве.
	/// </summary>
	private void BuildSound(){
		if(!buildDone){
			// Counts down from 3 and wraps back to 3, giving a three-second cycle while the
			// building is unfinished.
			timer -= Time.deltaTime;
			if(timer <= 0){ 
				timer = 3;
			}
		}
	}

	private void UpdateIncome() {
		if(buildDone && coinShow == false)
		{
			moneyTime = Mathf.Round(coinTime + (incomeTime - Time.time));
			// Payout happens on the first frame where the rounded value is 0 or less, so a pause or a
			// long frame across that second still pays. Resetting coinTime straight away stops a
			// second payout within the same half-second.
			if(moneyTime <= 0)
			{
				CreateCoin ();
				BCS.instance.money += incomeCount;
				BCS.instance.SetMoney(BCS.instance.money);
				coinTime = Time.time;
			}
		}
	}

	/// <summary>
	/// Create image of the coin when building has gathered taxes.
	/// </summary>
	private void CreateCoin()
	{
		coinShow = true;
		GameObject coin = (GameObject)Instantiate (Resources.Load("coin", typeof(GameObject)));
		coin.renderer.sortingLayerName = "ui";
		coin.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 0.2f, -1);
		LeanTween.move(coin, new Vector2(gameObject.transform.position.x, gameObject.transform.position.y + 0.5f), 0.5f);
		Destroy (coin, 0.5f);
		// coinShow stays true for two seconds, so no payout happens until CoinDestroy restarts the
		// interval from that moment.
		Invoke("CoinDestroy", 2);
	}

	private void CoinDestroy()
	{
		coinTime = Time.time;
		coinShow = false;
	}

	private float timer = 3;
	/// <summary>
	/// Обработка нажатия на здание.
	/// </summary>
	void OnMouseDown(){
		if(!buildDone && !TutorialController.instance.TutorialActive){
			{
				SoundController.instance.buildPlay("sounds/hammering" + Random.Range (1,4));
				// The card opens only if it is hidden, so tapping a second building does not
				// retarget an open card.
				if(BCS.instance.infoCard.gameObject.activeSelf == false)
				{
					BCS.instance.infoCard.gameObject.SetActive(true);
					BCS.instance.infoCard.boostCount = boostcost;
					BCS.instance.infoCard.buildingTime = this.startBuildingTime;
					BCS.instance.infoCard.building = this;
				}
			}
		}
		if(buildDone){
			if(type == 2){
				SoundController.instance.tapToBuildPlay("sounds/chicken" + Random.Range (1,3));
			}

			else if (type == 4 || type == 5 || type == 8 || type == 10){
				SoundController.instance.tapToBuildPlay("sounds/sword" + Random.Range (1,4));
			}
else if (type == 6){
				SoundController.instance.tapToBuildPlay("sounds/horn");
			}

			else if (type == 11){
				SoundController.instance.tapToBuildPlay("sounds/sheep");
			}			
			
			else if (type == 15 || type == 16){
				SoundController.instance.tapToBuildPlay("sounds/circus_show");
			}
			
			else if (type == 19){
				SoundController.instance.tapToBuildPlay("sounds/water" + Random.Range(1, 4));
			}

			else {
				// Звук клика на постройку
				SoundController.instance.tapToBuildPlay("sounds/click" + Random.Range (1,4));
			}
		}
	}
	
	/// <summary>
	/// Метод, отвечающий за время строительства.
	/// </summary>
	private void UpdateBar()
	{
		// Example: starttime 10, startBuildingTime 60, Time.time 25.3 gives Round(44.7) = 45.
		buildingTimer = Mathf.Round(starttime + (startBuildingTime - Time.time));
		// Saves on every frame whose rounded value is a multiple of 5; 45 matches, so several
		// frames near that second can each save.
		if((buildingTimer % 5) == 0)
		{
			JSONController.instance.SaveBuildingData(id, type, transform.position, 0, buildingTimer, moneyTime);
		}
		if(buildingTimer >= 0)
		{
			// With the numbers above, 45 / 60 * 10 gives 7.5, so this value runs from 10 down to
			// 0.
			progressBarPersent = Mathf.Round(starttime + (startBuildingTime - Time.time)) / this.startBuildingTime * 10;
		}
		else
		{
			// Build is reached only when the rounded value becomes negative, about half a second
			// after the build time ends.
			Build();
		}
	}
	
	/// <summary>
	/// Ускорение строительства
	/// </summary>
	public void Boost()
	{
		if(!buildDone)
		{
			// Spends gems only if the balance stays at 0 or above; otherwise it shows the
			// not-enough window with icon 2.
			if(BCS.instance.gems - boostcost >= 0)
			{
				BCS.instance.SetGems(BCS.instance.gems - boostcost);
				Build ();
			}
			else
			{
				WindowsController.instance.notResWindow.SetActive(true);
				WindowsController.instance.notResWindow.GetComponent<NotEnoughScript>().SetIcon(2);
			}
		}
	}

	internal void Build()
	{
		// Setting this to 0 refreshes the card once more before it is hidden below.
		buildingTimer = 0;
		this.gameObject.renderer.material = lightMaterial;
		// Income timing starts at completion, so the first payout comes incomeTime seconds after
		// Build.
		coinTime = Time.time;
		buildDone = true;
		Game.instance.audioPlay("sounds/success"+ Random.Range (1,3));
		if(GameObject.Find("BuildingCard") != null)
		{
			GameObject.Find("BuildingCard").gameObject.SetActive(false);
		}
		JSONController.instance.SaveBuildingData(id, type, transform.position, 0, buildingTimer, moneyTime);
		// Cancels the build fade, which lasts startBuildingTime, before running a one-second fade
		// to full alpha.
		LeanTween.cancel(this.gameObject);
		LeanTween.alpha(this.gameObject, 1, 1);
	}
}
