/*
 * At start, gives this renderer a uniform texture. The saved player or opponent flag index picks
 * the team's entry, and a random draw chooses between the white and black arrays.
 */
using UnityEngine;

[System.Serializable]
public class clothchange : MonoBehaviour
{
	public bool is_player_team = true;
	public Texture[] uniformWhite;
	public Texture[] uniformBlack;
	private int teamno;
	
	
	public virtual void Start ()
	{
		if(is_player_team)
		{
			teamno = PlayerPrefs.GetInt("flag_player_no");
			setRandomTexture(teamno);
		}
		else
		{
			teamno = PlayerPrefs.GetInt("flag_oplayer_no");
			setRandomTexture(teamno);
		}
	}
	
	public virtual void setRandomTexture (int textureIndex)
	{
		// The integer Range(0,5) gives 0 to 4, and values 2 to 4 pick white, so white comes about
		// three times in five.
		int randomNumber = Random.Range(0, 5);
		
		if(randomNumber > 1)
			gameObject.GetComponent<Renderer>().material.mainTexture = uniformWhite[textureIndex];
		else
			gameObject.GetComponent<Renderer>().material.mainTexture = uniformBlack[textureIndex];
	}
}
