/*
 * Lazily finds a HighlightController in the scene, or creates one on a new object, and turns
 * highlighting on or off for each tile tagged "grassTile".
 */
using UnityEngine;

public class HighlightController : MonoBehaviour {
	private static HighlightController 		 _instance 		= null;	
	/**
	 * Статическое свойство, для обращения к экземпляру класса HighlightController
	 */
	public static HighlightController instance{
		get{
			if (_instance == null){
				_instance = FindObjectOfType(typeof(HighlightController)) as HighlightController;
				if(_instance == null){				
					_instance = new GameObject().AddComponent<HighlightController>();
					_instance.gameObject.name = _instance.GetType().Name;
				}
			}			
			return _instance;
		}
	}
	
	public void 	ChangeHighlight(bool on){
		if(on){
			
			/* Выделяем область с возможностью строительства**/
			
			foreach(GameObject tile in GameObject.FindGameObjectsWithTag("grassTile")){				
				// Tagged objects without a tileScript are skipped.
				if(tile != null && tile.GetComponent<tileScript>() != null ){					
					tile.GetComponent<tileScript>().Highlight (true);
				}
			}
		}else{			
			/* Отменяем выделение**/
			foreach(GameObject tile in GameObject.FindGameObjectsWithTag("grassTile")){				
				if(tile != null && tile.GetComponent<tileScript>() != null ){					
					tile.GetComponent<tileScript>().Highlight (false);
				}
			}
		}
	}
}
