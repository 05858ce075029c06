/*
 * Keeps the player's saved progress and settings in Unity PlayerPrefs behind one lazily created
 * object. The constructor writes a default for each missing key, loads three item arrays and
 * counts the launch. The scalar properties then read and write PlayerPrefs directly on every
 * access, with nothing cached. The arrays live only in memory until Save or Reset writes them
 * back; both calls also flush everything set through the properties. Reset wipes all keys and
 * rebuilds the defaults by running the constructor again.
 */
using UnityEngine;

public class GameRecord {
	
	/// <summary>
	/// Backing field for Instance; it stays null until the first access.
	/// </summary>
	private static GameRecord instance;	
	/// <summary>
	/// Held only in memory; changes stay there until Save or Reset writes all three arrays back.
	/// </summary>
	public int[] boostItems;
	public int[] equipItems;
	public int[] playerItems;
	
	private GameRecord() {
		// Becomes true if any key below was missing, so a fresh install gets one flush at the end.
		// A normal launch with every key present writes nothing here.
		bool flagInitAllKeys = false;

		if(!PlayerPrefs.HasKey ("IsTutorialComplete")) {
			PlayerPrefs.SetInt("IsTutorialComplete", 0);
			flagInitAllKeys = true;			
		}
		if(!PlayerPrefs.HasKey ("IsPlayServiceConnect")) {
			PlayerPrefs.SetInt("IsPlayServiceConnect", 0);
			flagInitAllKeys = true;			
		}
		if(!PlayerPrefs.HasKey ("IsPushNotify")) {
			PlayerPrefs.SetInt("IsPushNotify", 1);		//1:on 0:off	預設開啟
			flagInitAllKeys = true;			
		}
		if(!PlayerPrefs.HasKey ("IsMusic")) {
			PlayerPrefs.SetFloat("IsMusic", 1.0f);		//1:on 0:off	預設開啟
			flagInitAllKeys = true;			
		}
		if(!PlayerPrefs.HasKey ("IsSound")) {
			PlayerPrefs.SetFloat("IsSound", 1.0f);		//1:on 0:off	預設開啟
			flagInitAllKeys = true;			
		}
		if(!PlayerPrefs.HasKey ("IsTutorialStart")) {
			PlayerPrefs.SetInt("IsTutorialStart", 1);		//1:on 0:off	預設開啟, 剛安裝時會有教學
			flagInitAllKeys = true;			
		}
		if(!PlayerPrefs.HasKey ("Level")) {
			PlayerPrefs.SetInt("Level", 1);
			flagInitAllKeys = true;			
		}
		if(!PlayerPrefs.HasKey ("Coin")) {
			PlayerPrefs.SetInt("Coin", 0);
			flagInitAllKeys = true;			
		}
		if(!PlayerPrefs.HasKey ("Candy")) {
			PlayerPrefs.SetInt("Candy", 0);
			flagInitAllKeys = true;			
		}
		if(!PlayerPrefs.HasKey ("Life")) {
			PlayerPrefs.SetInt("Life", 5);
			flagInitAllKeys = true;			
		}
		if(!PlayerPrefs.HasKey ("SelectPlayer")) {
			PlayerPrefs.SetInt("SelectPlayer", 0);
			flagInitAllKeys = true;			
		}

		// Reads the stored arrays, passing 0 and the lengths 10, 20 and 30 for use when nothing is
		// stored under the key.
		boostItems = PlayerPrefsX.GetIntArray("BoostItems", 0, 10);
		equipItems = PlayerPrefsX.GetIntArray("EquipItems", 0, 20);
		playerItems = PlayerPrefsX.GetIntArray("PlayerItems", 0, 30);
		// Forces entry 0 to 1 on every construction, whatever was stored, so that index is always
		// marked as held. It is persisted only by a later Save or Reset.
		playerItems[0] = 1;

		if(!PlayerPrefs.HasKey ("BestScore")) {
			PlayerPrefs.SetInt("BestScore", 0);
			flagInitAllKeys = true;			
		}
		if(!PlayerPrefs.HasKey ("BestDistance")) {
			PlayerPrefs.SetInt("BestDistance", 0);
			flagInitAllKeys = true;			
		}
		if(!PlayerPrefs.HasKey ("BestCoin")) {
			PlayerPrefs.SetInt("BestCoin", 0);
			flagInitAllKeys = true;			
		}
		if(!PlayerPrefs.HasKey ("AppStartCount")) {
			PlayerPrefs.SetInt("AppStartCount", 0);
			flagInitAllKeys = true;			
		}
		if(!PlayerPrefs.HasKey ("TotalDistance")) {
			PlayerPrefs.SetInt("TotalDistance", 0);
			flagInitAllKeys = true;			
		}
		if(!PlayerPrefs.HasKey ("TotalCoin")) {
			PlayerPrefs.SetInt("TotalCoin", 0);
			flagInitAllKeys = true;			
		}
		if(!PlayerPrefs.HasKey ("TotalCandy")) {
			PlayerPrefs.SetInt("TotalCandy", 0);
			flagInitAllKeys = true;			
		}
		if(!PlayerPrefs.HasKey ("TotalGamePlay")) {
			PlayerPrefs.SetInt("TotalGamePlay", 0);
			flagInitAllKeys = true;			
		}
		if(!PlayerPrefs.HasKey ("Cheat_SuperMode")) {
			PlayerPrefs.SetInt("Cheat_SuperMode", 0);
			flagInitAllKeys = true;			
		}
		if(!PlayerPrefs.HasKey ("Cheat_ShowAd")) {
			PlayerPrefs.SetInt("Cheat_ShowAd", 1);
			flagInitAllKeys = true;			
		}
		
		if(flagInitAllKeys) {
			PlayerPrefs.Save();
		}

		// Goes through the property, so it reads and rewrites the key: on a first launch the
		// seeded 0 becomes 1. This runs after the Save above, so the constructor does not flush
		// the new count.
		AppStartCount++;
	}
	
