using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using BlockType = Platform.BlockType;

/// <summary>
/// Lays the track: a chain of pooled platform blocks ahead of the control player, despawned behind
/// it. Queued fixed blocks (the tutorial's) come before random ones. Also owns the stage number
/// and which character is the active player.
/// </summary>
public class LevelMaker : MonoBehaviour
{
	#region Constants
	const float BLOCK_LENGTH = 10f;
	const float OBJECT_HEIGHT = 1f;
	const int BLOCKS_AHEAD = 6;
	const int BLOCKS_BEHIND = 2;
	// At least this many straight blocks between two turns, so the live track never crosses itself.
	const int TURN_GAP = 3;
	// No turn before this block of a stage (z 86): the dragon head start, offered until 5.3 s into
	// the run, sets off from the first corridor (x 0, heading z), where Player and PlayerHelper put it.
	const int FIRST_TURN_BLOCK = 9;
	// A warp gate after this many random blocks of one stage.
	const int WARP_BLOCKS = 30;
	const int LAST_STAGE = 3;
	public const int FEVER_STAGE = 4;

	// Headings 0-3 are the yaw angles 0, 90, 180 and 270; the right of heading h is heading h+1.
	static readonly Vector3[] DIRS = { new Vector3(0f, 0f, 1f), new Vector3(1f, 0f, 0f), new Vector3(0f, 0f, -1f), new Vector3(-1f, 0f, 0f) };
	static readonly float[] LANES = { -1.5f, 0f, 1.5f };
	// The start block holds both the run's start pose (z -5.95) and the origin a stage starts from.
	static readonly Vector3 START_POS = new Vector3(0f, 0f, -4f);
	#endregion

	#region Prefabs (filled by the scene)
	/// <summary>The characters 0-4; the active one is Global.player, the others are hidden.</summary>
	public GameObject[] players;

	/// <summary>One block per Platform.BlockType, indexed by the type; each carries a Platform.</summary>
	public Transform[] blockPrefabs;

	public Transform coinPrefab;
	public Transform coinGreenPrefab;
	public Transform coinRedPrefab;
	public Transform candyPrefab;
	public Transform[] starPrefabs;		// Item_Star01, 02, 03
	public Transform magnetPrefab;
	public Transform speedPrefab;
	public Transform shieldPrefab;
	public Transform jumpPadPrefab;

	public Transform enemyPrefab;
	public Transform golemPrefab;
	public Transform obstaclePrefab;
	public Transform pillarPrefab;		// stage03_obj05, breaks in a super state
	public Transform dogPrefab;			// stage03_obj07, breaks in a super state

	public Transform turnTriggerPrefab;		// tagged per turn block: Turning, Turning Left, Turning Right
	public Transform pendingTriggerPrefab;	// named per turn block: PendingInput(Left/Right) Trigger
	public Transform warpGatePrefab;
	public Transform deadZonePrefab;
	#endregion

	public int curStageNum = 1;
	public int _oldStageNum = 1;
	/// <summary>True while the control player is on a both-way block it has not turned at yet.</summary>
	public bool _isState_TurnT = false;

	PoolManager poolManager;

	List<Platform> _blocks = new List<Platform>();
	List<BlockType> _fixedBlockList = new List<BlockType>();
	Platform _curBlock;
	Platform _turnTBlock;		// the both-way block the chain waits at
	Vector3 _nextPos;
	int _nextDir;
	int _sinceTurn;
	int _stageBlockCount;

	#region Life cycle
	void Awake()
	{
		Global.levelMaker = this;
	}

	void Start()
	{
		DebugX.Log("[LevelMaker] Start()");

		GameObject goPoolManager = GameObject.Find("PoolManager");
		poolManager = goPoolManager.GetComponent<PoolManager>();

		onChange_Player(GameRecord.Instance.SelectPlayer);
		Reset();
	}

	void Update()
	{
		Update_CurBlock();
		Update_Track();
	}

	/// <summary>
	/// Clears the track and lays the start again, back at the first stage with no queued blocks.
	/// </summary>
	public void Reset()
	{
		DebugX.Log("[LevelMaker] Reset()");

		curStageNum = 1;
		_oldStageNum = 1;
		_fixedBlockList.Clear();

		Clear_Track();
		Lay_Start();
	}
	#endregion

	#region Player
	/// <summary>
	/// Makes character index the active player in the place of the one before; the others are
	/// hidden.
	/// </summary>
	public void onChange_Player(int index)
	{
		DebugX.Log("[LevelMaker] onChange_Player() = " + index);

		GameObject goNew = players[index];
		GameObject goOld = null;
		if (Global.player != null)
			goOld = Global.player.gameObject;

		for (int i = 0; i < players.Length; i++)
		{
			if (i != index)
				players[i].SetActive(false);
		}

		if (goOld != null && goOld != goNew)
		{
			goNew.transform.position = goOld.transform.position;
			goNew.transform.rotation = goOld.transform.rotation;
		}
		goNew.SetActive(true);

		Global.player = goNew.GetComponent<Player>();
		Global.selectPlayer = index;
		GameRecord.Instance.SelectPlayer = index;
		Global.cameraScript.whoToLookAt = goNew.transform;
	}
	#endregion

