using UnityEngine;

/// <summary>
/// On a coin: while the magnet item is on, a coin within reach flies to the control player, who
/// takes it on contact like any other coin.
/// </summary>
public class CoinMagnet : MonoBehaviour
{
	public float reach = 10f;
	// Faster than the runner at its top speed and the dragon, so a pulled coin catches up.
	public float speed = 40f;

	void Update()
	{
		if(!Player.isMagneticItem)
			return;

		Vector3 target = Global.player.GetControlPlayer().transform.position;
		if(Vector3.Distance(transform.position, target) <= reach)
			transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
	}
}
