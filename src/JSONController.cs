using UnityEngine;

/// <summary>
/// Holds the in-memory JSON for player, buildings and tiles, and mirrors each change into the
/// profile strings as soon as it is saved.
/// </summary>
public class JSONController : MonoBehaviour {
	// JSON SAVES
	JSONObject _playerData = new JSONObject (JSONObject.Type.STRING);
	JSONObject _allBuildingsData = new JSONObject (JSONObject.Type.ARRAY);
	JSONObject alltilesData = new JSONObject (JSONObject.Type.ARRAY);
	JSONObject alltreeData = new JSONObject (JSONObject.Type.ARRAY);

	//для сброса сохранений
	public bool activeDataSave;

	//инициализация синглтона
	private static JSONController _instance = null;
	/// <summary>
	/// Lazy singleton: it finds an existing scene instance first, and creates a named GameObject
	/// only if the scene has none.
	/// </summary>
	public static JSONController instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(JSONController)) as JSONController;
				if (_instance == null) {
					_instance = new GameObject ().AddComponent<JSONController> ();
					_instance.gameObject.name = _instance.GetType ().Name;
				}
			}
			return _instance;
		}
	}

	// ====================================================
	// =========== GET, SET для JSON СОХРАНЕНИЙ ===========
	// ====================================================
	public JSONObject playerData {
		get {
			return _playerData;
		}
		set {
			_playerData = value;
		}
	}

	public JSONObject allBuildingsData {
		get {
			return _allBuildingsData;
		}
		set {
			_allBuildingsData = value;
		}
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// ==========================================================
	// ========= ЗАГРУЗКА И СОХРАНЕНИЕ JSON ДАННЫХ ==============
	// ==========================================================
	public void ActivateJSON() {
		// An empty playerJSON means no save exists, so defaults from the first level item are used
		// and written back at once.
		if(MApplication.instance.profile.playerJSON != string.Empty) LoadPlayerData();
		else LoadDefault();

		// Buildings are only restored when a buildings save exists; with none, the map starts
		// empty.
		if(MApplication.instance.profile.buildingsJSON != string.Empty) LoadBuildingsData();
	}

	// Загрузка дефолтных данных (при отсутсвии сохранений)
	public void LoadDefault() {
		BCS b = GameObject.Find("BuildingController").GetComponent<BCS>();
		b.energy  = MApplication.instance.currentLevelInfo.items[0].startenergy;
		b.money   = MApplication.instance.currentLevelInfo.items[0].money;
		b.gems    = MApplication.instance.currentLevelInfo.items[0].gems;
		
		// Population, happiness and experience start at zero on a fresh profile.
		SavePlayerData(b.money, b.gems, b.energy, 0, 0, 0, b.playerID);
	}

	// Метод сохранения игрока
	public void SavePlayerData(int money, int gems, int energy, int population, int happy, int exp, int playerID = 0) {
		// Проверяем, было ли сохранение. Если выполнится именно эта часть условия, то такого сохранения не было
		if(playerData.HasField("fbMail")) playerData.SetField("fbMail", money);
		else playerData.AddField("fbMail", money);
		
		// Each field is set when present and added otherwise, so repeated saves keep one key per
		// field instead of appending duplicates.
		if(playerData.HasField("money")) playerData.SetField("money", money);
		else playerData.AddField("money", money);
		
		if(playerData.HasField("gems")) playerData.SetField("gems", gems);
		else playerData.AddField("gems", gems);
		
		if(playerData.HasField("energy")) playerData.SetField("energy", energy);
		else playerData.AddField("energy", energy);
		
		if(playerData.HasField("population")) playerData.SetField("population", population);
		else playerData.AddField("population", population);
		
		if(playerData.HasField("happy")) playerData.SetField("happy", happy);
		else playerData.AddField("happy", happy);
		
		if(playerData.HasField("exp")) playerData.SetField("exp", exp);
		else playerData.AddField("exp", exp);
		
		if(playerData.HasField("playerID")) playerData.SetField("playerID", playerID);
		else playerData.AddField("playerID", playerID);
		
		// The whole player object is re-serialised on every save, so the profile always holds the
		// latest full snapshot.
		MApplication.instance.profile.playerJSON = playerData.Print(false);
	}

	// Загрузка данных по игроку из локальных сохранений
	public void LoadPlayerData() {
		// Parsing replaces the in-memory object, so later SavePlayerData calls update the loaded
		// fields rather than starting a new object.
		playerData = new JSONObject(MApplication.instance.profile.playerJSON);
		
		BCS b = GameObject.Find("BuildingController").GetComponent<BCS>();
		
		// Each field is read as printed JSON text and parsed as an int, so a missing field or a
		// non-integer value throws here.
		b.money = int.Parse(playerData.GetField("money").Print(false));
		b.gems = int.Parse(playerData.GetField("gems").Print(false));
		b.energy = int.Parse(playerData.GetField("energy").Print(false));
		b.population = int.Parse(playerData.GetField("population").Print(false));
		b.happy = int.Parse(playerData.GetField("happy").Print(false));
		b.exp = int.Parse(playerData.GetField("exp").Print(false));
	}
	
	// Загрузка сохранений построек из сохранений
	public void LoadBuildingsData() {
		// Each saved building is stored under its id as a key and holds an array: [id, x, y,
		// state, timerBuild, timerMoney, type].
		allBuildingsData = new JSONObject(MApplication.instance.profile.buildingsJSON);
		// The entry keyed "0" is dropped before creating buildings, so a building saved with id 0
		// is never restored.
		if(allBuildingsData.HasField("0")) allBuildingsData.RemoveField("0");
		
		GameObject newBuilding;
		MSprite buildingMSprite;
		
		int indexBuild;
		int buildingType;
		
		// Перебираем все сохранения построек и создаем их
		for(int i = 0; i < allBuildingsData.list.Count; i++) {
			// Element 0 is the building id and element 6 is the type, matching the order used in
			// SaveBuildingData.
			indexBuild = int.Parse(allBuildingsData[i][0].ToString()); // Забираем индекс постройки, что бы создать его тем же и в игре.
			// The type indexes both the sprite name ("image/build" + type) and
			// currentLevelInfo.items, so it must be a valid item index.
			buildingType = int.Parse(allBuildingsData[i][6].ToString()); // Забираем несказанно важное число (тайп), которое отвечает за тип домика, уровень, и т.д.

			newBuilding = Instantiate(Resources.Load("Building", typeof (GameObject))) as GameObject; // Создаем ресурс не выходя из сцены (приходится, грустно чё)
			buildingMSprite = newBuilding.GetComponent<MSprite>();
			(buildingMSprite.renderer as SpriteRenderer).sprite = Resources.Load<Sprite>("image/build" + buildingType);
			// z is fixed at -1 whatever was saved; only x and y come from the save.
			newBuilding.transform.position = new Vector3(float.Parse(allBuildingsData[i][1].ToString()), float.Parse(allBuildingsData[i][2].ToString()), -1); // Переносим его по сохранению
			newBuilding.AddComponent<PolygonCollider2D>(); // Добавляем коллайдер
			
			// Занимаемся присвоением и присваиваем значения таким образом
			newBuilding.name = "Building" + indexBuild; // Присвоили ему свой номер
			newBuilding.GetComponent<BuildingScript>().id = indexBuild; // Команда ему: запомни свой номер и все вытекающие (когда сам себя уничтожаем за ненадобностью)
			newBuilding.GetComponent<BuildingScript>().type = buildingType; // Указали тип постройки
			// Cost, income, energy and similar stats come from the level table by type rather than
			// from the save, so table edits apply to existing buildings.
			newBuilding.GetComponent<BuildingScript>().cost = MApplication.instance.currentLevelInfo.items[buildingType].cost;
			// The build timer comes from element 4; element 3 (state) and element 5 (timerMoney)
			// are not read back here.
			newBuilding.GetComponent<BuildingScript>().startBuildingTime = float.Parse(allBuildingsData[i][4].ToString()); //Время постройки
			newBuilding.GetComponent<BuildingScript>().boostcost = MApplication.instance.currentLevelInfo.items[buildingType].boostcost;
			newBuilding.GetComponent<BuildingScript>().incomeCount = MApplication.instance.currentLevelInfo.items[buildingType].incomeSum;
			newBuilding.GetComponent<BuildingScript>().incomeTime = MApplication.instance.currentLevelInfo.items[buildingType].incomeTime;
			newBuilding.GetComponent<BuildingScript>().energy = MApplication.instance.currentLevelInfo.items[buildingType].energy;
			newBuilding.GetComponent<BuildingScript>().population = MApplication.instance.currentLevelInfo.items[buildingType].population;
			newBuilding.GetComponent<BuildingScript>().happy = MApplication.instance.currentLevelInfo.items[buildingType].happy;
			newBuilding.GetComponent<BuildingScript>().exp = MApplication.instance.currentLevelInfo.items[buildingType].exp;
			newBuilding.GetComponent<BuildingScript>().buildingName = Localization.getText(MApplication.instance.currentLevelInfo.items[buildingType].name);
		}
	}
	
	// Сохранение зданий
	public void SaveBuildingData(int id, int type, Vector2 position, int state, float timerBuild, float timerMoney) {
		// Сохраняем данные
		JSONObject temp = new JSONObject(JSONObject.Type.ARRAY);
		
		// The order of these elements is the on-disk format read by LoadBuildingsData, so keep
		// indices 0..6 in step with it.
		temp.Add(id);
		temp.Add (position.x);
		temp.Add (position.y);
		temp.Add (state);
		temp.Add (timerBuild);
		temp.Add (timerMoney);
		temp.Add (type);

		// Keyed by id, so saving the same id again overwrites that building's entry instead of
		// adding a second one.
		if(allBuildingsData.HasField(id.ToString())) allBuildingsData.SetField(id.ToString(), temp); // Проверяем, было ли сохранение тайла. Если да, то сетим значения
		else allBuildingsData.AddField(id.ToString(), temp); // Если сохранения небыло, то добавляем сохранение
		
		MApplication.instance.profile.buildingsJSON = allBuildingsData.Print(false);
	}
	
	// Сохраняем состояние тайла
	public void SaveTilesData(string id, bool buildFlag) {
		// Tile state is keyed by the tile's GameObject name, which LoadTilesData uses to find the
		// tile again.
		if(alltilesData.HasField(id)) alltilesData.SetField(id, buildFlag);
		else alltilesData.AddField(id, buildFlag);
		
		MApplication.instance.profile.tilesJSON = alltilesData.Print(false);
	}

	/// <summary>
	/// Writes into the same tile collection and the same profile string as SaveTilesData.
	/// </summary>
	public void SaveTreeData(string id, bool buildFlag) {
		if(alltilesData.HasField(id)) alltilesData.SetField(id, buildFlag);
		else alltilesData.AddField(id, buildFlag);
		
		MApplication.instance.profile.tilesJSON = alltilesData.Print(false);
		Debug.Log (MApplication.instance.profile.tilesJSON);
	}
	
	public void LoadTilesData() {
		// With no tile save, no tile flags are changed.
		if(MApplication.instance.profile.tilesJSON != string.Empty) {
			alltilesData = new JSONObject(MApplication.instance.profile.tilesJSON);
			Debug.Log (alltilesData);
			for (int i = 0; i < alltilesData.keys.Count; i++) {
				// Each saved key gives its tile the stored flag; keys with no matching scene object are
				// skipped.
				if(GameObject.Find(alltilesData.keys[i]) != null) GameObject.Find(alltilesData.keys[i]).GetComponent<tileScript>().buildFlag = alltilesData[i].b;
			}
		}
	}
}