	#region Stage
	/// <summary>
	/// Moves the player back to the origin and builds stage x there. Entering the fever stage
	/// remembers the stage to return to in _oldStageNum.
	/// </summary>
	public void onChange_Stage(int x)
	{
		DebugX.Log("[LevelMaker] onChange_Stage() = " + x);

		if (x == FEVER_STAGE && curStageNum != FEVER_STAGE)
			_oldStageNum = curStageNum;
		curStageNum = x;

		Global.player.Reset_OriginPosition();

		Clear_Track();
		Lay_Start();
	}

	/// <summary>
	/// Rebuilds stage x at the start point, where the revived player stands.
	/// </summary>
	public void onChange_StageContinue(int x)
	{
		DebugX.Log("[LevelMaker] onChange_StageContinue() = " + x);

		curStageNum = x;

		Clear_Track();
		Lay_Start();
	}

	/// <summary>
	/// Passing a warp gate moves to the next stage, after the last back to the first.
	/// </summary>
	public void onWarpGate()
	{
		int next = curStageNum + 1;
		if (next > LAST_STAGE)
			next = 1;

		onChange_Stage(next);
	}
	#endregion

	#region Fixed blocks
	public void Add_FixedBlock(BlockType type)
	{
		_fixedBlockList.Add(type);
	}

	public void Clear_FixedBlockList()
	{
		_fixedBlockList.Clear();
	}
	#endregion

	#region Turns
	public bool Check_TurnBlock()
	{
		Platform p = Update_CurBlock();
		return p != null && Is_TurnType(p._blockType);
	}

	public BlockType GetCurrent_TurnBlockType()
	{
		Update_CurBlock();
		if (_curBlock == null)
			return BlockType.BT_NORMAL;

		return _curBlock._blockType;
	}

	/// <summary>
	/// The lateral centre, in the axes of the heading after turning _dir, of the corridor leaving
	/// the current turn block.
	/// </summary>
	public float Get_CenterPosX_Of_TurnBlock(string _dir)
	{
		int h = Turn_Heading(_curBlock._blockDirection, _dir);
		return Flat_Dot(_curBlock.transform.position, DIRS[(h + 1) % 4]);
	}

	/// <summary>
	/// Carries the track on from the both-way block in the direction the player took.
	/// </summary>
	public void ReturnTo_State_NotTurnT(string _dir)
	{
		DebugX.Log("[LevelMaker] ReturnTo_State_NotTurnT() = " + _dir);

		_isState_TurnT = false;
		if (_turnTBlock == null)
			return;

		_nextDir = Turn_Heading(_turnTBlock._blockDirection, _dir);
		_nextPos = _turnTBlock.transform.position + DIRS[_nextDir] * BLOCK_LENGTH;
		_turnTBlock = null;

		Update_Track();
	}

	static bool Is_TurnType(BlockType type)
	{
		return type == BlockType.BT_LEFT_TURN || type == BlockType.BT_RIGHT_TURN || type == BlockType.BT_BOTH_TURN;
	}

	static int Turn_Heading(int heading, string _dir)
	{
		if (_dir == "Left")
			return (heading + 3) % 4;
		if (_dir == "Right")
			return (heading + 1) % 4;
		return heading;
	}
	#endregion

	#region Platform objects
	/// <summary>
	/// Despawns a picked-up or smashed object and takes it off its platform.
	/// </summary>
	public void Remove_PlaformObject(GameObject o)
	{
		for (int i = 0; i < _blocks.Count; i++)
			_blocks[i].RemoveObject(o);

		poolManager.Despawn(o.transform);
	}
	#endregion

	#region Track
	/// <summary>
	/// The block under the control player (player or dragon), ignoring height; null when off the track.
	/// </summary>
	Platform Find_Block()
	{
		if (Global.player == null)
			return null;

		Vector3 pos = Global.player.GetControlPlayer().transform.position;
		float half = BLOCK_LENGTH * 0.5f;
		for (int i = 0; i < _blocks.Count; i++)
		{
			Platform p = _blocks[i];
			Vector3 d = pos - p.transform.position;
			int h = p._blockDirection;
			if (Mathf.Abs(Flat_Dot(d, DIRS[h])) <= half && Mathf.Abs(Flat_Dot(d, DIRS[(h + 1) % 4])) <= half)
				return p;
		}
		return null;
	}

