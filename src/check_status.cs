/*
 * Highlights one tournament-stage marker. Its GUITexture is drawn fully opaque when status equals
 * the saved tounament_status, and at 0.2 alpha otherwise.
 */
using UnityEngine;

[System.Serializable]
public class check_status : MonoBehaviour
{
	public int status;
	public Texture2D[] tex;
	
	public virtual void Start ()
	{
		// The stage is read only once, in Start.
		if(status == PlayerPrefs.GetInt("tounament_status"))
		{	
			Color activeColor = GetComponent<GUITexture>().color;
			activeColor.a = 1;
			GetComponent<GUITexture>().color = activeColor;
		}
		else
		{
			Color dimColor = GetComponent<GUITexture>().color;
			dimColor.a = 0.2f;
			GetComponent<GUITexture>().color = dimColor;
		}
		
	}
	
	public virtual void Update ()
	{
		
	}
}
