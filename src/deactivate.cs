/*
 * Hides this object on a click or an Escape press, after first sending reset to the object named
 * abtn_help.
 */
using UnityEngine;

[System.Serializable]
public class deactivate : MonoBehaviour
{
	
	public virtual void OnMouseUp ()
	{
		GameObject.Find("abtn_help").SendMessage("reset");
		gameObject.active = false;
	}
	
	public virtual void Update ()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			GameObject.Find("abtn_help").SendMessage("reset");
			gameObject.active = false;
		}
			 
	}
}