	Platform Update_CurBlock()
	{
		Platform p = Find_Block();
		if (p != null)
		{
			_curBlock = p;
			p.isUsed = true;
			if (p == _turnTBlock)
				_isState_TurnT = true;
		}
		return p;
	}

	/// <summary>
	/// Keeps BLOCKS_AHEAD blocks past the current one (the chain waits at an unresolved both-way
	/// block) and despawns those more than BLOCKS_BEHIND behind it.
	/// </summary>
	void Update_Track()
	{
		int idx = _blocks.IndexOf(_curBlock);
		if (idx < 0)
			idx = 0;

		while (_turnTBlock == null && _blocks.Count - 1 - idx < BLOCKS_AHEAD)
			Lay_Block(Next_BlockType());

		while (idx > BLOCKS_BEHIND)
		{
			poolManager.Despawn(_blocks[0].transform);
			_blocks.RemoveAt(0);
			_blocks[0]._preBlock = null;
			idx--;
		}
	}

	void Clear_Track()
	{
		for (int i = 0; i < _blocks.Count; i++)
			poolManager.Despawn(_blocks[i].transform);

		_blocks.Clear();
		_curBlock = null;
		_turnTBlock = null;
		_isState_TurnT = false;
	}

	/// <summary>
	/// Two empty blocks from the start point along +z, then the blocks ahead.
	/// </summary>
	void Lay_Start()
	{
		_nextPos = START_POS;
		_nextDir = 0;
		_sinceTurn = TURN_GAP - FIRST_TURN_BLOCK;
		_stageBlockCount = 0;

		Lay_Block(BlockType.BT_EMPTY);
		Lay_Block(BlockType.BT_EMPTY);
		_curBlock = _blocks[0];

		Update_Track();
	}

	/// <summary>
	/// The first queued fixed block, or else a random one for the stage: coins only in fever, a
	/// warp gate every WARP_BLOCKS blocks, turns no closer than TURN_GAP.
	/// </summary>
	BlockType Next_BlockType()
	{
		if (_fixedBlockList.Count > 0)
		{
			BlockType fixedType = _fixedBlockList[0];
			_fixedBlockList.RemoveAt(0);
			return fixedType;
		}

		if (curStageNum == FEVER_STAGE)
			return BlockType.BT_COIN;

		if (_stageBlockCount >= WARP_BLOCKS)
		{
			_stageBlockCount = 0;
			return BlockType.BT_WARP;
		}
		_stageBlockCount++;

		int r = Random.Range(0, 100);
		if (_sinceTurn >= TURN_GAP && r < 18)
		{
			if (r < 7) return BlockType.BT_LEFT_TURN;
			if (r < 14) return BlockType.BT_RIGHT_TURN;
			return BlockType.BT_BOTH_TURN;
		}
		if (r < 40) return BlockType.BT_COIN;
		if (r < 65) return BlockType.BT_OBSTACLE;
		if (r < 90) return BlockType.BT_NORMAL;
		return BlockType.BT_EMPTY;
	}

	/// <summary>
	/// A tutorial turn block works as the plain turn block of its side.
	/// </summary>
	static BlockType Get_BlockKind(BlockType type)
	{
		if (type == BlockType.BT_TUTOR_TURN_LEFT) return BlockType.BT_LEFT_TURN;
		if (type == BlockType.BT_TUTOR_TURN_RIGHT) return BlockType.BT_RIGHT_TURN;
		if (type == BlockType.BT_TUTOR_TURN_BOTH) return BlockType.BT_BOTH_TURN;
		return type;
	}

	void Lay_Block(BlockType type)
	{
		Transform t = poolManager.Spawn(blockPrefabs[(int)type], _nextPos, Quaternion.Euler(0f, 90f * _nextDir, 0f));
		Platform p = t.GetComponent<Platform>();
		p._blockType = Get_BlockKind(type);
		p._blockDirection = _nextDir;

		if (_blocks.Count > 0)
		{
			Platform last = _blocks[_blocks.Count - 1];
			last._nextBlock = t.gameObject;
			p._preBlock = last.gameObject;
		}
		_blocks.Add(p);

		Fill_Block(p, type);
		p.Remove_CloseCoin();

		if (p._blockType == BlockType.BT_LEFT_TURN)
			_nextDir = (_nextDir + 3) % 4;
		else if (p._blockType == BlockType.BT_RIGHT_TURN)
			_nextDir = (_nextDir + 1) % 4;
		else if (p._blockType == BlockType.BT_BOTH_TURN)
			_turnTBlock = p;

		_nextPos = t.position + DIRS[_nextDir] * BLOCK_LENGTH;
		_sinceTurn = Is_TurnType(p._blockType) ? 0 : _sinceTurn + 1;
	}
	#endregion

