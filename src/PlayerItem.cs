/*
 * Handles the player touching pickups. OnTriggerEnter sorts each hit by tag and passes it to a
 * handler that adds score or coins, plays a sound, removes the pickup through the level maker and
 * starts effects. Magnet, dash and the coin-bought dragon ride set a flag and start a named
 * coroutine. That coroutine waits 8 plus twice the equipped item level in seconds, then clears the
 * flag and stops the effects. Stopping the coroutine by name before starting it again restarts the
 * timer when the same power-up is taken twice. Start has to find its scene objects before any
 * pickup can be handled.
 */
using UnityEngine;
using System.Collections;

public class PlayerItem : MonoBehaviour 
{
	//------------------------------------------------------
	public GameObject	itemFx;
	public GameObject	itemFx2;
	public GameObject	speedFx;
	public GameObject	dragonSpeedFx;
	public GameObject	magnetFx;
	public GameObject	shieldFx;
	public GameObject	dashFx;
	
	
	LevelMaker levelMaker;
	SoundManager		soundManager;
	AudioChannels 		audioChannel;
	
	//------------------------------------------------------
	GameUIController 	_gameUIController;
	float _pitchCoin;
	
	//------------------------------------------------------
	void Awake () 
	{
	}
	
	// Use this for initialization
	void Start () 
	{
		// Each lookup is by scene object name. Find returns null when the name is absent, so the
		// GetComponent call after it needs these objects to exist when Start runs.
		GameObject gSoundManager = GameObject.Find("SoundManager");
		soundManager = gSoundManager.GetComponent<SoundManager>();
		GameObject gAudioChannel = GameObject.Find("Audio");
		audioChannel = gAudioChannel.GetComponent<AudioChannels>();
	
		GameObject gLevelMaker = GameObject.Find("LevelMaker");
		levelMaker = gLevelMaker.GetComponent<LevelMaker>();	
		
		GameObject gGameUIController = GameObject.Find("GameUIController");
		_gameUIController = gGameUIController.GetComponent<GameUIController>();
	}
	
	//------------------------------------------------------
	void OnTriggerEnter(Collider other)
	{
		// Back/HUD transition state : PlayerItem Off --
		if(Global.mainCamera && Global.cameraScript._state == SimpleCamera.eState.ZoomIn)
			return;
		
		// Tags are checked in order as plain strings, and a tag not listed here is ignored.
		if (other.tag == "Coin")
		{
			onGetItem_Coin(other);
		}
		else if (other.tag == "Coin_Green")
		{
			onGetItem_CoinGreen(other);
		}
		else if (other.tag == "Coin_Red")
		{
			onGetItem_CoinRed(other);
		}
		else if (other.tag == "Item_Speed")
		{
			onGetItem_Dash(other);
		}
		else if (other.tag == "Item_Magnet")
		{
			onGetItem_Magnet(other);
		}
		else if (other.tag == "Item_Shield")
		{
			onGetItem_Shield(other);
		}
		else if (other.tag == "Item_Star01")
		{
			onGetItem_Star(other, 1);
		}
		else if (other.tag == "Item_Star02")
		{
			onGetItem_Star(other, 2);
		}
		else if (other.tag == "Item_Star03")
		{
			onGetItem_Star(other, 3);
		}
		else if (other.tag == "Item_Candy")
		{
			onGetItem_Candy(other);
		}
	}
	
	
	//------------------------------------------------------
	void onGetItem_Coin(Collider other)
	{
		// Inc Score -----
		Global.player.Inc_Score(10);	
		// Coin values scale together: plain is 10 points and 1 coin, green is 20 and 2, red is 40
		// and 4.
		Global.player.Inc_CoinCount(1);
		
		audioChannel.PlayOneShot(soundManager.coinSound) ;
		
		// The pickup is removed through the level maker, which receives the collider's GameObject.
		levelMaker.Remove_PlaformObject(other.gameObject);
	}	

	void onGetItem_CoinGreen(Collider other)
	{
		// Inc Score -----
		Global.player.Inc_Score(20);	
		Global.player.Inc_CoinCount(2);
		
		audioChannel.PlayOneShot(soundManager.coinSound) ;
		
		levelMaker.Remove_PlaformObject(other.gameObject);
	}	
	