	/// <summary>
	/// The first access runs the constructor, which seeds keys and bumps AppStartCount once; every
	/// later access returns the same object.
	/// </summary>
	public  static GameRecord Instance {
	    get {
			if(instance == null) {
				instance = new GameRecord();
			}
			return instance;
		}
 	}
	
	public void Reset(){
        DebugX.Log("[GameRecord] Reset() ");	
		// Removes every key, then seeds the first-launch defaults again (Life 5, IsMusic 1, ...);
		// the instance and its arrays are kept.
		PlayerPrefs.DeleteAll();
		// Called only for its side effects. After DeleteAll it reseeds every default and raises
		// AppStartCount from 0 to 1. The object it builds is discarded.
		new GameRecord();
		// ---------------------------------------
		// reset all item
		for(int i = 0 ; i < playerItems.Length ; i++) {			
			playerItems[i] = 0;
		}
		for(int i = 0 ; i < equipItems.Length ; i++) {			
			equipItems[i] = 0;
		}
		for(int i = 0 ; i < boostItems.Length ; i++) {			
			boostItems[i] = 0;
		}
		playerItems[0] = 1;
		// ---------------------------------------
		PlayerPrefsX.SetIntArray("BoostItems", boostItems);
		PlayerPrefsX.SetIntArray("EquipItems", equipItems);
		PlayerPrefsX.SetIntArray("PlayerItems", playerItems);
        PlayerPrefs.Save();				
		DebugX.Log("[GameRecord] Coin = " + Coin);
    }
	
	/// <summary>
	/// Writes the three in-memory arrays, then flushes PlayerPrefs. That flush also persists every
	/// value set through the properties since the last PlayerPrefs.Save.
	/// </summary>
	public void Save(){		
        DebugX.Log("[GameRecord] Save() ");	
		PlayerPrefsX.SetIntArray("BoostItems", boostItems);
		PlayerPrefsX.SetIntArray("EquipItems", equipItems);
		PlayerPrefsX.SetIntArray("PlayerItems", playerItems);
        PlayerPrefs.Save();				
	}
	
	public void Load(){
	}

    /// <summary>
    /// Each property below passes straight through to one PlayerPrefs key, with no caching and no
    /// range check. Setters write without flushing, so values are saved with the next
    /// PlayerPrefs.Save call.
    /// </summary>
    public int IsTutorialComplete {
		get {
            return PlayerPrefs.GetInt("IsTutorialComplete");
		}
		set {
			PlayerPrefs.SetInt("IsTutorialComplete", value);
		}
	}

    public int IsPlayServiceConnect {
		get {
            return PlayerPrefs.GetInt("IsPlayServiceConnect");
		}
		set {
			PlayerPrefs.SetInt("IsPlayServiceConnect", value);
		}
	}
	
    /// <summary>
    /// Float key seeded to 1.0; the setter stores any float it is given, not only 0 and 1.
    /// </summary>
    public float IsMusic {
		get {
            return PlayerPrefs.GetFloat("IsMusic");
		}
		set {
			PlayerPrefs.SetFloat("IsMusic", value);
		}
	}

    public float IsSound {
		get {
            return PlayerPrefs.GetFloat("IsSound");
		}
		set {
			PlayerPrefs.SetFloat("IsSound", value);
		}
	}

	public int IsTutorialStart {
		get {
			return PlayerPrefs.GetInt ("IsTutorialStart");
		}
		set {
			PlayerPrefs.SetInt ("IsTutorialStart", value);
		}
	}
	
	
    public int IsPushNotify {
		get {
            return PlayerPrefs.GetInt("IsPushNotify");
		}
		set {
			PlayerPrefs.SetInt("IsPushNotify", value);
		}
	}

