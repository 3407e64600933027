using UnityEngine;

/// <summary>
/// Building controller script. Контроллер зданий.
/// </summary>
public class BCS : MScene {
	public GameObject selecter;
	public InfoCardScript infoCard;
	
	private static BCS 		 _instance 		= null;
	
	/**
	 * Статическое свойство, что бы обращаться к текущему экземпляру класса
	 */
	public static BCS instance{
		// Uses the scene's BCS if there is one. Otherwise it creates a new object named "BCS".
		get{
			if (_instance == null){
				_instance = FindObjectOfType(typeof(BCS)) as BCS;
				if(_instance == null)
				{				
					_instance = new GameObject().AddComponent<BCS>();
					_instance.gameObject.name = _instance.GetType().Name;
				}
			}			
			return _instance;
		}
	}

	private int _money;
	private int _energy;
	private int _gems;
	private int _population;
	private int _happy;
	private int _exp;
	public  int playerID;
		
	public int money{
		get{
			return _money;
		}
		set{
			_money = value;
		}
	}
	
	public int energy{
		get{
			return _energy;
		}
		set{
			_energy = value;
		}
	}	
	
	public int gems{
		get{
			return _gems;
		}
		set{
			_gems = value;
		}
	}

	public int population{
		get{
			return _population;
		}
		set{
			_population = value;
		}
	}

	public int happy{
		get{
			return _happy;
		}
		set{
			_happy = value;
		}
	}

	public int exp{
		get{
			return _exp;
		}
		// Every change to exp re-evaluates the level.
		set{
			_exp = value;
			LevelController.instance.UpdateLevel();
		}
	}
	
	Vector2 selectPosition;
	int selectId;	
	
	/// <summary>
	/// The labels are refreshed each frame only while the indicators panel is visible.
	/// </summary>
	void Update()
	{
		if(WindowsController.instance.indicators.activeSelf)
		{
			getLabel("MoneyLabel").text = money.ToString();
			getLabel("PopulationLabel").text = population.ToString();
			getLabel("EnergyLabel").text = energy.ToString();
			getLabel("ExpLabel").text = exp.ToString();
			getLabel("LevelLabel").text = LevelController.instance.level.ToString();
			getLabel("HappyLabel").text = happy.ToString();
			getLabel("BoostLabel").text = gems.ToString();
		}
	}

	/**
	 * Запускает работу контроллера зданий
	 * При этом обозначает точки над каждой плиткой, 
	 * с которой можно строить какое либо здание
	 */
	public void RunBuildingWindow(){
		selecter.SetActive (true);
	}
	
	/// <summary>
	/// Установить значение денег игрока.
	/// </summary>
	/// <param name="value">Value of money</param>
	public void SetMoney(int value){
		money = value;
		JSONController.instance.SavePlayerData(money,gems,energy,population,happy,exp,playerID);
	}

	/// <summary>
	/// Установить значение бустов игрока.
	/// </summary>
	/// <param name="value">Value of gems</param>
	public void SetGems(int value){
		gems = value;
		JSONController.instance.SavePlayerData(money,gems,energy,population,happy,exp,playerID);
	}

	/// <summary>
	/// Установить значение энергии игрока.
	/// </summary>
	/// <param name="value">Value of energy</param>
	public void SetEnergy(int value){
		energy = value;
		JSONController.instance.SavePlayerData(money,gems,energy,population,happy,exp,playerID);
	}

	/// <summary>
	/// Установить значение жителей игрока.
	/// </summary>
	/// <param name="value">Value of population</param>
	public void SetPopulation(int value){
		population = value;
		JSONController.instance.SavePlayerData(money,gems,energy,population,happy,exp,playerID);
	}

	/// <summary>
	/// Установить значение счастья игрока.
	/// </summary>
	/// <param name="value">Value of happy</param>
	public void SetHappy(int value){
		happy = value;
		JSONController.instance.SavePlayerData(money,gems,energy,population,happy,exp,playerID);
	}

	/// <summary>
	/// Установить значение опыта игрока.
	/// </summary>
	/// <param name="value">Value of exp</param>
	public void SetExp(int value){
		exp = value;
		JSONController.instance.SavePlayerData(money,gems,energy,population,happy,exp,playerID);
	}