	void onGetItem_CoinRed(Collider other)
	{
		// Inc Score -----
		Global.player.Inc_Score(40);	
		Global.player.Inc_CoinCount(4);
		
		audioChannel.PlayOneShot(soundManager.coinSound) ;
		
		levelMaker.Remove_PlaformObject(other.gameObject);
	}	
	
	void onGetItem_Candy(Collider other)
	{
		// Inc Score -----
		Global.player.Inc_Score(100);	
		
		audioChannel.PlayOneShot(soundManager.itemSound) ;
		
		levelMaker.Remove_PlaformObject(other.gameObject);
	
		// FX
		Instantiate(itemFx, transform.position, transform.rotation);
		
		// Candy is also counted in the game record, apart from score.
		GameRecord.Instance.Candy++;
	}	
	
	void onGetItem_Star(Collider other, int type)
	{
		// Inc Score -----
		Global.player.Inc_Score(100);	
		
		audioChannel.PlayOneShot(soundManager.itemSound);
		
		// FX
		Instantiate(itemFx, transform.position, transform.rotation);
		
		// The HUD records this star before the count is read below, so the count includes it. For
		// example, the first star gives a count of 1 and moves to slot 0 of _starSprite.
		_gameUIController.onGetItem_Star(type);
		
		
		// Fever starts when the HUD reports every star slot filled.
		if( _gameUIController.IsMax_StarItem() == true )
		{
			// Fever
			Global.player.onFever(  );
		}		
		
		int itemCount = _gameUIController.Get_StarItem_Count();
		
		// Item OFF
		GameObject itemBack = Helper.FindChild(other.gameObject, "Item_Back");
		// Stars are not removed through the level maker. Their back part is hidden and the object
		// flies to its HUD slot.
		Helper.SetActiveRecursively(itemBack, false);
		
		// Move to HUD
		Vector3 pos = _gameUIController._starSprite[itemCount-1].transform.position;
		// The star object must carry an Item component, or the call below has nothing to act on.
		Item itemLocal = other.gameObject.GetComponent<Item>();
		itemLocal.MoveToHud( pos );
	}	
	
	void onGetItem_Magnet (Collider other)
	{
		Player.isMagneticItem = true;
		Global.player.Inc_Score(100);	
		
		audioChannel.PlayOneShot(soundManager.itemSound) ;
		
		levelMaker.Remove_PlaformObject(other.gameObject);
	
		// FX
		Instantiate(itemFx2, transform.position, transform.rotation);
		ParticleSystem ps = magnetFx.GetComponent<ParticleSystem>();
		ps.Play();
		
		// re-Magnetic Item
		StopCoroutine("Wait_MagneticFx");
		// String-based StopCoroutine only stops coroutines started by the same string, so both
		// calls must keep this form. A second magnet with 3 seconds left restarts the full
		// duration.
		StartCoroutine("Wait_MagneticFx");
	}	
	
	void onGetItem_Dash (Collider other)
	{
		Player.isDashItem = true;
		Global.player.SetAutoTurn(true);
		Global.player.Inc_Score(100);	
		
		audioChannel.PlayOneShot(soundManager.itemSound) ;
		
		levelMaker.Remove_PlaformObject(other.gameObject);
	
		// FX
		Instantiate(itemFx, transform.position, transform.rotation);
		// Dash drives two effects: the legacy emitter on speedFx and the ParticleSystem on dashFx.
		// Wait_DashFx turns both off.
		speedFx.particleEmitter.emit = true;
		
		ParticleSystem ps = dashFx.GetComponent<ParticleSystem>();
		ps.Play();
		
		
		// re-Dash Item
		StopCoroutine("Wait_DashFx");
		StartCoroutine("Wait_DashFx");
	}	
	
	/// <summary>
	/// Sets the dash state without score, effects or a timer, so nothing here clears isDashItem
	/// afterwards.
	/// </summary>
	void onGetItem_Dash_Cheat (  )
	{
		Player.isDashItem = true;
		Global.player.SetAutoTurn(true);
	}	
	
	void onGetItem_Shield (Collider other)
	{
		// Shield pickup starts no timer, so the flag stays set until Off_ShieldItem is called.
		Player.isShieldItem = true;
		Global.player.Inc_Score(100);	
		
		
		audioChannel.PlayOneShot(soundManager.itemSound) ;
		
		levelMaker.Remove_PlaformObject(other.gameObject);
	
		// FX
		Instantiate(itemFx2, transform.position, transform.rotation);
		ParticleSystem ps = shieldFx.GetComponent<ParticleSystem>();
		ps.Play();
	}	
	