	#region Block contents
	void Fill_Block(Platform p, BlockType type)
	{
		float lane = LANES[Random.Range(0, 3)];

		switch (type)
		{
		case BlockType.BT_COIN:
			if (curStageNum == FEVER_STAGE)
			{
				Transform[] coins = { coinPrefab, coinGreenPrefab, coinRedPrefab };
				for (int i = 0; i < LANES.Length; i++)
					Put_CoinLine(p, LANES[i], coins[Random.Range(0, 3)]);
			}
			else
				Put_CoinLine(p, lane, coinPrefab);
			break;
		case BlockType.BT_OBSTACLE:
			Put(p, Get_StageHazard(), lane, 0f);
			Put_CoinLine(p, LANES[Random.Range(0, 3)], coinPrefab);
			break;
		case BlockType.BT_NORMAL:
			Put_CoinLine(p, lane, coinPrefab);
			Put(p, Get_RandomItem(), LANES[Random.Range(0, 3)], 2f);
			break;
		case BlockType.BT_LEFT_TURN:
		case BlockType.BT_RIGHT_TURN:
		case BlockType.BT_BOTH_TURN:
		case BlockType.BT_TUTOR_TURN_LEFT:
		case BlockType.BT_TUTOR_TURN_RIGHT:
		case BlockType.BT_TUTOR_TURN_BOTH:
			Put_TurnTriggers(p, type);
			break;
		case BlockType.BT_WARP:
			Put(p, warpGatePrefab, 0f, 0f);
			break;
		case BlockType.BT_TUTOR_JUMP:
			Put(p, obstaclePrefab, 0f, 0f);
			break;
		case BlockType.BT_TUTOR_TILT_LEFT:
			Put_CoinLine(p, LANES[0], coinPrefab);
			break;
		case BlockType.BT_TUTOR_TILT_RIGHT:
			Put_CoinLine(p, LANES[2], coinPrefab);
			break;
		case BlockType.BT_TUTOR_COLLECT_STAR:
			Put(p, starPrefabs[0], 0f, 0f);
			break;
		}
	}

	/// <summary>
	/// The turn trigger at the centre, the pending-input trigger at the entry and a dead zone at
	/// the far edge for a runner who does not turn.
	/// </summary>
	void Put_TurnTriggers(Platform p, BlockType type)
	{
		string turnTag = "Turning";
		if (p._blockType == BlockType.BT_LEFT_TURN)
			turnTag = "Turning Left";
		else if (p._blockType == BlockType.BT_RIGHT_TURN)
			turnTag = "Turning Right";

		string pendingName = "PendingInput Trigger";
		if (type == BlockType.BT_TUTOR_TURN_LEFT)
			pendingName = "PendingInputLeft Trigger";
		else if (type == BlockType.BT_TUTOR_TURN_RIGHT)
			pendingName = "PendingInputRight Trigger";

		Put(p, turnTriggerPrefab, 0f, 0f).tag = turnTag;
		Put(p, pendingTriggerPrefab, 0f, -BLOCK_LENGTH * 0.5f).name = pendingName;
		Put(p, deadZonePrefab, 0f, BLOCK_LENGTH * 0.5f);
	}

	Transform Get_StageHazard()
	{
		int r = Random.Range(0, 3);
		if (curStageNum == 2)
			return r == 0 ? obstaclePrefab : golemPrefab;
		if (curStageNum == 3)
			return r == 0 ? obstaclePrefab : (r == 1 ? pillarPrefab : dogPrefab);
		return r == 0 ? obstaclePrefab : enemyPrefab;
	}

	Transform Get_RandomItem()
	{
		switch (Random.Range(0, 10))
		{
		case 0: return magnetPrefab;
		case 1: return speedPrefab;
		case 2: return shieldPrefab;
		case 3: return candyPrefab;
		case 4:
		case 5: return starPrefabs[Random.Range(0, starPrefabs.Length)];
		case 6: return jumpPadPrefab;
		default: return Get_StageHazard();
		}
	}

	void Put_CoinLine(Platform p, float side, Transform prefab)
	{
		for (float ahead = -4f; ahead <= 4f; ahead += 2f)
			Put(p, prefab, side, ahead);
	}

	/// <summary>
	/// Spawns prefab on block p, side units right of its centre line and ahead units along it,
	/// named as a clone of the prefab and registered on the platform.
	/// </summary>
	GameObject Put(Platform p, Transform prefab, float side, float ahead)
	{
		int h = p._blockDirection;
		Vector3 pos = p.transform.position + DIRS[(h + 1) % 4] * side + DIRS[h] * ahead + Vector3.up * OBJECT_HEIGHT;
		Transform t = poolManager.Spawn(prefab, pos, p.transform.rotation);
		t.name = prefab.name + "(Clone)";
		p.AddObject(t.gameObject);
		return t.gameObject;
	}

	static float Flat_Dot(Vector3 a, Vector3 b)
	{
		return a.x * b.x + a.z * b.z;
	}
	#endregion
}