	/// <summary>
	/// Устанавливает свойство экземпляра building в соответствии с id.
	/// </summary>
	/// <param name="building">Create building.</param>
	/// <param name="id">Type of building</param>
	private void AddBuildingProperties(MSprite building, int id)
	{
		building.GetComponent<BuildingScript> ().type = this.selectId;
		building.GetComponent<BuildingScript> ().cost = MApplication.instance.currentLevelInfo.items [id].cost;
		building.GetComponent<BuildingScript> ().startBuildingTime = MApplication.instance.currentLevelInfo.items [id].buildTime;
		building.GetComponent<BuildingScript> ().boostcost = MApplication.instance.currentLevelInfo.items [id].boostcost;
		building.GetComponent<BuildingScript> ().incomeCount = MApplication.instance.currentLevelInfo.items [id].incomeSum;
		building.GetComponent<BuildingScript> ().incomeTime = MApplication.instance.currentLevelInfo.items [id].incomeTime;
		building.GetComponent<BuildingScript> ().energy = MApplication.instance.currentLevelInfo.items [id].energy;
		building.GetComponent<BuildingScript> ().population = MApplication.instance.currentLevelInfo.items [id].population;
		building.GetComponent<BuildingScript> ().happy = MApplication.instance.currentLevelInfo.items [id].happy;
		building.GetComponent<BuildingScript> ().exp = MApplication.instance.currentLevelInfo.items [id].exp;
		building.GetComponent<BuildingScript> ().buildingName = Localization.getText(MApplication.instance.currentLevelInfo.items [id].name);
	}

	/// <summary>
	/// Создает здание в плитке tile.
	/// </summary>
	/// <param name="tile">Tile user want to build.</param>
	public void CreateBuilding(tileScript tile)
	{
		GameObject nodeBuild = (GameObject)Instantiate (Resources.Load("Building", typeof(GameObject)));
		MSprite component = nodeBuild.GetComponent<MSprite> ();
		AddBuildingProperties (component, selectId);
		bool enoughMoney = CheckCost (nodeBuild);
		bool enoughEnergy = CheckEnergy (nodeBuild);
		if (enoughMoney == false || enoughEnergy == false) {
			tile.buildFlag = false;
			tile.Highlight (false);
			Game.instance.buildFlag = false;
			Destroy (nodeBuild);
			WindowsController.instance.notResWindow.SetActive (true);
			// Icon 1 is shown only for a money shortage. An energy-only shortage opens the window
			// without setting an icon.
			if (enoughMoney == false) {
				WindowsController.instance.notResWindow.GetComponent<NotEnoughScript> ().SetIcon (1);
				return;
			}
		} else {
			// The count is incremented before AddJSON reads it, so it becomes this building's id.
			MApplication.instance.profile.buildingsCount++;
			tile.buildFlag = true;
			JSONController.instance.SaveTilesData (tile.gameObject.name, tile.buildFlag);
			(component.renderer as SpriteRenderer).sprite = Resources.Load <Sprite>("image/build" + this.selectId);
			// z -1 puts the building in front of the tile.
			nodeBuild.transform.position = new Vector3 (tile.transform.position.x, tile.transform.position.y, -1);
			nodeBuild.AddComponent<PolygonCollider2D> ();
			nodeBuild.GetComponent<PolygonCollider2D> ().isTrigger = true;
			Spending (component);
			Game.instance.buildFlag = false;

			// Each stat is added to and then saved. Every Set call writes the whole record, so
			// each one stores the current totals.
			population += nodeBuild.GetComponent<BuildingScript>().population;
			SetPopulation(population);
			energy += nodeBuild.GetComponent<BuildingScript>().energy;
			SetEnergy(energy);
			happy += nodeBuild.GetComponent<BuildingScript>().happy;
			SetHappy(happy);
			exp += nodeBuild.GetComponent<BuildingScript>().exp;
			SetExp(exp);
			nodeBuild.GetComponent<BuildingScript>().AddJSON();
		}
	}

	/// <summary>
	/// при постройка проверка выделенной энергии
	/// </summary>
	/// <returns><c>true</c>, if energy was checked, <c>false</c> otherwise.</returns>
	/// <param name="obj">Object.</param>
	private bool CheckEnergy(GameObject obj) {
		// A building's energy is added. Placement is allowed while the total stays at zero or
		// above, so negative values consume energy.
		int energyLeft = energy + obj.GetComponent<BuildingScript>().energy;
		if(energyLeft < 0) {
			return false;
		}
		return true;
	}

	/// <summary>
	/// при постройка проверка выделенной денег
	/// </summary>
	/// <returns><c>true</c>, if cost was checked, <c>false</c> otherwise.</returns>
	/// <param name="obj">Object.</param>
	private bool CheckCost(GameObject obj)
	{
		// Placement is allowed when money minus cost is zero or more, so an exact balance is
		// enough.
		int moneyLeft = this.money - obj.GetComponent<BuildingScript>().cost;
		if(moneyLeft < 0)
		{
			return false;
		}
		return true;
	}	
		
	/// <summary>
	/// Trade resource for build.
	/// </summary>
	/// <param name="building">Create building.</param>
	void Spending(MSprite building){
		money -= building.GetComponent<BuildingScript>().cost;
		SetMoney (money);
	}

	/// <summary>
	/// Устанавливает id здания, которое будет создано.
	/// </summary>
	/// <param name="id">Building id.</param>
	public void SetBuildingId(int id){
		this.selectId = id;
	}
}