	public void onPickUp_Player ()
	{
		// Buys a dragon ride for 500 coins from GameRecord. With 650 coins, 150 remain. With 499,
		// or while already riding, nothing happens.
		DebugX.Log( "-----------------[PlayerItem] onPickUp_Player() " );
		
		// Dashing
		if( Global.player.isDragonItem == true)	return;
		
		if( GameRecord.Instance.Coin >= 500)
		{
			GameRecord.Instance.Coin = GameRecord.Instance.Coin - 500;
		}
		else
		{
			return;
		}
		
		// These flags are set only after payment succeeds.
		Global.player.isDragonItem = true;
		Global.player.SetAutoTurn(true);
		
		Global.player.onRide_Dragon(  );
		

		audioChannel.PlayOneShot(soundManager.dragonCry) ;

		dragonSpeedFx.particleEmitter.emit = true;
		
		// re-Dash Item
		StopCoroutine("Wait_DragonFx");
		StartCoroutine("Wait_DragonFx");
	}	
	
	public void Off_ShieldItem( )
	{
		Player.isShieldItem = false;
		
		//FX
		ParticleSystem ps = shieldFx.GetComponent<ParticleSystem>();
		ps.Stop();
	}
	
	IEnumerator Wait_DragonFx()
	{
		int itemLevel = GameRecord.Instance.equipItems[3];
		// equipItems slot 3 sets the dragon duration, slot 1 sets dash and slot 0 sets magnet.
		// Level 2 gives 8 + 4 = 12 seconds.
		int sec = 8 + (itemLevel*2);
		
		yield return new WaitForSeconds(sec);
		
		// 복귀 딜레이
		if( Global.playerHelper.isCenterCorrection == true)
			yield return new WaitForSeconds(0.8f);
		
		// The flag clears after the timed wait, plus 0.8 seconds more when center correction is
		// active.
		Global.player.isDragonItem = false;
		
		dragonSpeedFx.particleEmitter.emit = false;
		
		// 원래대로
		Global.player.onFall_Dragon(  );
	}	
	
	IEnumerator Wait_DashFx()
	{
		// Camera
		SimpleCamera simpleCamera = Global.mainCamera.GetComponent<SimpleCamera>();
		// The camera follows more tightly, at 0.15, during dash and is set back to 0.3 when the
		// dash ends. A restarted dash sets 0.15 again.
		simpleCamera.smoothTime = 0.15f;
		
		
		int itemLevel = GameRecord.Instance.equipItems[1];
		int sec = 8 + (itemLevel*2);
		
		yield return new WaitForSeconds(sec);
		
		Player.isDashItem = false;
		
		// FX
		ParticleSystem ps = dashFx.GetComponent<ParticleSystem>();
		ps.Stop();
		
		speedFx.particleEmitter.emit = false;
		
		// The player blinks as the dash ends.
		Global.player.onStart_Blink(  );
		
		// Camera
		simpleCamera.smoothTime = 0.3f;
	}	
	
	IEnumerator Wait_MagneticFx()
	{
		int itemLevel = GameRecord.Instance.equipItems[0];
		int sec = 8 + (itemLevel*2);
		
		yield return new WaitForSeconds(sec);
		
		Player.isMagneticItem = false;
	
		// FX
		ParticleSystem ps = magnetFx.GetComponent<ParticleSystem>();
		ps.Stop();
	}	
	
	IEnumerator Wait_ShieldFx()
	{
		// Shield duration is a fixed 8 seconds, not scaled by item level.
		yield return new WaitForSeconds(8.0f);
		
		Player.isShieldItem = false;
	
		// FX
		ParticleSystem ps = shieldFx.GetComponent<ParticleSystem>();
		ps.Stop();
	}	

    /// <summary>
    /// Stops the magnet, dash, shield and speed effects, but leaves dragonSpeedFx and every item
    /// flag as they are.
    /// </summary>
    public void AllOff_ParticleEffect()
    {
        // FX
        ParticleSystem ps = magnetFx.GetComponent<ParticleSystem>();
        ps.Stop();

        ps = dashFx.GetComponent<ParticleSystem>();
        ps.Stop();

        ps = shieldFx.GetComponent<ParticleSystem>();
        ps.Stop();

        speedFx.particleEmitter.emit = false;
    }	
}
