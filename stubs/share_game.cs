// Stand-in for the share service behind the Share_game object: it opens no share sheet and says what it
// would share.
using UnityEngine;

public class share_game : MonoBehaviour
{
	public virtual void share_data() { print("share: a link to the game"); }
}
