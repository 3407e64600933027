/*
 * Toggles the global help flag on each click and tints this object green every frame while the
 * flag is set.
 */
using UnityEngine;

public class HelpActivate : MonoBehaviour
{
		// Использовать для инициализации
		void Start ()
		{
		}
        	
		// Обновление вызывается один раз за кадр
		void Update ()
		{
				if (Game.instance.helpFlag) {
						gameObject.renderer.material.color = Color.green;
				} else {
						gameObject.renderer.material.color = Color.white;
				}
		}
        
		void OnMouseDown ()
		{
				if (Game.instance.helpFlag == false) {
						Game.instance.helpFlag = true;
				} else {
						Game.instance.helpFlag = false;
				}
		}
}