    public int Level {
		get {
            return PlayerPrefs.GetInt("Level");
		}
		set {
			PlayerPrefs.SetInt("Level", value);
		}
	}
    public int Coin {
		get {
            return PlayerPrefs.GetInt("Coin");
		}
		set {
			PlayerPrefs.SetInt("Coin", value);
		}
	}
	public int Candy {
		get {
			return PlayerPrefs.GetInt("Candy");
		}
		set {
			PlayerPrefs.SetInt("Candy", value);
		}
	}	
	public int Life {
		get {
			return PlayerPrefs.GetInt("Life");
		}
		set {
			PlayerPrefs.SetInt("Life", value);
		}
	}
	public int SelectPlayer {
		get {
			return PlayerPrefs.GetInt("SelectPlayer");
		}
		set {
			PlayerPrefs.SetInt("SelectPlayer", value);
		}
	}

    public int BestScore {
		get {
            return PlayerPrefs.GetInt("BestScore");
		}
		set {
			PlayerPrefs.SetInt("BestScore", value);
		}
	}
    public int BestDistance {
		get {
            return PlayerPrefs.GetInt("BestDistance");
		}
		set {
			PlayerPrefs.SetInt("BestDistance", value);
		}
	}
    public int BestCoin {
		get {
            return PlayerPrefs.GetInt("BestCoin");
		}
		set {
			PlayerPrefs.SetInt("BestCoin", value);
		}
	}

    public int AppStartCount {
		get {
            return PlayerPrefs.GetInt("AppStartCount");
		}
		set {
			PlayerPrefs.SetInt("AppStartCount", value);
		}
	}

    /// <summary>
    /// The constructor never seeds this key, so the getter returns PlayerPrefs' fallback of 0 until
    /// the setter writes it. After Reset it is absent again.
    /// </summary>
    public float TotalPlayTime {
		get {
            return PlayerPrefs.GetFloat("TotalPlayTime");
		}
		set {
			PlayerPrefs.SetFloat("TotalPlayTime", value);
		}
	}

	 public int TotalGamePlay {
		get {
			return PlayerPrefs.GetInt("TotalGamePlay");
		}
		set {
			PlayerPrefs.SetInt("TotalGamePlay", value);
		}
	}

	
    public int TotalDistance {
		get {
            return PlayerPrefs.GetInt("TotalDistance");
		}
		set {
			PlayerPrefs.SetInt("TotalDistance", value);
		}
	}
	/// <summary>
	/// Like TotalPlayTime, this key and the counters down to SuperHeadStartCount are never seeded.
	/// Reads give 0 until a setter writes them.
	/// </summary>
	public int TotalScore {
		get {
			return PlayerPrefs.GetInt("TotalScore");
		}
		set {
			PlayerPrefs.SetInt("TotalScore", value);
		}
	}
    public int TotalCoin {
		get {
            return PlayerPrefs.GetInt("TotalCoin");
		}
		set {
			PlayerPrefs.SetInt("TotalCoin", value);
		}
	}
	public int TotalCandy {
		get {
			return PlayerPrefs.GetInt("TotalCandy");
		}
		set {
			PlayerPrefs.SetInt("TotalCandy", value);
		}
	}

	public int TotalJump {
		get {
			return PlayerPrefs.GetInt("TotalJump");
		}
		set {
			PlayerPrefs.SetInt("TotalJump", value);
		}
	}

	public int TotalSlide {
		get {
			return PlayerPrefs.GetInt("TotalSlide");
		}
		set {
			PlayerPrefs.SetInt("TotalSlide", value);
		}
	}
	public int ResurrectCount {
		get {
			return PlayerPrefs.GetInt("ResurrectCount");
		}
		set {
			PlayerPrefs.SetInt("ResurrectCount", value);
		}
	}
	public int HeadStartCount {
		get {
			return PlayerPrefs.GetInt("HeadStartCount");
		}
		set {
			PlayerPrefs.SetInt("HeadStartCount", value);
		}
	}
	public int SuperHeadStartCount {
		get {
			return PlayerPrefs.GetInt("SuperHeadStartCount");
		}
		set {
			PlayerPrefs.SetInt("SuperHeadStartCount", value);
		}
	}  
	/// <summary>
	/// Seeded to 0, while Cheat_ShowAd below is seeded to 1. A fresh install or a Reset therefore
	/// starts with this flag at 0 and Cheat_ShowAd at 1.
	/// </summary>
	public int Cheat_SuperMode {
		get {
			return PlayerPrefs.GetInt("Cheat_SuperMode");
		}
		set {
			PlayerPrefs.SetInt("Cheat_SuperMode", value);
		}
	}
	public int Cheat_ShowAd {
		get {
			return PlayerPrefs.GetInt("Cheat_ShowAd");
		}
		set {
			PlayerPrefs.SetInt("Cheat_ShowAd", value);
		}
	}
}
