/*
 * Builds a side-scrolling level as data, then streams it into the scene around the camera. Start
 * clones template land pieces, whose LandTideScript width and height drive all layout.
 * createSetupMap then fills arrLandInfo and arrLandInfoT with ground records, and fills Vector3
 * lists with spawn points for enemies, traps, crates, pillars and a boss. FixedUpdate calls
 * updateShowLand, which instantiates whatever enters a window around the camera and destroys or
 * pools what falls behind it. Spawn points use z as a state flag: 0 pending, 0.5 upper crate, 1
 * already drawn. Enemies are reused through per-type pools keyed by MoTaVatThe.enemyLoai.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Scene singleton that owns both the generated map data and the objects drawn from it. indexMap1,
/// modelGame and the other static fields keep their values across scene loads. Whatever they hold
/// when Start runs decides which map is built, which enemy types are pooled and whether a boss
/// point is queued.
/// </summary>
public class CreateMapDuoiDat : MonoBehaviour
{
	/// <summary>
	/// Selects the map layout. Values 0 and 1 take the generated-ground path with obstacles and a
	/// ground-extending boss area. Values 2 to 5 only get enemy and boss points, and updateShowLand
	/// draws ground and obstacles only for 0 and 1. Any other value matches no branch in
	/// createSetupMap.
	/// </summary>
	static public int indexMap1;
	/// <summary>
	/// Only END_GAME makes createSetupMap queue a boss point. For maps 0 and 1 it also publishes
	/// the generated length to ControlCreate.rangeMap; the other modes skip both.
	/// </summary>
	public static MODEL_GAME modelGame = MODEL_GAME.END_GAME;
	public static int indexCountKill = 10;
	public static int indexCountTime = 180;
	
	public static int lvMap = 1;
	
	/// <summary>
	/// Its x position anchors the streaming window in updateShowLand and createLandBossDiBo. If it
	/// is null, updateShowLand collapses the window to the single point x 0, so only records
	/// touching x 0 are drawn and anything left of 0 is removed.
	/// </summary>
	public Camera camera;
	/// <summary>
	/// Fetched in Start from the camera. Its nativeResolutionWidth is divided by 100 to give the
	/// visible width in world units, e.g. 1136 becomes 11.36.
	/// </summary>
	private tk2dCamera tk2dCameraO;
	
	/// <summary>
	/// X of the first enemy point in createRdEnemy and createRdEnemyMapHon2. Points start here
	/// rather than at 0, so the opening stretch has no enemies.
	/// </summary>
	public float rangeEnemyStart = 8.0f; //tao quai
	/// <summary>
	/// Overwritten from ControlCreate.rangeMap at the start of createSetupMap. Each generator in
	/// the chain stops adding ground once countWidthMap reaches this value, and createLandTren uses
	/// it as its end too.
	/// </summary>
	public float rangeMap = 500;
	/// <summary>
	/// Initial value of countWidthMap, i.e. the X at which the first ground piece is placed.
	/// </summary>
	public float rangeStart = 0;
	/// <summary>
	/// Extra distance behind the camera, on top of one flat-piece width, that drawn objects survive
	/// before updateShowLand destroys or pools them.
	/// </summary>
	public float rangeMinShow;
	/// <summary>
	/// Extra distance past the right screen edge at which objects are already created, so they
	/// exist before they scroll into view.
	/// </summary>
	public float rangeTaoTruoc = 5; 
	public float maxRageTowPrefab = 100;
	public float minRageTowPrefab;
	public float rangeHeightTowPrefab = 50;
	
	/// <summary>
	/// Parent of every ground piece, obstacle and enemy this class creates. Its z is added to each
	/// object's own prefab z when positioning, so depth order follows the parent.
	/// </summary>
	public GameObject parentLandTide;
	
	/// <summary>
	/// Lowest and highest tier createRandomMap moves between. With the defaults 0 and 1, the ground
	/// simply alternates: it always climbs from tier 0 and always descends from tier 1. The
	/// two-tier step then can never happen, because it needs a gap of more than one tier.
	/// </summary>
	public int minTang = 0;
	public int maxTang = 1;
	
	/// <summary>
	/// Direction of the tier step in createRandomMap; it is set again before every use, so its
	/// stored value only matters between calls.
	/// </summary>
	public bool checkUpTang = true;
	/// <summary>
	/// Current ground tier, kept across calls. createRandomMap raises and lowers it and brings it
	/// back to 0 before finishing, unless it stops early at rangeMap. createLandBossDiBo reads it
	/// to choose the type and height of the pieces it appends.
	/// </summary>
	public int indexTang = 0;
	
	/// <summary>
	/// These three fields set the length of each flat run in createRandomMap. Range(0, 20 / 10)
	/// yields 0 or 1, so a run is (0 + 1) * 10 = 10 or (1 + 1) * 10 = 20 pieces.
	/// indexNhayLandRdLand must not be 0, since it divides an int.
	/// </summary>
	public int maxIndexLandAfterRdLand = 20;
	public int minIndexLandAfterRdLand = 10;
	public int indexNhayLandRdLand = 10;
	
	const int LEN_THUONG = 0;
	const int LEN = 1;
	const int LEN_LEN = 2;
	const int XUONG = 3;
	const int XUONG_XUONG = 4;
	public float maxHeightRdMap = 600;
	/// <summary>
	/// Percent chance, rolled only at the lowest or highest tier, of stepping two tiers at once
	/// when at least two tiers of room exist.
	/// </summary>
	public int tileLenTangNua = 15;
	/// <summary>
	/// Percent chance that a flat run is followed by a one-piece gap (countWidthMap skips ahead
	/// with no record) instead of a tier step. Range(0, 100) gives 0 to 99, so 10 means one run in
	/// ten.
	/// </summary>
	public int tileXuatHienHo = 10;
	
	/// <summary>
	/// Templates cloned once in setupCreateForMap and kept inactive. The generators read their
	/// LandTideScript sizes, and updateShowLand clones some of them for display.
	/// </summary>
	GameObject prefabLandNgangTren;
	GameObject prefabLandNgangDuoi;
	GameObject prefabLandDocXuong;
	GameObject prefabLandDocLen;
	GameObject prefabLandDe1;
	GameObject prefabLandDe2;
	GameObject prefabLandDocLenT1;
	GameObject prefabLandDocXuongT1;
	GameObject prefabLandNgangDuoiT;
	/// <summary>
	/// Ground GameObjects currently in the scene; each is destroyed once its x falls left of the
	/// window.
	/// </summary>
	List<GameObject> arrPrefabLandShow = new List<GameObject>();
	
	/// <summary>
	/// Ground records, always in ascending X because every generator appends at the growing
	/// countWidthMap. updateShowLand and all the placers scan it from the front and break early,
	/// relying on that order.
	/// </summary>
	public List<ItemLandInfo> arrLandInfo = new List<ItemLandInfo>();
	
	/// <summary>
	/// Drawn objects and records for floating platforms. Platforms are checked against obstacles
	/// only in createCuaChan, which looks for a platform over the piece.
	/// </summary>
	List<GameObject> arrPrefabLandShowT = new List<GameObject>();
	List<ItemLandInfo>arrLandInfoT = new List<ItemLandInfo>();
	
	public float minTang1 = 0;
	// map khu 2
	public float minTang2 = 6.5f;
	
	public float maxTang1 = 3.25f;
	/// <summary>
	/// maxTang2 caps platform climbing in creatLandTrenKhu2. minTang2 sets the upper-zone floor at
	/// minTang2 - 0.95 (5.55 with the defaults), the start height of each platform cluster, and the
	/// height the climb in createUpKhu1Len2 aims for.
	/// </summary>
	public float maxTang2 = 9.5f;
	
	/// <summary>
	/// Length of one upper-zone stretch (rangeKhu2) and one lower-zone stretch (rangeKhu1) before
	/// the generator switches zone. With 100 each and rangeMap 500, the map alternates roughly five
	/// times, plus the slopes between zones.
	/// </summary>
	public float rangeKhu2 = 100;
	public float rangeKhu1 = 100;
	
	/// <summary>
	/// Overlap between neighbouring pieces. Each piece advances countWidthMap by its width minus
	/// 0.005, so a piece 2 wide at X 10 puts the next one at 11.995 and the two share 0.005 of
	/// width.
	/// </summary>
	float themVaoX = 0.005f;
	
	/// <summary>
	/// Pools of inactive enemies, one per enemyLoai value from 1 to 10. loadResourceTrc fills pools
	/// 1 to 6, updateShowLand takes from the front of a pool, and recycling appends enemies to the
	/// pool matching their enemyLoai.
	/// </summary>
	List<GameObject> arrEnemy1 = new List<GameObject>();
	List<GameObject> arrEnemy2 = new List<GameObject>();
	List<GameObject> arrEnemy3 = new List<GameObject>();
	List<GameObject> arrEnemy4 = new List<GameObject>();
	List<GameObject> arrEnemy5 = new List<GameObject>();
	List<GameObject> arrEnemy6 = new List<GameObject>();
	List<GameObject> arrEnemy7 = new List<GameObject>();
	List<GameObject> arrEnemy8 = new List<GameObject>();
	List<GameObject> arrEnemy9 = new List<GameObject>();
	List<GameObject> arrEnemy10 = new List<GameObject>();
	
    /// <summary>
    /// Cleared by setupEndMission. While false, updateShowLand spawns no new regular enemies;
    /// recycling and a requested boss still run.
    /// </summary>
    bool isShowEnemy = true;
    /// <summary>
    /// How many of each enemy type loadResourceTrc creates up front. When a pool runs dry,
    /// updateShowLand instantiates a new enemy instead of waiting.
    /// </summary>
    public int indexCountETruoc = 10;

	/// <summary>
	/// Singleton guard. A second copy destroys its own GameObject, so only the first instance ever
	/// builds a map or streams objects.
	/// </summary>
	void Awake()
    {
		if (instance != null)
        {
			Destroy(gameObject);
		} else
        {
			instance = this;
		}
	}
	
	/// <summary>
	/// Backing field for Instance; set once by the first Awake and never replaced by later copies.
	/// </summary>
	static CreateMapDuoiDat instance;
	
	/// <summary>
	/// Null until the first Awake has run, so callers during their own Awake may see null.
	/// </summary>
	public static CreateMapDuoiDat Instance {
		get {
			return instance;
		}
	}
	
	// Use this for initialization
	void Start ()
    {
		// countWidthMap must hold rangeStart before generation begins. Both template setups must
		// also run before createSetupMap, because every generator reads the templates'
		// LandTideScript sizes.
		countWidthMap = rangeStart;
		setupCreateForMap();
		setupCreateForMapT();
		
		// Has to be assigned before createSetupMap. For maps 0 and 1 under END_GAME, that method
		// calls updateCreateMapBoss, which reads tk2dCameraO through createLandBossDiBo.
		tk2dCameraO = camera.GetComponent<tk2dCamera>();

        
		createSetupMap();
		
	}

    /// <summary>
    /// Requests the boss. The next updateShowLand spawns it beside the player for every pending
    /// boss point, whatever the camera position, and then clears the flag.
    /// </summary>
    public void setShowBoss()
    {
        isBossShow = true;
		
    }

    /// <summary>
    /// Stops new enemy spawns and hides every shown enemy. Hidden enemies fail the activeSelf test
    /// in the next updateShowLand, which returns them to their pools and removes them from
    /// arrEnemyShow.
    /// </summary>
    public void setupEndMission()
    {
        isShowEnemy = false;
        for(int i = 0; i< arrEnemyShow.Count; i++)
        {
            arrEnemyShow[i].SetActive(false);
        }
    }
	
	/// <summary>
	/// Builds all spawn data for the current map, fills the enemy pools, and then tells
	/// ControlCreate which player to set up. It runs once, from Start.
	/// </summary>
	void createSetupMap()
    {
		// Takes the map length from ControlCreate. The ground chain and createRdEnemy stop at this
		// length, while the obstacle placers run to the real end of the generated ground.
		rangeMap = ControlCreate.rangeMap;
		if(indexMap1 == 1 || indexMap1 == 0)
        {
            // This starts a chain of mutual recursion: createMapKhu2, then createDownKhu2Xuong1,
            // then createRandomMap, then createUpKhu1Len2, then back to createMapKhu2. The chain
            // ends once countWidthMap reaches rangeMap, so the call depth grows with the map
            // length.
            createMapKhu2();
            
			// Enemy points are created after the ground because createRdEnemy looks up the piece
			// under each point to set its height. Points over gaps are skipped.
			createRdEnemy();
            
            // boss
            if (modelGame == MODEL_GAME.END_GAME)
            {
                // Runs before createBossEnemy, so any flat piece it appends, when the camera
                // window already reaches past the generated end, is counted in the length
                // createBossEnemy publishes.
                updateCreateMapBoss();

                createBossEnemy();
            }

			// The placers run in this order because each later one avoids pieces already holding
			// the earlier obstacles. Crates avoid traps, pillars avoid traps and crates, and
			// chemical crates avoid all three. Reordering them changes which checks can find
			// anything.
			createTrap();
			createHom();
			createCotSet();
			createHomHoaChat();

        }else if(indexMap1 < 6)
        {
			// Map 2 uses the ground-based createRdEnemy. Maps 3 to 5 use evenly spaced points at Y
			// 0, and updateShowLand places those at the player's height instead.
			if(indexMap1 == 2)
            {
				createRdEnemy();
			} else {
				createRdEnemyMapHon2();
			}
			
			// The boss point for these maps sits 30 past ControlCreate.rangeMap, which is left
			// unchanged here.
			if(modelGame == MODEL_GAME.END_GAME)
            {
				createBossEnemyMapTA();
			}
		}
		
		// Pools are filled after generation; their contents depend only on indexMap1, not on the
		// generated map.
		loadResourceTrc();
		
		// Passes a player tag with an empty second argument to ControlCreate. If idPlayer is none
		// of P1 to P4, no match is set up.
		if(ControlCreate.idPlayer == ControlCreate.ID_PLAYER.P1)
        {
			ControlCreate.Instance.setupCreateMatch("P1", string.Empty);
		} else if(ControlCreate.idPlayer == ControlCreate.ID_PLAYER.P2)
        {
			ControlCreate.Instance.setupCreateMatch("P2", string.Empty);
		} else if (ControlCreate.idPlayer == ControlCreate.ID_PLAYER.P3)
        {
			ControlCreate.Instance.setupCreateMatch("P3", string.Empty);
		} else if (ControlCreate.idPlayer == ControlCreate.ID_PLAYER.P4)
        {
			ControlCreate.Instance.setupCreateMatch("P4", string.Empty);
		}
	}
	
	/// <summary>
	/// Pre-instantiates indexCountETruoc inactive enemies for each type the map uses, plus the
	/// map's boss, and loads some assets ahead of their first use. Each enemy is tagged with
	/// enemyLoai 1 to 6 so recycling returns it to the right pool. The boss gets 101, which matches
	/// no pool.
	/// </summary>
	void loadResourceTrc()
    {
        // khu 1
        if (indexMap1 == 0)
        {
            // Resources.Load without Instantiate only loads the asset and discards the reference.
            // The later loads by the same path in updateShowLand then return the already loaded
            // asset.
            Resources.Load("LandElement/ElementLandLen1");
            Resources.Load("LandElement/ElementLandXuong1");
            Resources.Load("LandElement/ElementLandNgangDuoiT1");
            Resources.Load("LandElement/ElementLandLenT1");
            Resources.Load("LandElement/ElementLandXuongT1");

            // Enemy
            // R1
            for (int i = 0; i < indexCountETruoc; i++)
            {
                // Every pooled enemy is parented to parentLandTide, placed at x 0 and y 0 with the
                // parent's z added to its own, and deactivated until updateShowLand takes it from
                // the pool.
                GameObject effenemy = Instantiate(Resources.Load("Enemy/N1SkeletonAnimation", typeof(GameObject))) as GameObject;
                effenemy.transform.parent = parentLandTide.transform;
                effenemy.transform.position = new Vector3(0, 0, effenemy.transform.position.z + parentLandTide.transform.position.z);
                effenemy.GetComponent<MoTaVatThe>().enemyLoai = 1;
                effenemy.SetActive(false);
                arrEnemy1.Add(effenemy);
            }
            // R2
            for (int i = 0; i < indexCountETruoc; i++)
            {
                GameObject effenemy = Instantiate(Resources.Load("Enemy/N2SkeletonAnimation", typeof(GameObject))) as GameObject;
                effenemy.transform.parent = parentLandTide.transform;
                effenemy.transform.position = new Vector3(0, 0, effenemy.transform.position.z + parentLandTide.transform.position.z);
                effenemy.GetComponent<MoTaVatThe>().enemyLoai = 2;
                effenemy.SetActive(false);
                arrEnemy2.Add(effenemy);
            }
            // R3
            for (int i = 0; i < indexCountETruoc; i++)
            {
                GameObject effenemy = Instantiate(Resources.Load("Enemy/N3SkeletonAnimation", typeof(GameObject))) as GameObject;
                effenemy.transform.parent = parentLandTide.transform;
                effenemy.transform.position = new Vector3(0, 0, effenemy.transform.position.z + parentLandTide.transform.position.z);
                effenemy.GetComponent<MoTaVatThe>().enemyLoai = 3;
                effenemy.SetActive(false);
                arrEnemy3.Add(effenemy);
            }


            // Map 0 uses Boss1, like map 1. The boss is kept in boss1 rather than a pool and is
            // reused when setShowBoss fires.
            boss1 = Instantiate(Resources.Load("Enemy/Boss1SkeletonAnimation", typeof(GameObject))) as GameObject;
            boss1.GetComponent<MoTaVatThe>().enemyLoai = 101;
            boss1.transform.parent = parentLandTide.transform;
            boss1.transform.position = new Vector3(0, 0, boss1.transform.position.z + parentLandTide.transform.position.z);
            boss1.SetActive(false);

        }
        else if (indexMap1 == 1 || indexMap1 == 0)
        {
            // Enemy
            // R1
            for (int i = 0; i < indexCountETruoc; i++)
            {
                // Map 1 pools six types, filling pools 4 to 6 as well: R9, S01, R10, SU4, S1M1 and
                // S2M1 as types 1 to 6.
                GameObject effenemy = Instantiate(Resources.Load("Enemy/R9SkeletonAnimation", typeof(GameObject))) as GameObject;
                effenemy.transform.parent = parentLandTide.transform;
                effenemy.transform.position = new Vector3(0, 0, effenemy.transform.position.z + parentLandTide.transform.position.z);
                effenemy.GetComponent<MoTaVatThe>().enemyLoai = 1;
                effenemy.SetActive(false);
                arrEnemy1.Add(effenemy);
            }
            // R2
            for (int i = 0; i < indexCountETruoc; i++)
            {
                GameObject effenemy = Instantiate(Resources.Load("Enemy/S01SkeletonAnimation", typeof(GameObject))) as GameObject;
                effenemy.transform.parent = parentLandTide.transform;
                effenemy.transform.position = new Vector3(0, 0, effenemy.transform.position.z + parentLandTide.transform.position.z);
                effenemy.GetComponent<MoTaVatThe>().enemyLoai = 2;
                effenemy.SetActive(false);
                arrEnemy2.Add(effenemy);
            }
            // R3
            for (int i = 0; i < indexCountETruoc; i++)
            {
                GameObject effenemy = Instantiate(Resources.Load("Enemy/R10SkeletonAnimation", typeof(GameObject))) as GameObject;
                effenemy.transform.parent = parentLandTide.transform;
                effenemy.transform.position = new Vector3(0, 0, effenemy.transform.position.z + parentLandTide.transform.position.z);
                effenemy.GetComponent<MoTaVatThe>().enemyLoai = 3;
                effenemy.SetActive(false);
                arrEnemy3.Add(effenemy);
            }
            // R4
            for (int i = 0; i < indexCountETruoc; i++)
            {
                GameObject effenemy = Instantiate(Resources.Load("Enemy/SU4SkeletonAnimation", typeof(GameObject))) as GameObject;
                effenemy.transform.parent = parentLandTide.transform;
                effenemy.transform.position = new Vector3(0, 0, effenemy.transform.position.z + parentLandTide.transform.position.z);
                // Here SetActive runs before enemyLoai is set; GetComponent still finds the
                // component on an inactive object, so the order does not matter.
                effenemy.SetActive(false);
                effenemy.GetComponent<MoTaVatThe>().enemyLoai = 4;
                arrEnemy4.Add(effenemy);
            }
            // S1
            for (int i = 0; i < indexCountETruoc; i++)
            {
                GameObject effenemy = Instantiate(Resources.Load("Enemy/S1M1SkeletonAnimation", typeof(GameObject))) as GameObject;
                effenemy.transform.parent = parentLandTide.transform;
                effenemy.transform.position = new Vector3(0, 0, effenemy.transform.position.z + parentLandTide.transform.position.z);
                effenemy.SetActive(false);
                effenemy.GetComponent<MoTaVatThe>().enemyLoai = 5;
                arrEnemy5.Add(effenemy);
            }
            // S2
            for (int i = 0; i < indexCountETruoc; i++)
            {
                GameObject effenemy = Instantiate(Resources.Load("Enemy/S2M1SkeletonAnimation", typeof(GameObject))) as GameObject;
                effenemy.transform.parent = parentLandTide.transform;
                effenemy.transform.position = new Vector3(0, 0, effenemy.transform.position.z + parentLandTide.transform.position.z);
                effenemy.SetActive(false);
                effenemy.GetComponent<MoTaVatThe>().enemyLoai = 6;
                arrEnemy6.Add(effenemy);
            }

            boss1 = Instantiate(Resources.Load("Enemy/Boss1SkeletonAnimation", typeof(GameObject))) as GameObject;
            boss1.GetComponent<MoTaVatThe>().enemyLoai = 101;
            boss1.transform.parent = parentLandTide.transform;
            boss1.transform.position = new Vector3(0, 0, boss1.transform.position.z + parentLandTide.transform.position.z);
            boss1.SetActive(false);
        }
		else if (indexMap1 == 2)
        {
            // Map 2 preloads its own slope and flat assets by path; its pools are R5, S1, SU1, R6,
            // S1M2 and S2M2 as types 1 to 6.
            Resources.Load("LandElement/Map2/Map2ElementLandLen1");
            Resources.Load("LandElement/Map2/Map2ElementLandXuong1");
            Resources.Load("LandElement/Map2/ElementLandNgangDuoiT1");
            Resources.Load("LandElement/Map2/ElementLandLenT1");
            Resources.Load("LandElement/Map2/ElementLandXuongT1");
            // map 2
            // Enemy
            // R1
            for (int i = 0; i < indexCountETruoc; i++)
            {
                GameObject effenemy = Instantiate(Resources.Load("Enemy/R5SkeletonAnimation", typeof(GameObject))) as GameObject;
                effenemy.transform.parent = parentLandTide.transform;
                effenemy.transform.position = new Vector3(0, 0, effenemy.transform.position.z + parentLandTide.transform.position.z);
                effenemy.SetActive(false);
                effenemy.GetComponent<MoTaVatThe>().enemyLoai = 1;
                arrEnemy1.Add(effenemy);
            }
            // R2
            for (int i = 0; i < indexCountETruoc; i++)
            {
                GameObject effenemy = Instantiate(Resources.Load("Enemy/S1SkeletonAnimation", typeof(GameObject))) as GameObject;
                effenemy.transform.parent = parentLandTide.transform;
                effenemy.transform.position = new Vector3(0, 0, effenemy.transform.position.z + parentLandTide.transform.position.z);
                effenemy.SetActive(false);
                effenemy.GetComponent<MoTaVatThe>().enemyLoai = 2;
                arrEnemy2.Add(effenemy);
            }
            // R3
            for (int i = 0; i < indexCountETruoc; i++)
            {
                GameObject effenemy = Instantiate(Resources.Load("Enemy/SU1SkeletonAnimation", typeof(GameObject))) as GameObject;
                effenemy.transform.parent = parentLandTide.transform;
                effenemy.transform.position = new Vector3(0, 0, effenemy.transform.position.z + parentLandTide.transform.position.z);
                effenemy.SetActive(false);
                effenemy.GetComponent<MoTaVatThe>().enemyLoai = 3;
                arrEnemy3.Add(effenemy);
            }
            // R4
            for (int i = 0; i < indexCountETruoc; i++)
            {
                GameObject effenemy = Instantiate(Resources.Load("Enemy/R6SkeletonAnimation", typeof(GameObject))) as GameObject;
                effenemy.transform.parent = parentLandTide.transform;
                effenemy.transform.position = new Vector3(0, 0, effenemy.transform.position.z + parentLandTide.transform.position.z);
                effenemy.SetActive(false);
                effenemy.GetComponent<MoTaVatThe>().enemyLoai = 4;
                arrEnemy4.Add(effenemy);
            }
            // S1
            for (int i = 0; i < indexCountETruoc; i++)
            {
                GameObject effenemy = Instantiate(Resources.Load("Enemy/S1M2SkeletonAnimation", typeof(GameObject))) as GameObject;
                effenemy.transform.parent = parentLandTide.transform;
                effenemy.transform.position = new Vector3(0, 0, effenemy.transform.position.z + parentLandTide.transform.position.z);
                effenemy.SetActive(false);
                effenemy.GetComponent<MoTaVatThe>().enemyLoai = 5;
                arrEnemy5.Add(effenemy);
            }
            // S2
            for (int i = 0; i < indexCountETruoc; i++)
            {
                GameObject effenemy = Instantiate(Resources.Load("Enemy/S2M2SkeletonAnimation", typeof(GameObject))) as GameObject;
                effenemy.transform.parent = parentLandTide.transform;
                effenemy.transform.position = new Vector3(0, 0, effenemy.transform.position.z + parentLandTide.transform.position.z);
                effenemy.SetActive(false);
                effenemy.GetComponent<MoTaVatThe>().enemyLoai = 6;
                arrEnemy6.Add(effenemy);
            }


            // Each map from 2 to 5 loads its own boss prefab, and all bosses are tagged 101.
            boss1 = Instantiate(Resources.Load("Enemy/Boss2SkeletonAnimation", typeof(GameObject))) as GameObject;
            boss1.GetComponent<MoTaVatThe>().enemyLoai = 101;
            boss1.transform.parent = parentLandTide.transform;
            boss1.transform.position = new Vector3(0, 0, boss1.transform.position.z + parentLandTide.transform.position.z);
            boss1.SetActive(false);
        }
        else if (indexMap1 == 3)
        {
            // map 3

            // R1
            for (int i = 0; i < indexCountETruoc; i++)
            {
                // Map 3 pools R7, S5, SU2, R8, S1M3 and S2M3 as types 1 to 6.
                GameObject effenemy = Instantiate(Resources.Load("Enemy/R7SkeletonAnimation", typeof(GameObject))) as GameObject;
                effenemy.transform.parent = parentLandTide.transform;
                effenemy.transform.position = new Vector3(0, 0, effenemy.transform.position.z + parentLandTide.transform.position.z);
                effenemy.SetActive(false);
                effenemy.GetComponent<MoTaVatThe>().enemyLoai = 1;
                arrEnemy1.Add(effenemy);
            }
            // R2
            for (int i = 0; i < indexCountETruoc; i++)
            {
                GameObject effenemy = Instantiate(Resources.Load("Enemy/S5SkeletonAnimation", typeof(GameObject))) as GameObject;
                effenemy.transform.parent = parentLandTide.transform;
                effenemy.transform.position = new Vector3(0, 0, effenemy.transform.position.z + parentLandTide.transform.position.z);
                effenemy.SetActive(false);
                effenemy.GetComponent<MoTaVatThe>().enemyLoai = 2;
                arrEnemy2.Add(effenemy);
            }
            // R3
            for (int i = 0; i < indexCountETruoc; i++)
            {
                GameObject effenemy = Instantiate(Resources.Load("Enemy/SU2SkeletonAnimation", typeof(GameObject))) as GameObject;
                effenemy.transform.parent = parentLandTide.transform;
                effenemy.transform.position = new Vector3(0, 0, effenemy.transform.position.z + parentLandTide.transform.position.z);
                effenemy.SetActive(false);
                effenemy.GetComponent<MoTaVatThe>().enemyLoai = 3;
                arrEnemy3.Add(effenemy);
            }
            // R4
            for (int i = 0; i < indexCountETruoc; i++)
            {
                GameObject effenemy = Instantiate(Resources.Load("Enemy/R8SkeletonAnimation", typeof(GameObject))) as GameObject;
                effenemy.transform.parent = parentLandTide.transform;
                effenemy.transform.position = new Vector3(0, 0, effenemy.transform.position.z + parentLandTide.transform.position.z);
                effenemy.SetActive(false);
                effenemy.GetComponent<MoTaVatThe>().enemyLoai = 4;
                arrEnemy4.Add(effenemy);
            }
            // S1
            for (int i = 0; i < indexCountETruoc; i++)
            {
                GameObject effenemy = Instantiate(Resources.Load("Enemy/S1M3SkeletonAnimation", typeof(GameObject))) as GameObject;
                effenemy.transform.parent = parentLandTide.transform;
                effenemy.transform.position = new Vector3(0, 0, effenemy.transform.position.z + parentLandTide.transform.position.z);
                effenemy.SetActive(false);
                effenemy.GetComponent<MoTaVatThe>().enemyLoai = 5;
                arrEnemy5.Add(effenemy);
            }
            // S2
            for (int i = 0; i < indexCountETruoc; i++)
            {
                GameObject effenemy = Instantiate(Resources.Load("Enemy/S2M3SkeletonAnimation", typeof(GameObject))) as GameObject;
                effenemy.transform.parent = parentLandTide.transform;
                effenemy.transform.position = new Vector3(0, 0, effenemy.transform.position.z + parentLandTide.transform.position.z);
                effenemy.SetActive(false);
                effenemy.GetComponent<MoTaVatThe>().enemyLoai = 6;
                arrEnemy6.Add(effenemy);
            }

            boss1 = Instantiate(Resources.Load("Enemy/Boss3SkeletonAnimation", typeof(GameObject))) as GameObject;
            boss1.GetComponent<MoTaVatThe>().enemyLoai = 101;
            boss1.transform.parent = parentLandTide.transform;
            boss1.transform.position = new Vector3(0, 0, boss1.transform.position.z + parentLandTide.transform.position.z);
            boss1.SetActive(false);
            
			// end map 3
		} else if (indexMap1 == 4)
        {
            // map 4

            // R1
            for (int i = 0; i < indexCountETruoc; i++)
            {
                // Map 4 pools R12, R11, SU5, S6, S1M4 and S2M4 as types 1 to 6.
                GameObject effenemy = Instantiate(Resources.Load("Enemy/R12SkeletonAnimation", typeof(GameObject))) as GameObject;
                effenemy.transform.parent = parentLandTide.transform;
                effenemy.transform.position = new Vector3(0, 0, effenemy.transform.position.z + parentLandTide.transform.position.z);
                effenemy.SetActive(false);
                effenemy.GetComponent<MoTaVatThe>().enemyLoai = 1;
                arrEnemy1.Add(effenemy);
            }
            // R2
            for (int i = 0; i < indexCountETruoc; i++)
            {
                GameObject effenemy = Instantiate(Resources.Load("Enemy/R11SkeletonAnimation", typeof(GameObject))) as GameObject;
                effenemy.transform.parent = parentLandTide.transform;
                effenemy.transform.position = new Vector3(0, 0, effenemy.transform.position.z + parentLandTide.transform.position.z);
                effenemy.SetActive(false);
                effenemy.GetComponent<MoTaVatThe>().enemyLoai = 2;
                arrEnemy2.Add(effenemy);
            }
            // R3
            for (int i = 0; i < indexCountETruoc; i++)
            {
                GameObject effenemy = Instantiate(Resources.Load("Enemy/SU5SkeletonAnimation", typeof(GameObject))) as GameObject;
                effenemy.transform.parent = parentLandTide.transform;
                effenemy.transform.position = new Vector3(0, 0, effenemy.transform.position.z + parentLandTide.transform.position.z);
                effenemy.SetActive(false);
                effenemy.GetComponent<MoTaVatThe>().enemyLoai = 3;
                arrEnemy3.Add(effenemy);
            }
            // R4
            for (int i = 0; i < indexCountETruoc; i++)
            {
                GameObject effenemy = Instantiate(Resources.Load("Enemy/S6SkeletonAnimation", typeof(GameObject))) as GameObject;
                effenemy.transform.parent = parentLandTide.transform;
                effenemy.transform.position = new Vector3(0, 0, effenemy.transform.position.z + parentLandTide.transform.position.z);
                effenemy.SetActive(false);
                effenemy.GetComponent<MoTaVatThe>().enemyLoai = 4;
                arrEnemy4.Add(effenemy);
            }
            // S1
            for (int i = 0; i < indexCountETruoc; i++)
            {
                GameObject effenemy = Instantiate(Resources.Load("Enemy/S1M4SkeletonAnimation", typeof(GameObject))) as GameObject;
                effenemy.transform.parent = parentLandTide.transform;
                effenemy.transform.position = new Vector3(0, 0, effenemy.transform.position.z + parentLandTide.transform.position.z);
                effenemy.SetActive(false);
                effenemy.GetComponent<MoTaVatThe>().enemyLoai = 5;
                arrEnemy5.Add(effenemy);
            }
            // S2
            for (int i = 0; i < indexCountETruoc; i++)
            {
                GameObject effenemy = Instantiate(Resources.Load("Enemy/S2M4SkeletonAnimation", typeof(GameObject))) as GameObject;
                effenemy.transform.parent = parentLandTide.transform;
                effenemy.transform.position = new Vector3(0, 0, effenemy.transform.position.z + parentLandTide.transform.position.z);
                effenemy.SetActive(false);
                effenemy.GetComponent<MoTaVatThe>().enemyLoai = 6;
                arrEnemy6.Add(effenemy);
            }


            boss1 = Instantiate(Resources.Load("Enemy/Boss4SkeletonAnimation", typeof(GameObject))) as GameObject;
            boss1.GetComponent<MoTaVatThe>().enemyLoai = 101;
            boss1.transform.parent = parentLandTide.transform;
            boss1.transform.position = new Vector3(0, 0, boss1.transform.position.z + parentLandTide.transform.position.z);
            boss1.SetActive(false);

			// end map 4
		} else if (indexMap1 == 5)
        {
            // map 5
            // R1
            for (int i = 0; i < indexCountETruoc; i++)
            {
                // Map 5 pools R14, R13, SU6, S7, S1M5 and S2M5 as types 1 to 6.
                GameObject effenemy = Instantiate(Resources.Load("Enemy/R14SkeletonAnimation", typeof(GameObject))) as GameObject;
                effenemy.transform.parent = parentLandTide.transform;
                effenemy.transform.position = new Vector3(0, 0, effenemy.transform.position.z + parentLandTide.transform.position.z);
                effenemy.SetActive(false);
                effenemy.GetComponent<MoTaVatThe>().enemyLoai = 1;
                arrEnemy1.Add(effenemy);
            }
            // R2
            for (int i = 0; i < indexCountETruoc; i++)
            {
                GameObject effenemy = Instantiate(Resources.Load("Enemy/R13SkeletonAnimation", typeof(GameObject))) as GameObject;
                effenemy.transform.parent = parentLandTide.transform;
                effenemy.transform.position = new Vector3(0, 0, effenemy.transform.position.z + parentLandTide.transform.position.z);
                effenemy.SetActive(false);
                effenemy.GetComponent<MoTaVatThe>().enemyLoai = 2;
                arrEnemy2.Add(effenemy);
            }
            // R3
            for (int i = 0; i < indexCountETruoc; i++)
            {
                GameObject effenemy = Instantiate(Resources.Load("Enemy/SU6SkeletonAnimation", typeof(GameObject))) as GameObject;
                effenemy.transform.parent = parentLandTide.transform;
                effenemy.transform.position = new Vector3(0, 0, effenemy.transform.position.z + parentLandTide.transform.position.z);
                effenemy.SetActive(false);
                effenemy.GetComponent<MoTaVatThe>().enemyLoai = 3;
                arrEnemy3.Add(effenemy);
            }
            // R4
            for (int i = 0; i < indexCountETruoc; i++)
            {
                GameObject effenemy = Instantiate(Resources.Load("Enemy/S7SkeletonAnimation", typeof(GameObject))) as GameObject;
                effenemy.transform.parent = parentLandTide.transform;
                effenemy.transform.position = new Vector3(0, 0, effenemy.transform.position.z + parentLandTide.transform.position.z);
                effenemy.SetActive(false);
                effenemy.GetComponent<MoTaVatThe>().enemyLoai = 4;
                arrEnemy4.Add(effenemy);
            }
            // S1
            for (int i = 0; i < indexCountETruoc; i++)
            {
                GameObject effenemy = Instantiate(Resources.Load("Enemy/S1M5SkeletonAnimation", typeof(GameObject))) as GameObject;
                effenemy.transform.parent = parentLandTide.transform;
                effenemy.transform.position = new Vector3(0, 0, effenemy.transform.position.z + parentLandTide.transform.position.z);
                effenemy.SetActive(false);
                effenemy.GetComponent<MoTaVatThe>().enemyLoai = 5;
                arrEnemy5.Add(effenemy);
            }
            // S2
            for (int i = 0; i < indexCountETruoc; i++)
            {
                GameObject effenemy = Instantiate(Resources.Load("Enemy/S2M5SkeletonAnimation", typeof(GameObject))) as GameObject;
                effenemy.transform.parent = parentLandTide.transform;
                effenemy.transform.position = new Vector3(0, 0, effenemy.transform.position.z + parentLandTide.transform.position.z);
                effenemy.SetActive(false);
                effenemy.GetComponent<MoTaVatThe>().enemyLoai = 6;
                arrEnemy6.Add(effenemy);
            }

            boss1 = Instantiate(Resources.Load("Enemy/Boss5SkeletonAnimation", typeof(GameObject))) as GameObject;
            boss1.GetComponent<MoTaVatThe>().enemyLoai = 101;
            boss1.transform.parent = parentLandTide.transform;
            boss1.transform.position = new Vector3(0, 0, boss1.transform.position.z + parentLandTide.transform.position.z);
            boss1.SetActive(false);
        }

        // all
        Resources.Load("Bay/BayMin");
        Resources.Load("VatCan/HomSat");
		
		// end all
	}

    /// <summary>
    /// Lays bomb-rain points from X 0 at random steps of 15 to 30, while the cursor is still more
    /// than 30 short of the generated end. The check comes before each step, so the last point can
    /// land up to 30 past that line. Steps of 20 on a 100-long map give 20, 40, 60 and 80. Points
    /// get Y 0 and z 0 (pending).
    /// </summary>
    void createItemMuaBoom()
    {
        countWidthVatCanTrap = 0;
        while (countWidthVatCanTrap < countWidthMap - 30)
        {
            countWidthVatCanTrap += UnityEngine.Random.Range(15f, 30f);

            arrItemMuaBom.Add(new Vector3(countWidthVatCanTrap, 0, 0));
        }
    }

    /// <summary>
    /// Walks a cursor across the generated ground in steps of kcVatCan. At each step, with a
    /// tileXhTrap percent chance, it drops one or two mine traps onto the first level piece at or
    /// after a random point. It needs arrLandInfo filled and in ascending X.
    /// </summary>
    void createTrap()
    {
        // countWidthVatCanTrap is shared by every placer, so each one resets it to 0 before
        // walking.
        countWidthVatCanTrap = 0;
        while (countWidthVatCanTrap < countWidthMap)
        {
            countWidthVatCanTrap += kcVatCan;
            // Range(0, 100) gives 0 to 99, so tileXhTrap 5 means a 5 percent chance per step.
            int tileKT = UnityEngine.Random.Range(0, 100);
            if (tileKT < tileXhTrap)
            {
                // The candidate X lies up to 7.5 past the cursor; a cursor of 16 and a roll of 3.2
                // give 19.2.
                float lengthTrap = UnityEngine.Random.Range(0, 7.5f) + countWidthVatCanTrap;
                float heightTrap = 0;
                // Integer Range excludes its maximum, so lap is 1 or 2. A second pass starts from
                // where the first trap left lengthTrap, 3 to 7 further right, and can place a
                // second trap there.
                int lap = UnityEngine.Random.Range(1, 3);
                for (int j = 0; j < lap; j++)
                {
                    for (int i = 0; i < arrLandInfo.Count; i++)
                    {
                        bool checkFBreak = false;
                        // Finds the piece containing the candidate. The test is inclusive at both
                        // ends, and pieces overlap by 0.005, so a point in that overlap matches
                        // the earlier piece.
                        if (lengthTrap >= arrLandInfo[i].positionLandX && (lengthTrap <= (arrLandInfo[i].positionLandX + arrLandInfo[i].width)))
                        {
                            // Snaps the trap to the piece's left edge plus half a trap width, and
                            // to the piece's top. A piece starting at 18.5 puts the trap centre at
                            // 18.5 + 0.445 = 18.945.
                            lengthTrap = arrLandInfo[i].positionLandX + widthTrap / 2;
                            heightTrap = arrLandInfo[i].positionLandY + arrLandInfo[i].height;
                            
                            // Traps never sit on slopes. For a slope piece, the scan moves forward
                            // past any further slopes to the first level piece and places the trap
                            // at that piece's left edge.
                            if (ItemLandInfo.TYPE_LAND_INFO.LEN == arrLandInfo[i].typeInfo || ItemLandInfo.TYPE_LAND_INFO.XUONG == arrLandInfo[i].typeInfo
                                    || ItemLandInfo.TYPE_LAND_INFO.TREN_XUONG == arrLandInfo[i].typeInfo
                                    || ItemLandInfo.TYPE_LAND_INFO.TREN_LEN == arrLandInfo[i].typeInfo)
                            {
                                int indexI = 1;
                                while (i + indexI < arrLandInfo.Count)
                                {
                                    if (i + indexI < arrLandInfo.Count)
                                    {
                                        lengthTrap = arrLandInfo[i + indexI].positionLandX + widthTrap / 2;
                                        if (ItemLandInfo.TYPE_LAND_INFO.LEN == arrLandInfo[i + indexI].typeInfo || ItemLandInfo.TYPE_LAND_INFO.XUONG == arrLandInfo[i + indexI].typeInfo
                                            || ItemLandInfo.TYPE_LAND_INFO.TREN_XUONG == arrLandInfo[i + indexI].typeInfo
                                            || ItemLandInfo.TYPE_LAND_INFO.TREN_LEN == arrLandInfo[i + indexI].typeInfo)
                                        {
                                            indexI++;
                                        }
                                        else
                                        {
                                            // Height comes from the level piece found, not from
                                            // the slope the candidate first landed on.
                                            heightTrap = arrLandInfo[i + indexI].positionLandY + arrLandInfo[i + indexI].height;
                                            arrTrapMin.Add(new Vector3(lengthTrap, heightTrap, 0));
                                            lengthTrap += UnityEngine.Random.Range(3f, 7f);
                                            // The shared cursor jumps to 3 to 7 past the placed
                                            // trap. The outer loop then adds kcVatCan before the
                                            // next roll, so the next candidate starts well to the
                                            // right.
                                            countWidthVatCanTrap = lengthTrap;
                                            checkFBreak = true;
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // On a level piece, the trap goes directly onto the piece that
                                // contains the candidate.
                                arrTrapMin.Add(new Vector3(lengthTrap, heightTrap, 0));
                                lengthTrap += UnityEngine.Random.Range(3f, 7f);
                                countWidthVatCanTrap = lengthTrap;
                                break;
                            }
                        }
                        // Leaves the piece scan once a trap has been placed through the slope
                        // branch; the level branch leaves through its own break.
                        if (checkFBreak)
                        {
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Places crates the same way as createTrap, but 0.7 below the piece top, and never on a piece
    /// whose span already holds a trap. When lap is 2 it builds a stack of three crates instead of
    /// one.
    /// </summary>
    void createHom()
    {
        countWidthVatCanTrap = 0;
        while (countWidthVatCanTrap < countWidthMap)
        {
            countWidthVatCanTrap += kcVatCan;
            int tileKT = UnityEngine.Random.Range(0, 100);
            if (tileKT < tileXhHom)
            {
                float lengthTrap = UnityEngine.Random.Range(0, 7.5f) + countWidthVatCanTrap;
                float heightTrap = 0;

                // Unlike createTrap, lap is not a repeat count here. 1 places a single crate and 2
                // places the three-crate stack.
                int lap = UnityEngine.Random.Range(1, 3);
                for (int i = 0; i < arrLandInfo.Count; i++)
                {
                    bool checkFBreak = false;
                    if (lengthTrap >= arrLandInfo[i].positionLandX && (lengthTrap <= (arrLandInfo[i].positionLandX + arrLandInfo[i].width)))
                    {
                        lengthTrap = arrLandInfo[i].positionLandX + widthHom / 2;
                        // truKhoangMatDuong sinks the crate base 0.7 below the piece top;
                        // updateShowLand draws crates 1 higher than their point.
                        heightTrap = arrLandInfo[i].positionLandY + arrLandInfo[i].height - truKhoangMatDuong;

                        bool checkF = false;

                        // Marks the piece as taken if any trap X lies in the piece's span.
                        // lengthTrap - widthHom / 2 is the piece's left edge, and the upper bound
                        // is that edge plus the piece width. The early break assumes arrTrapMin is
                        // in ascending X.
                        for (int k = 0; k < arrTrapMin.Count; k++)
                        {
                            if (arrTrapMin[k].x > (lengthTrap + arrLandInfo[i].width - widthHom / 2))
                            {
                                break;
                            }
                            if (arrTrapMin[k].x >= (lengthTrap - widthHom / 2))
                            {
                                if (arrTrapMin[k].x <= (lengthTrap + arrLandInfo[i].width - widthHom / 2))
                                {
                                    checkF = true;
                                    break;
                                }
                            }
                        }
                        // A taken piece or a slope sends the scan forward to the next level piece
                        // that has no trap on it.
                        if (checkF || ItemLandInfo.TYPE_LAND_INFO.LEN == arrLandInfo[i].typeInfo || ItemLandInfo.TYPE_LAND_INFO.XUONG == arrLandInfo[i].typeInfo
                            || ItemLandInfo.TYPE_LAND_INFO.TREN_XUONG == arrLandInfo[i].typeInfo
                            || ItemLandInfo.TYPE_LAND_INFO.TREN_LEN == arrLandInfo[i].typeInfo)
                        {
                            int indexI = 1;
                            while (i + indexI < arrLandInfo.Count)
                            {
                                if (i + indexI < arrLandInfo.Count)
                                {
                                    lengthTrap = arrLandInfo[i + indexI].positionLandX + widthHom / 2;
                                    if (ItemLandInfo.TYPE_LAND_INFO.LEN == arrLandInfo[i + indexI].typeInfo || ItemLandInfo.TYPE_LAND_INFO.XUONG == arrLandInfo[i + indexI].typeInfo
                                        || ItemLandInfo.TYPE_LAND_INFO.TREN_LEN == arrLandInfo[i + indexI].typeInfo
                                            || ItemLandInfo.TYPE_LAND_INFO.TREN_XUONG == arrLandInfo[i + indexI].typeInfo)
                                    {
                                        indexI++;
                                    }
                                    else
                                    {
                                        bool checkB = false;

                                        for (int k = 0; k < arrTrapMin.Count; k++)
                                        {
                                            if (arrTrapMin[k].x > (lengthTrap + arrLandInfo[i].width - widthHom / 2))
                                            {
                                                break;
                                            }
                                            if (arrTrapMin[k].x >= (lengthTrap - widthHom / 2))
                                            {
                                                if (arrTrapMin[k].x <= (lengthTrap + arrLandInfo[i].width - widthHom / 2))
                                                {
                                                    checkB = true;
                                                    break;
                                                }
                                            }
                                        }
                                        // A level piece that already holds a trap is skipped too,
                                        // and the scan moves on to the next piece.
                                        if (checkB)
                                        {
                                            indexI++;
                                            continue;
                                        }

                                        heightTrap = arrLandInfo[i + indexI].positionLandY + arrLandInfo[i + indexI].height - truKhoangMatDuong;
                                        // The forward branch uses the same single-or-stack choice
                                        // as the level branch below, at the height of the piece
                                        // found.
                                        if (lap == 1)
                                        {
                                            arrVCHom.Add(new Vector3(lengthTrap, heightTrap, 0));
                                        }
                                        else if (lap == 2)
                                        {
                                            // Stack layout: two crates side by side 0.001 apart,
                                            // and a third on top at their midpoint, with z 0.5
                                            // marking it as the upper crate. With widthHom 0.93
                                            // and heightHom 0.86, a stack at X 10 and Y 2 puts
                                            // crates at 10, at 10.931, and at (10.465, 2.96).
                                            arrVCHom.Add(new Vector3(lengthTrap, heightTrap, 0));
                                            arrVCHom.Add(new Vector3(lengthTrap + widthHom + 0.001f, heightTrap, 0));
                                            arrVCHom.Add(new Vector3(lengthTrap + widthHom / 2, heightTrap + heightHom + 0.1f, 0.5f));
                                        }
                                        lengthTrap += UnityEngine.Random.Range(3f, 7f);
                                        countWidthVatCanTrap = lengthTrap;
                                        checkFBreak = true;
                                        break;
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            if (lap == 1)
                            {
                                arrVCHom.Add(new Vector3(lengthTrap, heightTrap, 0));
                            }
                            else if (lap == 2)
                            {
                                arrVCHom.Add(new Vector3(lengthTrap, heightTrap, 0));
                                arrVCHom.Add(new Vector3(lengthTrap + widthHom + 0.001f, heightTrap, 0));
                                arrVCHom.Add(new Vector3(lengthTrap + widthHom / 2, heightTrap + heightHom + 0.1f, 0.5f));
                            }
                            // As with traps, the shared cursor moves 3 to 7 past the first crate,
                            // so the outer walk resumes after the placed crates.
                            lengthTrap += UnityEngine.Random.Range(3f, 7f);
                            countWidthVatCanTrap = lengthTrap;

                            break;
                        }
                    }
                    if (checkFBreak)
                    {
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Places pillars like the other placers, on the piece top. It rejects any piece whose span
    /// already holds a trap or a crate and falls forward to the next free level piece.
    /// </summary>
    void createCotSet()
    {
        countWidthVatCanTrap = 0;
        while (countWidthVatCanTrap < countWidthMap)
        {
            countWidthVatCanTrap += kcVatCan;
            int tileKT = UnityEngine.Random.Range(0, 100);
            if (tileKT < tileXhCotSet)
            {
                float lengthTrap = UnityEngine.Random.Range(0, 7.5f) + countWidthVatCanTrap;
                float heightTrap = 0;
                for (int i = 0; i < arrLandInfo.Count; i++)
                {
                    bool checkFBreak = false;
                    if (lengthTrap >= arrLandInfo[i].positionLandX && (lengthTrap <= (arrLandInfo[i].positionLandX + arrLandInfo[i].width)))
                    {
                        lengthTrap = arrLandInfo[i].positionLandX + widthCotSet / 2;
                        heightTrap = arrLandInfo[i].positionLandY + arrLandInfo[i].height;

                        bool checkF = false;

                        // The same span test as in createHom, using half a pillar width to recover
                        // the piece's left edge.
                        for (int k = 0; k < arrTrapMin.Count; k++)
                        {
                            if (arrTrapMin[k].x > (lengthTrap + arrLandInfo[i].width - widthCotSet / 2))
                            {
                                break;
                            }
                            if (arrTrapMin[k].x >= (lengthTrap - widthCotSet / 2))
                            {
                                if (arrTrapMin[k].x <= (lengthTrap + arrLandInfo[i].width - widthCotSet / 2))
                                {
                                    checkF = true;
                                    break;
                                }
                            }
                        }

                        // The crate check only runs when no trap was found, since either one is
                        // enough to reject the piece.
                        if (!checkF)
                        {

                            for (int k = 0; k < arrVCHom.Count; k++)
                            {
                                if (arrVCHom[k].x > (lengthTrap + arrLandInfo[i].width - widthCotSet / 2))
                                {
                                    break;
                                }
                                if (arrVCHom[k].x >= (lengthTrap - widthCotSet / 2))
                                {
                                    if (arrVCHom[k].x <= (lengthTrap + arrLandInfo[i].width - widthCotSet / 2))
                                    {
                                        checkF = true;
                                        break;
                                    }
                                }
                            }
                        }

                        if (checkF || ItemLandInfo.TYPE_LAND_INFO.LEN == arrLandInfo[i].typeInfo || ItemLandInfo.TYPE_LAND_INFO.XUONG == arrLandInfo[i].typeInfo
                             || ItemLandInfo.TYPE_LAND_INFO.TREN_XUONG == arrLandInfo[i].typeInfo
                            || ItemLandInfo.TYPE_LAND_INFO.TREN_LEN == arrLandInfo[i].typeInfo)
                        {
                            int indexI = 1;
                            while (i + indexI < arrLandInfo.Count)
                            {
                                if (i + indexI < arrLandInfo.Count)
                                {
                                    lengthTrap = arrLandInfo[i + indexI].positionLandX + widthCotSet / 2;
                                    if (ItemLandInfo.TYPE_LAND_INFO.LEN == arrLandInfo[i + indexI].typeInfo || ItemLandInfo.TYPE_LAND_INFO.XUONG == arrLandInfo[i + indexI].typeInfo
                                        || ItemLandInfo.TYPE_LAND_INFO.TREN_LEN == arrLandInfo[i + indexI].typeInfo
                                            || ItemLandInfo.TYPE_LAND_INFO.TREN_XUONG == arrLandInfo[i + indexI].typeInfo)
                                    {
                                        indexI++;
                                    }
                                    else
                                    {
                                        bool checkB = false;

                                        for (int k = 0; k < arrTrapMin.Count; k++)
                                        {
                                            if (arrTrapMin[k].x > (lengthTrap + arrLandInfo[i].width - widthCotSet / 2))
                                            {
                                                break;
                                            }
                                            if (arrTrapMin[k].x >= (lengthTrap - widthCotSet / 2))
                                            {
                                                if (arrTrapMin[k].x <= (lengthTrap + arrLandInfo[i].width - widthCotSet / 2))
                                                {
                                                    checkB = true;
                                                    break;
                                                }
                                            }
                                        }


                                        // In the forward scan, the crate list is likewise only
                                        // searched when the candidate piece holds no trap.
                                        if (!checkB)
                                        {
                                            for (int k = 0; k < arrVCHom.Count; k++)
                                            {
                                                if (arrVCHom[k].x > (lengthTrap + arrLandInfo[i].width - widthCotSet / 2))
                                                {
                                                    break;
                                                }
                                                if (arrVCHom[k].x >= (lengthTrap - widthCotSet / 2))
                                                {
                                                    if (arrVCHom[k].x <= (lengthTrap + arrLandInfo[i].width - widthCotSet / 2))
                                                    {
                                                        checkB = true;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        if (checkB)
                                        {
                                            indexI++;
                                            continue;

                                        }

                                        // The pillar takes the top of the level piece found, with
                                        // no sinking as for crates.
                                        heightTrap = arrLandInfo[i + indexI].positionLandY + arrLandInfo[i + indexI].height;

                                        arrCotSet.Add(new Vector3(lengthTrap, heightTrap, 0));
                                        lengthTrap += UnityEngine.Random.Range(3f, 7f);
                                        countWidthVatCanTrap = lengthTrap;
                                        checkFBreak = true;
                                        break;
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            arrCotSet.Add(new Vector3(lengthTrap, heightTrap, 0));
                            lengthTrap += UnityEngine.Random.Range(3f, 7f);
                            countWidthVatCanTrap = lengthTrap;

                            break;
                        }
                    }

                    if (checkFBreak)
                    {
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Places chemical crates on the piece top, rejecting pieces whose span holds a trap, a crate
    /// or a pillar. It uses widthCotSet for its offset and overlap range, and widthCuaChan for the
    /// right end of the pillar check.
    /// </summary>
    void createHomHoaChat()
    {
        countWidthVatCanTrap = 0;
        while (countWidthVatCanTrap < countWidthMap)
        {
            countWidthVatCanTrap += kcVatCan;
            int tileKT = UnityEngine.Random.Range(0, 100);
            if (tileKT < tileXhHomhoaChat)
            {
                float lengthTrap = UnityEngine.Random.Range(0, 7.5f) + countWidthVatCanTrap;
                float heightTrap = 0;
                for (int i = 0; i < arrLandInfo.Count; i++)
                {
                    bool checkFBreak = false;
                    if (lengthTrap >= arrLandInfo[i].positionLandX && (lengthTrap <= (arrLandInfo[i].positionLandX + arrLandInfo[i].width)))
                    {
                        lengthTrap = arrLandInfo[i].positionLandX + widthCotSet / 2;
                        heightTrap = arrLandInfo[i].positionLandY + arrLandInfo[i].height;

                        bool checkF = false;

                        // Traps are checked first; each later check runs only while the piece is
                        // still free.
                        for (int k = 0; k < arrTrapMin.Count; k++)
                        {
                            if (arrTrapMin[k].x > (lengthTrap + arrLandInfo[i].width - widthCotSet / 2))
                            {
                                break;
                            }
                            if (arrTrapMin[k].x >= (lengthTrap - widthCotSet / 2))
                            {
                                if (arrTrapMin[k].x <= (lengthTrap + arrLandInfo[i].width - widthCotSet / 2))
                                {
                                    checkF = true;
                                    break;
                                }
                            }
                        }

                        if (!checkF)
                        {

                            for (int k = 0; k < arrVCHom.Count; k++)
                            {
                                if (arrVCHom[k].x > (lengthTrap + arrLandInfo[i].width - widthCotSet / 2))
                                {
                                    break;
                                }
                                if (arrVCHom[k].x >= (lengthTrap - widthCotSet / 2))
                                {
                                    if (arrVCHom[k].x <= (lengthTrap + arrLandInfo[i].width - widthCotSet / 2))
                                    {
                                        checkF = true;
                                        break;
                                    }
                                }
                            }
                        }

                        if (!checkF)
                        {
                            for (int k = 0; k < arrCotSet.Count; k++)
                            {
                                if (arrCotSet[k].x > (lengthTrap + arrLandInfo[i].width - widthCuaChan / 2))
                                {
                                    break;
                                }
                                if (arrCotSet[k].x >= (lengthTrap - widthCotSet / 2))
                                {
                                    if (arrCotSet[k].x <= (lengthTrap + arrLandInfo[i].width - widthCuaChan / 2f))
                                    {
                                        checkF = true;
                                        break;
                                    }
                                }
                            }
                        }
                        if (!checkF)
                        {
                            for (int k = 0; k < arrCotSet.Count; k++)
                            {
                                if (arrCotSet[k].x > (lengthTrap + arrLandInfo[i].width - widthCuaChan / 2))
                                {
                                    break;
                                }
                                if (arrCotSet[k].x >= (lengthTrap - widthCotSet / 2))
                                {
                                    if (arrCotSet[k].x <= (lengthTrap + arrLandInfo[i].width - widthCuaChan / 2f))
                                    {
                                        checkF = true;
                                        break;
                                    }
                                }
                            }
                        }


                        if (checkF || ItemLandInfo.TYPE_LAND_INFO.LEN == arrLandInfo[i].typeInfo || ItemLandInfo.TYPE_LAND_INFO.XUONG == arrLandInfo[i].typeInfo
                             || ItemLandInfo.TYPE_LAND_INFO.TREN_XUONG == arrLandInfo[i].typeInfo
                            || ItemLandInfo.TYPE_LAND_INFO.TREN_LEN == arrLandInfo[i].typeInfo)
                        {
                            int indexI = 1;
                            while (i + indexI < arrLandInfo.Count)
                            {
                                if (i + indexI < arrLandInfo.Count)
                                {
                                    lengthTrap = arrLandInfo[i + indexI].positionLandX + widthCotSet / 2;
                                    if (ItemLandInfo.TYPE_LAND_INFO.LEN == arrLandInfo[i + indexI].typeInfo || ItemLandInfo.TYPE_LAND_INFO.XUONG == arrLandInfo[i + indexI].typeInfo
                                        || ItemLandInfo.TYPE_LAND_INFO.TREN_LEN == arrLandInfo[i + indexI].typeInfo
                                            || ItemLandInfo.TYPE_LAND_INFO.TREN_XUONG == arrLandInfo[i + indexI].typeInfo)
                                    {
                                        indexI++;
                                    }
                                    else
                                    {
                                        // The forward scan rechecks traps and crates on each level
                                        // piece before placing.
                                        bool checkB = false;

                                        for (int k = 0; k < arrTrapMin.Count; k++)
                                        {
                                            if (arrTrapMin[k].x > (lengthTrap + arrLandInfo[i].width - widthCotSet / 2))
                                            {
                                                break;
                                            }
                                            if (arrTrapMin[k].x >= (lengthTrap - widthCotSet / 2))
                                            {
                                                if (arrTrapMin[k].x <= (lengthTrap + arrLandInfo[i].width - widthCotSet / 2))
                                                {
                                                    checkB = true;
                                                    break;
                                                }
                                            }
                                        }


                                        if (!checkB)
                                        {
                                            for (int k = 0; k < arrVCHom.Count; k++)
                                            {
                                                if (arrVCHom[k].x > (lengthTrap + arrLandInfo[i].width - widthCotSet / 2))
                                                {
                                                    break;
                                                }
                                                if (arrVCHom[k].x >= (lengthTrap - widthCotSet / 2))
                                                {
                                                    if (arrVCHom[k].x <= (lengthTrap + arrLandInfo[i].width - widthCotSet / 2))
                                                    {
                                                        checkB = true;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        if (checkB)
                                        {
                                            indexI++;
                                            continue;

                                        }

                                        heightTrap = arrLandInfo[i + indexI].positionLandY + arrLandInfo[i + indexI].height;

                                        arrHomHoaChat.Add(new Vector3(lengthTrap, heightTrap, 0));
                                        lengthTrap += UnityEngine.Random.Range(3f, 7f);
                                        countWidthVatCanTrap = lengthTrap;
                                        checkFBreak = true;
                                        break;
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            arrHomHoaChat.Add(new Vector3(lengthTrap, heightTrap, 0));
                            lengthTrap += UnityEngine.Random.Range(3f, 7f);
                            countWidthVatCanTrap = lengthTrap;

                            break;
                        }
                    }

                    if (checkFBreak)
                    {
                        break;
                    }
                }
            }
        }
    }

	/// <summary>
	/// Bomb-rain points from createItemMuaBoom and the objects drawn for them; the drawn ones are
	/// removed when behind the window or deactivated.
	/// </summary>
	List<Vector3> arrItemMuaBom = new List<Vector3>();
	List<GameObject> arrItemMuaBomShow = new List<GameObject>();
	//
	// vat can
	List<Vector3> arrTrapMin = new List<Vector3>();
	/// <summary>
	/// Crate, pillar and chemical-crate points. x and y are as placed, z is 0 until drawn (0.5 for
	/// an upper crate), and updateShowLand sets z to 1 once drawn.
	/// </summary>
	List<Vector3> arrVCHom = new List<Vector3>();
	List<Vector3> arrCotSet = new List<Vector3>();
	List<Vector3> arrHomHoaChat = new List<Vector3>();
	
	/// <summary>
	/// GameObjects drawn from the point lists above, destroyed once they fall behind the window.
	/// </summary>
	List<GameObject> arrCotSetShow = new List<GameObject>();
	List<GameObject> arrTrapShow = new List<GameObject>();
	List<GameObject> arrHomShow = new List<GameObject>();
	List<GameObject> arrHomHoaChatShow = new List<GameObject>();
	
	/// <summary>
	/// Crate height, used to lift the upper crate of a stack.
	/// </summary>
	float heightHom = 0.86f;
	float heightTrap = 0.48f;
	/// <summary>
	/// Half of each width centres an obstacle on a piece's left edge and recovers that edge in the
	/// overlap checks.
	/// </summary>
	float widthHom = 0.93f;
	float widthCotSet = 0.85f;
	float widthTrap = 0.89f;
    /// <summary>
    /// Distance the placers' cursor moves before each chance roll.
    /// </summary>
    float kcVatCan = 8;
    /// <summary>
    /// Percent chance per roll for each obstacle type; 0 turns a type off, and 100 or more places
    /// one at every step.
    /// </summary>
    public int tileXhHom = 5;
    public int tileXhTrap = 5;
	public int tileXhCotSet = 5;
	public int tileXhHomhoaChat = 5;

    float toiThieu2vat = 3;
	/// <summary>
	/// Depth a crate base sits below the piece top.
	/// </summary>
	float truKhoangMatDuong = 0.7f;
	
	// cua chan
	
	public int tileXhCuaChan = 5;
	/// <summary>
	/// Door points from createCuaChan and the objects drawn for them.
	/// </summary>
	List<Vector3> arrCuaChan = new List<Vector3>();
	List<GameObject> arrCuaChanShow = new List<GameObject>();
	
	/// <summary>
	/// Used in the right-hand bounds of the overlap ranges in createCuaChan and createHomHoaChat.
	/// </summary>
	public float widthCuaChan = 0.85f;
	
	/// <summary>
	/// Places doors like the other placers, but only on pieces whose positionLandY is at least
	/// 5.55. With the default minTang2 this is exactly the upper-zone floor, 6.5 - 0.95. It rejects
	/// pieces holding a trap, crate, pillar or chemical crate, or with a floating platform over the
	/// start of their span.
	/// </summary>
	void createCuaChan()
    {
        countWidthVatCanTrap = 0;
        while (countWidthVatCanTrap < countWidthMap)
        {
            countWidthVatCanTrap += kcVatCan;
            int tileKT = UnityEngine.Random.Range(0, 100);
            if (tileKT < tileXhCuaChan)
            {
                float lengthTrap = UnityEngine.Random.Range(0, 7.5f) + countWidthVatCanTrap;
                float heightTrap = 0;
                for (int i = 0; i < arrLandInfo.Count; i++)
                {
                    // Pieces below 5.55 are skipped before the containment test, so a candidate
                    // over lower ground finds no piece and nothing is placed for that roll.
                    if (arrLandInfo[i].positionLandY < 5.55f)
                    {
                        continue;
                    }
                    bool checkFBreak = false;
                    if (lengthTrap >= arrLandInfo[i].positionLandX && (lengthTrap <= (arrLandInfo[i].positionLandX + arrLandInfo[i].width)))
                    {
                        lengthTrap = arrLandInfo[i].positionLandX + widthCotSet / 2;
                        heightTrap = arrLandInfo[i].positionLandY + arrLandInfo[i].height;

                        bool checkF = false;

                        for (int k = 0; k < arrTrapMin.Count; k++)
                        {
                            if (arrTrapMin[k].x > (lengthTrap + arrLandInfo[i].width - widthCotSet / 2))
                            {
                                break;
                            }
                            if (arrTrapMin[k].x >= (lengthTrap - widthCotSet / 2))
                            {
                                if (arrTrapMin[k].x <= (lengthTrap + arrLandInfo[i].width - widthCotSet / 2))
                                {
                                    checkF = true;
                                    break;
                                }
                            }
                        }
                        if (!checkF)
                        {
                            // A platform counts if it starts at or after the range's left end and
                            // its midpoint lies before the right end. The loop stops at the first
                            // platform whose midpoint is past the range, so arrLandInfoT must be
                            // in ascending X.
                            for (int k = 0; k < arrLandInfoT.Count; k++)
                            {
                                if (arrLandInfoT[k].positionLandX + arrLandInfoT[k].width / 2 > (lengthTrap + arrLandInfo[i].width - widthCuaChan / 2))
                                {
                                    break;
                                }
                                if (arrLandInfoT[k].positionLandX >= (lengthTrap - widthCuaChan / 2))
                                {
                                    if ((arrLandInfoT[k].positionLandX + arrLandInfoT[k].width / 2) <= (lengthTrap + arrLandInfo[i].width - widthCuaChan / 2))
                                    {
                                        checkF = true;
                                        break;
                                    }
                                }
                            }
                        }

                        if (!checkF)
                        {

                            for (int k = 0; k < arrVCHom.Count; k++)
                            {
                                if (arrVCHom[k].x > (lengthTrap + arrLandInfo[i].width - widthCuaChan / 2))
                                {
                                    break;
                                }
                                if (arrVCHom[k].x >= (lengthTrap - widthCotSet / 2))
                                {
                                    if (arrVCHom[k].x <= (lengthTrap + arrLandInfo[i].width - widthCuaChan / 2f))
                                    {
                                        checkF = true;
                                        break;
                                    }
                                }
                            }
                        }

                        if (!checkF)
                        {

                            for (int k = 0; k < arrCotSet.Count; k++)
                            {
                                if (arrCotSet[k].x > (lengthTrap + arrLandInfo[i].width - widthCuaChan / 2))
                                {
                                    break;
                                }
                                if (arrCotSet[k].x >= (lengthTrap - widthCotSet / 2))
                                {
                                    if (arrCotSet[k].x <= (lengthTrap + arrLandInfo[i].width - widthCuaChan / 2f))
                                    {
                                        checkF = true;
                                        break;
                                    }
                                }
                            }
                        }
                        if (!checkF)
                        {

                            for (int k = 0; k < arrHomHoaChat.Count; k++)
                            {
                                if (arrHomHoaChat[k].x > (lengthTrap + arrLandInfo[i].width - widthCuaChan / 2))
                                {
                                    break;
                                }
                                if (arrHomHoaChat[k].x >= (lengthTrap - widthCotSet / 2))
                                {
                                    if (arrHomHoaChat[k].x <= (lengthTrap + arrLandInfo[i].width - widthCuaChan / 2f))
                                    {
                                        checkF = true;
                                        break;
                                    }
                                }
                            }
                        }


                        if (checkF || ItemLandInfo.TYPE_LAND_INFO.LEN == arrLandInfo[i].typeInfo || ItemLandInfo.TYPE_LAND_INFO.XUONG == arrLandInfo[i].typeInfo
                             || ItemLandInfo.TYPE_LAND_INFO.TREN_XUONG == arrLandInfo[i].typeInfo
                            || ItemLandInfo.TYPE_LAND_INFO.TREN_LEN == arrLandInfo[i].typeInfo)
                        {
                            int indexI = 1;
                            while (i + indexI < arrLandInfo.Count)
                            {
                                if (i + indexI < arrLandInfo.Count)
                                {
                                    lengthTrap = arrLandInfo[i + indexI].positionLandX + widthCotSet / 2;
                                    if (ItemLandInfo.TYPE_LAND_INFO.LEN == arrLandInfo[i + indexI].typeInfo || ItemLandInfo.TYPE_LAND_INFO.XUONG == arrLandInfo[i + indexI].typeInfo
                                        || ItemLandInfo.TYPE_LAND_INFO.TREN_LEN == arrLandInfo[i + indexI].typeInfo
                                            || ItemLandInfo.TYPE_LAND_INFO.TREN_XUONG == arrLandInfo[i + indexI].typeInfo)
                                    {
                                        indexI++;
                                    }
                                    else
                                    {
                                        bool checkB = false;

                                        for (int k = 0; k < arrTrapMin.Count; k++)
                                        {
                                            if (arrTrapMin[k].x > (lengthTrap + arrLandInfo[i].width - widthCotSet / 2))
                                            {
                                                break;
                                            }
                                            if (arrTrapMin[k].x >= (lengthTrap - widthCotSet / 2))
                                            {
                                                if (arrTrapMin[k].x <= (lengthTrap + arrLandInfo[i].width - widthCotSet / 2))
                                                {
                                                    checkB = true;
                                                    break;
                                                }
                                            }
                                        }

                                        if (!checkB)
                                        {
                                            for (int k = 0; k < arrLandInfoT.Count; k++)
                                            {
                                                if (arrLandInfoT[k].positionLandX + arrLandInfoT[k].width / 2 > (lengthTrap + arrLandInfo[i].width - widthCuaChan / 2))
                                                {
                                                    break;
                                                }
                                                // The forward scan tests the platform midpoint at
                                                // both ends of the range, unlike the first check,
                                                // which tests the platform's X at the left end.
                                                if ((arrLandInfoT[k].positionLandX + arrLandInfoT[k].width / 2) >= (lengthTrap - widthCuaChan / 2))
                                                {
                                                    if ((arrLandInfoT[k].positionLandX + arrLandInfoT[k].width / 2) <= (lengthTrap + arrLandInfo[i].width - widthCuaChan / 2))
                                                    {
                                                        checkB = true;
                                                        break;
                                                    }
                                                }
                                            }
                                        }

                                        if (!checkB)
                                        {
                                            for (int k = 0; k < arrVCHom.Count; k++)
                                            {
                                                if (arrVCHom[k].x > (lengthTrap + arrLandInfo[i].width - widthCotSet / 2))
                                                {
                                                    break;
                                                }
                                                if (arrVCHom[k].x >= (lengthTrap - widthCotSet / 2))
                                                {
                                                    if (arrVCHom[k].x <= (lengthTrap + arrLandInfo[i].width - widthCotSet / 2))
                                                    {
                                                        checkB = true;
                                                        break;
                                                    }
                                                }
                                            }
                                        }

                                        if (checkB)
                                        {
                                            indexI++;
                                            continue;

                                        }

                                        heightTrap = arrLandInfo[i + indexI].positionLandY + arrLandInfo[i + indexI].height;

                                        arrCuaChan.Add(new Vector3(lengthTrap, heightTrap, 0));
                                        lengthTrap += UnityEngine.Random.Range(3f, 7f);
                                        countWidthVatCanTrap = lengthTrap;
                                        checkFBreak = true;
                                        break;
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            arrCuaChan.Add(new Vector3(lengthTrap, heightTrap, 0));
                            lengthTrap += UnityEngine.Random.Range(3f, 7f);
                            countWidthVatCanTrap = lengthTrap;

                            break;
                        }
                    }

                    if (checkFBreak)
                    {
                        break;
                    }
                }
            }
        }
    }
	
	/// <summary>
	/// Clones the map's template pieces, initialises each through LandTideScript.setupBefore and
	/// hides it. Maps 0 and 1 use the LandElement set. Every other map uses the Map2 slopes and
	/// flats but shares the base and upper-slope pieces.
	/// </summary>
	void setupCreateForMap()
	{
        if(indexMap1 == 1 || indexMap1 == 0)
        {
            prefabLandDocLen = Instantiate(Resources.Load("LandElement/ElementLandLen1", typeof(GameObject))) as GameObject;
            prefabLandDocXuong = Instantiate(Resources.Load("LandElement/ElementLandXuong1", typeof(GameObject))) as GameObject;
            prefabLandNgangDuoi = Instantiate(Resources.Load("LandElement/ElementLandNgangDuoi1", typeof(GameObject))) as GameObject;
            prefabLandDe1 = Instantiate(Resources.Load("LandElement/ElementLandDe1", typeof(GameObject))) as GameObject;
            prefabLandNgangTren = Instantiate(Resources.Load("LandElement/ElementLandNgangTren1", typeof(GameObject))) as GameObject;
            prefabLandDe2 = Instantiate(Resources.Load("LandElement/ElementLandDe2", typeof(GameObject))) as GameObject;

            prefabLandDocLenT1 = Instantiate(Resources.Load("LandElement/ElementLandLenT1", typeof(GameObject))) as GameObject;
            prefabLandDocXuongT1 = Instantiate(Resources.Load("LandElement/ElementLandXuongT1", typeof(GameObject))) as GameObject;
        } else {
            prefabLandDocLen = Instantiate(Resources.Load("LandElement/Map2/Map2ElementLandLen1", typeof(GameObject))) as GameObject;
            prefabLandDocXuong = Instantiate(Resources.Load("LandElement/Map2/Map2ElementLandXuong1", typeof(GameObject))) as GameObject;
            prefabLandNgangDuoi = Instantiate(Resources.Load("LandElement/Map2/Map2ElementLandNgangDuoi1", typeof(GameObject))) as GameObject;
            prefabLandDe1 = Instantiate(Resources.Load("LandElement/ElementLandDe1", typeof(GameObject))) as GameObject;
            prefabLandNgangTren = Instantiate(Resources.Load("LandElement/Map2/Map2ElementLandNgangTren1", typeof(GameObject))) as GameObject;
            prefabLandDe2 = Instantiate(Resources.Load("LandElement/ElementLandDe2", typeof(GameObject))) as GameObject;
            
            prefabLandDocLenT1 = Instantiate(Resources.Load("LandElement/ElementLandLenT1", typeof(GameObject))) as GameObject;
            prefabLandDocXuongT1 = Instantiate(Resources.Load("LandElement/ElementLandXuongT1", typeof(GameObject))) as GameObject;
        }

		// Templates stay inactive; they only provide sizes and serve as sources for Instantiate in
		// updateShowLand.
		if(prefabLandDocLen != null)
        {
			prefabLandDocLen.GetComponent<LandTideScript>().setupBefore();
			prefabLandDocLen.SetActive(false);
		}
		
		if(prefabLandDocXuong != null)
        {
			prefabLandDocXuong.GetComponent<LandTideScript>().setupBefore();
			prefabLandDocXuong.SetActive(false);
		}
		
		if(prefabLandNgangDuoi != null)
        {
			prefabLandNgangDuoi.GetComponent<LandTideScript>().setupBefore();
			prefabLandNgangDuoi.SetActive(false);
		}
		
		if(prefabLandDe1 != null)
        {
			prefabLandDe1.GetComponent<LandTideScript>().setupBefore();
			prefabLandDe1.SetActive(false);
		}
		
		if(prefabLandNgangTren != null)
        {
			prefabLandNgangTren.GetComponent<LandTideScript>().setupBefore();
			prefabLandNgangTren.SetActive(false);
		}
		
		if(prefabLandDe2 != null)
        {
			prefabLandDe2.GetComponent<LandTideScript>().setupBefore();
			prefabLandDe2.SetActive(false);
		}
		
		if(prefabLandDocLenT1 != null)
        {
			prefabLandDocLenT1.GetComponent<LandTideScript>().setupBefore();
			prefabLandDocLenT1.SetActive(false);
		}
		
		if(prefabLandDocXuongT1 != null)
        {
			prefabLandDocXuongT1.GetComponent<LandTideScript>().setupBefore();
			prefabLandDocXuongT1.SetActive(false);
		}
		
		if (prefabLandNgangDuoi != null)
        {
			// widthLandInput is one flat-piece width. It is the size of a gap in createRandomMap
			// and the extra margin behind the camera in the streaming window.
			widthLandInput = prefabLandNgangDuoi.GetComponent<LandTideScript>().width;
		}
	}
	
	/// <summary>
	/// Clones the floating-platform template, whose size is used by creatLandTrenKhu2 and
	/// createLandTren.
	/// </summary>
	void setupCreateForMapT()
	{			
		prefabLandNgangDuoiT = Instantiate(Resources.Load("LandElement/ElementLandNgangDuoiT1", typeof(GameObject))) as GameObject;
		prefabLandNgangDuoiT.GetComponent<LandTideScript>().setupBefore();
		widthLandInputT = prefabLandNgangDuoiT.GetComponent<LandTideScript>().width;
		prefabLandNgangDuoiT.SetActive(false);
		
	}

    float widthLandInput;
    float widthLandInputT;

    /// <summary>
    /// Cursor shared by all obstacle placers; each resets it, so they must not run interleaved.
    /// </summary>
    float countWidthVatCanTrap;
    /// <summary>
    /// Right end of the generated ground. Every generator appends at this X and advances it, and
    /// createLandBossDiBo keeps advancing it during play.
    /// </summary>
    float countWidthMap;
    /// <summary>
    /// Cursor used only by createLandTren.
    /// </summary>
    float countWidthTren;

    /// <summary>
    /// Streams the map once per physics step. For maps 0 and 1 it also calls updateCreateMapBoss,
    /// which appends one flat piece whenever the window's right edge lies past the generated end.
    /// </summary>
    void FixedUpdate()
    {
		updateShowLand();


        if (indexMap1 == 1 || indexMap1 == 0)
        {
            updateCreateMapBoss();
        }
    }
	
	// create land thuong
	
    void createRandomMap()
    {
		// Builds one lower-zone stretch of length rangeKhu1. It alternates flat runs with tier
		// steps or gaps, then descends to tier 0, adds three flat pieces and, for maps 0 and 1,
		// starts the climb to the upper zone. At rangeMap it returns at once, skipping the descent
		// and the climb, which ends the generation chain.
		float rangeToi = countWidthMap + rangeKhu1;
		if(countWidthMap >= rangeMap)
        {
			return;
		}
		
		while(countWidthMap < rangeToi)
        {
			if(countWidthMap >= rangeMap)
            {
				return;
			}
			// With the defaults this is 0 or 1, so the loop below emits 10 or 20 flat pieces.
			int nhayLandRd = UnityEngine.Random.Range(0, maxIndexLandAfterRdLand / indexNhayLandRdLand);
			for(int i = 0; i < (nhayLandRd + 1) * indexNhayLandRdLand; i++)
            {
				ItemLandInfo info = new ItemLandInfo();
				info.indexTang = indexTang;
				if(indexTang == 0)
                {
					info.typeInfo = ItemLandInfo.TYPE_LAND_INFO.NGANG_DUOI;
				} else {
					info.typeInfo = ItemLandInfo.TYPE_LAND_INFO.NGANG_TREN;
				}
				
				float heightBeginMore = 0;
				// Flat pieces at tier 0 or 1 start at Y 0; at tier 2 they start on top of a De2
				// base. The visible height of raised tiers comes from base blocks that
				// updateShowLand stacks underneath.
				if(indexTang == 0 || indexTang == 1)
                {
					info.height = prefabLandNgangDuoi.GetComponent<LandTideScript>().height;
					heightBeginMore = 0;
				} else if(indexTang == 2)
                {
					info.height = prefabLandNgangDuoi.GetComponent<LandTideScript>().height;
					heightBeginMore = prefabLandDe2.GetComponent<LandTideScript>().height;
				}
				info.width = prefabLandNgangDuoi.GetComponent<LandTideScript>().width;
				info.positionLandX = countWidthMap;
				info.positionLandY = heightBeginMore;
				
				
				countWidthMap += info.width - themVaoX;
				
				arrLandInfo.Add(info);
			}
			
			
			// random co and ho
			int tileRandomCoVaHo = UnityEngine.Random.Range(0, 100);
			
			bool luc1Len = false;
			// A gap is a jump in countWidthMap with no record, so nothing is drawn there and no
			// obstacle or enemy point can land in it.
			if(tileRandomCoVaHo < tileXuatHienHo)
            {
				countWidthMap += widthLandInput;
			} else {
				
				// At the lowest tier the ground can only climb, and at the highest tier it can
				// only descend. Between them, a coin flip decides. luc1Len (rolled against
				// tileLenTangNua) makes the step two tiers instead of one, where two tiers lie
				// between minTang and maxTang.
				if(indexTang == minTang)
                {
					// At the bottom tier the step must go up. The double step needs more than one
					// tier of room above, so with minTang 0 and maxTang 1 (1 - 0 = 1) it is never
					// taken.
					checkUpTang = true;
					if(maxTang - indexTang > 1 && UnityEngine.Random.Range(0, 100) < tileLenTangNua)
                    {
						luc1Len = true;
					}
				} else if(indexTang == maxTang)
                {
					checkUpTang = false;
					if(indexTang - minTang > 1 && UnityEngine.Random.Range(0, 100) < tileLenTangNua)
                    {
						luc1Len = true;
					}
				} else if(UnityEngine.Random.Range(0, 2) == 0)
                {
					// Between the bounds, Range(0, 2) yields 0 or 1, giving an even split between
					// up and down.
					checkUpTang = true;
				} else {
					checkUpTang = false;
				}
				
				if(checkUpTang)
                {
					// The LEN piece keeps the tier it starts from, and indexTang rises after it.
					// From tier 0, a LEN piece at tier 0 is followed by a NGANG_TREN piece at tier
					// 1.
					ItemLandInfo info = new ItemLandInfo();
					info.indexTang = indexTang;
					info.typeInfo = ItemLandInfo.TYPE_LAND_INFO.LEN;
					float heightBegin = 0;
					if(indexTang == 0)
                    {
						info.height = prefabLandDocLen.GetComponent<LandTideScript>().height;
						heightBegin = 0;
					} else if(indexTang == 1)
                    {
						info.height = prefabLandDocLen.GetComponent<LandTideScript>().height;
						heightBegin = prefabLandDe2.GetComponent<LandTideScript>().height;
					}
					info.width = prefabLandNgangDuoi.GetComponent<LandTideScript>().width;
					info.positionLandX = countWidthMap;
					info.positionLandY = heightBegin;
					countWidthMap += info.width - themVaoX;
					arrLandInfo.Add(info);
					indexTang ++;
					// A double step adds a second LEN piece at the next tier, so the ground rises
					// two tiers over two slope widths.
					if(luc1Len)
                    {
						heightBegin = 0;
						ItemLandInfo info1 = new ItemLandInfo();
						info1.indexTang = indexTang;
						info1.typeInfo = ItemLandInfo.TYPE_LAND_INFO.LEN;
						if(indexTang == 0)
                        {
							info1.height = prefabLandDocLen.GetComponent<LandTideScript>().height;
							heightBegin = 0;
						} else if(indexTang == 1)
                        {
							info1.height = prefabLandDocLen.GetComponent<LandTideScript>().height;
							heightBegin = prefabLandDe2.GetComponent<LandTideScript>().height;
						}
						info1.width = prefabLandNgangDuoi.GetComponent<LandTideScript>().width;
						info1.positionLandX = countWidthMap;
						info1.positionLandY = heightBegin;
						countWidthMap += info1.width - themVaoX;
						arrLandInfo.Add(info1);
						indexTang++;
					}
					
				} else {
					
					// For a descent the tier drops first, so the XUONG piece carries the lower
					// tier it leads down to.
					indexTang--;
					
					ItemLandInfo info = new ItemLandInfo();
					info.indexTang = indexTang;
					info.typeInfo = ItemLandInfo.TYPE_LAND_INFO.XUONG;
					float heightBegin = 0;
					if(indexTang == 0)
                    {
						info.height = prefabLandDocXuong.GetComponent<LandTideScript>().height;
						heightBegin = 0;
					} else if(indexTang == 1)
                    {
						info.height = prefabLandDocXuong.GetComponent<LandTideScript>().height;
						heightBegin = prefabLandDe2.GetComponent<LandTideScript>().height;
					}
					info.width = prefabLandNgangDuoi.GetComponent<LandTideScript>().width;
					info.positionLandX = countWidthMap;
					info.positionLandY = heightBegin;
					countWidthMap += info.width - themVaoX;
					arrLandInfo.Add(info);
					
					// A double descent drops one more tier and adds a second XUONG piece right
					// after the first.
					if(luc1Len)
                    {
						indexTang--;
						ItemLandInfo info1 = new ItemLandInfo();
						info1.indexTang = indexTang;
						info1.typeInfo = ItemLandInfo.TYPE_LAND_INFO.XUONG;
						heightBegin = 0;
						if(indexTang == 0)
                        {
							info1.height = prefabLandDocXuong.GetComponent<LandTideScript>().height;
							heightBegin = 0;
						} else if(indexTang == 1)
                        {
							info1.height = prefabLandDocXuong.GetComponent<LandTideScript>().height;
							heightBegin = prefabLandDe2.GetComponent<LandTideScript>().height;
						}
						info1.width = prefabLandNgangDuoi.GetComponent<LandTideScript>().width;
						info1.positionLandX = countWidthMap;
						info1.positionLandY = heightBegin;
						countWidthMap += info1.width - themVaoX;
						arrLandInfo.Add(info1);
						
					}
				}
				// Every step ends with one flat piece at the new tier, so the next run starts
				// level.
				ItemLandInfo info2 = new ItemLandInfo();
				info2.indexTang = indexTang;
				if(indexTang == 0)
                {
					info2.typeInfo = ItemLandInfo.TYPE_LAND_INFO.NGANG_DUOI;
				} else {
					info2.typeInfo = ItemLandInfo.TYPE_LAND_INFO.NGANG_TREN;
				}
				
				float heightBegin1 = 0;
				if(indexTang == 0)
                {
					info2.height = prefabLandNgangDuoi.GetComponent<LandTideScript>().height;
					heightBegin1 = 0;
				} else if(indexTang == 1)
                {
					// Tier 1 flats use the upper flat template's height at Y 0; tier 2 flats also
					// sit on a De2 base.
					info2.height = prefabLandNgangTren.GetComponent<LandTideScript>().height;
					heightBegin1 = 0;
				} else if(indexTang == 2)
                {
					info2.height = prefabLandNgangTren.GetComponent<LandTideScript>().height;
					heightBegin1 = prefabLandDe2.GetComponent<LandTideScript>().height;
				}
				info2.width = prefabLandNgangDuoi.GetComponent<LandTideScript>().width;
				info2.positionLandX = countWidthMap;
				info2.positionLandY = heightBegin1;
				countWidthMap += info2.width - themVaoX;
				arrLandInfo.Add(info2);
			}
			
		}
		
		// Descends one tier per XUONG piece until tier 0, so a completed stretch always ends at
		// ground level.
		while(indexTang > 0)
        {
			indexTang--;
		
			ItemLandInfo info = new ItemLandInfo();
			info.indexTang = indexTang;
			info.typeInfo = ItemLandInfo.TYPE_LAND_INFO.XUONG;
			float heightBegin = 0;
			if(indexTang == 0)
            {
				info.height = prefabLandDocXuong.GetComponent<LandTideScript>().height;
				heightBegin = 0;
			} else if(indexTang == 1)
            {
				info.height = prefabLandDocXuong.GetComponent<LandTideScript>().height;
				heightBegin = prefabLandDe2.GetComponent<LandTideScript>().height;
			}
			info.width = prefabLandNgangDuoi.GetComponent<LandTideScript>().width;
			info.positionLandX = countWidthMap;
			info.positionLandY = heightBegin;
			countWidthMap += info.width - themVaoX;
			arrLandInfo.Add(info);
		}
		
		// Three flat pieces give level ground before the climb; createUpKhu1Len2 reads the last
		// one's height as its starting level.
		for(int i = 0; i < 3; i++)
        {
			ItemLandInfo info = new ItemLandInfo();
			info.indexTang = indexTang;
			if(indexTang == 0)
            {
				info.typeInfo = ItemLandInfo.TYPE_LAND_INFO.NGANG_DUOI;
			} else {
				info.typeInfo = ItemLandInfo.TYPE_LAND_INFO.NGANG_TREN;
			}
			
			float heightBegin1 = 0;
			if(indexTang == 0 || indexTang == 1)
            {
				info.height = prefabLandNgangDuoi.GetComponent<LandTideScript>().height;
				heightBegin1 = 0;
			} else if(indexTang == 2)
            {
				info.height = prefabLandNgangDuoi.GetComponent<LandTideScript>().height;
				heightBegin1 = prefabLandDe2.GetComponent<LandTideScript>().height;
			}
			info.width = prefabLandNgangDuoi.GetComponent<LandTideScript>().width;
			info.positionLandX = countWidthMap;
			info.positionLandY = heightBegin1;
			countWidthMap += info.width - themVaoX;
			arrLandInfo.Add(info);
		}
		if(indexMap1 == 1 || indexMap1 == 0)
        {
			createUpKhu1Len2();
		}
	}
	
	// khu 2
	void createMapKhu2()
    {
		// rangeToi is capped at rangeMap, so the final upper stretch ends exactly there and the
		// later rangeMap checks end the chain.
		float rangeToi = countWidthMap + rangeKhu2;
		if(rangeToi > rangeMap)
        {
			rangeToi = rangeMap;
		}
		
		float startWidth = countWidthMap;
		if(countWidthMap >= rangeMap)
        {
			return;
		}
		while(countWidthMap < rangeToi)
        {
			if(countWidthMap >= rangeMap)
            {
				break;
			}
			ItemLandInfo info = new ItemLandInfo();
			info.indexTang = 0;
			info.typeInfo = ItemLandInfo.TYPE_LAND_INFO.NGANG_DUOI;
			// Upper-zone floor: every piece is at Y minTang2 - 0.95, i.e. 5.55 with the defaults,
			// and marked tier 0, so updateShowLand stacks no base blocks under it.
			info.positionLandY = minTang2 - 0.95f;
			info.width = prefabLandNgangDuoi.GetComponent<LandTideScript>().width;
			info.height = prefabLandNgangDuoi.GetComponent<LandTideScript>().height;
			info.positionLandX = countWidthMap;
			countWidthMap += info.width - themVaoX;
			arrLandInfo.Add(info);
		}
		// create land tren khu 2
		creatLandTrenKhu2(startWidth, rangeToi);
		
		// create down khu 2
		createDownKhu2Xuong1();
	}
	
	/// <summary>
	/// Gap in whole units between platform chains in createLandTren; Range(20, 30) yields 20 to 29.
	/// </summary>
	public int soLuongKhoiRdLandTrenMin = 20;
	public int soLuongKhoiRdLandTrenMax = 30;
	/// <summary>
	/// Ceiling for createLandTren platforms, which are kept at most maxHeight -
	/// khoangCachHeightThem high.
	/// </summary>
	public float maxHeight = 5;
	/// <summary>
	/// Extra blocks per chain in createLandTren; Range(4, 7) yields 4 to 6.
	/// </summary>
	public int minKhoiRdTren = 4;
	public int maxKhoiRdTren = 7;
	/// <summary>
	/// How many ground pieces ahead createLandTren inspects, both for slopes at a chain's start and
	/// for the tallest ground under each block.
	/// </summary>
	public int xetCacLandTiep = 3;
	/// <summary>
	/// Clearance kept above the ground and below maxHeight by createLandTren; it is also added to
	/// the start height over raised tiers.
	/// </summary>
	public float khoangCachHeightThem = 0.5f;
	/// <summary>
	/// Random ranges for the height step (minRdHeightT to indexRdHeightT) and the horizontal gap
	/// (minRdWidthT to indexRdWidthT) between createLandTren blocks.
	/// </summary>
	public float indexRdHeightT = 0.5f;
	public float minRdHeightT = 0.3f;
	public float indexRdWidthT = 0.7f;
	public float minRdWidthT = 0.3f;
	/// <summary>
	/// Percent chance in createLandTren of an extra block continuing in the same direction.
	/// </summary>
	public int tileComboLand = 25;
	public float minKhoangCachE = 19;
	public float maxKhoangChachE = 25;
	public float khoangCachCanhNhau = 0.2f;

	/// <summary>
	/// Gap before each group of platform pieces, and height step between groups, in
	/// creatLandTrenKhu2.
	/// </summary>
	float kcGiua2LandTrenKhu2 = 1.8f;
	float kcCaoLenTrenKhu2 = 0.6f;
	
	/// <summary>
	/// Height above minTang2 at which each platform cluster in creatLandTrenKhu2 starts.
	/// </summary>
	float heightBegin = 0.6f;
	
	/// <summary>
	/// Margin creatLandTrenKhu2 compares against minTang2 and maxTang2 when choosing a step
	/// direction.
	/// </summary>
	float heightLandTrenKhu2 = 0.75f;
	
    /// <summary>
    /// Scatters floating platforms above one upper-zone stretch into arrLandInfoT. Clusters start
    /// 15 to 23 units apart, each with 5 to 8 groups of 1 or 2 side-by-side pieces. Groups are 1.8
    /// apart, and each group's height moves in steps of 0.6.
    /// </summary>
    void creatLandTrenKhu2(float startWidth, float endWidth)
    {
		float currentStartTowWidth = startWidth;
		while(currentStartTowWidth < endWidth)
        {
			
			float rdWidthKhuTren = UnityEngine.Random.Range(15f, 23f);
			currentStartTowWidth += rdWidthKhuTren;
			// Each cluster restarts at minTang2 + heightBegin, 7.1 with the defaults, regardless
			// of where the previous cluster ended.
			float heightLandCurrentKhu2 = minTang2 + heightBegin;
			
			if(currentStartTowWidth >= endWidth)
            {
				break;
			}
			int soKhoi = UnityEngine.Random.Range(5, 9);
			for(int i = 0; i < soKhoi; i++)
            {
				// The roll selects the step: 1 or 2 goes lower, 3 keeps the height, 4 or 5 goes
				// higher. The first group always keeps the start height. When height + 0.75
				// exceeds maxTang2 only 1 to 3 can come up; when height - 0.75 is below minTang2
				// only 3 to 5. At 7.1, 6.35 is below 6.5, so the group keeps its height or rises
				// to 7.7.
				int tileUpLenKhu2 = 0;
				if(i == 0)
                {
					tileUpLenKhu2 = 3;
				} else {
					if(heightLandCurrentKhu2 + heightLandTrenKhu2 > maxTang2)
                    {
						tileUpLenKhu2 = UnityEngine.Random.Range(1, 4);
					} else if(heightLandCurrentKhu2 - heightLandTrenKhu2 < minTang2)
                    {
						tileUpLenKhu2 = UnityEngine.Random.Range(3, 6);
					} else {
						tileUpLenKhu2 = UnityEngine.Random.Range(1, 6);
					}
				}
				switch(tileUpLenKhu2)
                {
				case 1:
				case 2:
					heightLandCurrentKhu2 -= kcCaoLenTrenKhu2;
					break;
				case 3:
					break;
				case 4: 
				case 5:
					heightLandCurrentKhu2 += kcCaoLenTrenKhu2;
					break;
				}
				
				currentStartTowWidth += kcGiua2LandTrenKhu2;
				// Range(1, 3) yields 1 or 2 pieces per group, each placed right after the previous
				// one with the usual 0.005 overlap.
				int soVat = UnityEngine.Random.Range(1, 3);
				for(int j = 0; j < soVat; j++)
                {
					ItemLandInfo info = new ItemLandInfo();
					info.typeInfo = ItemLandInfo.TYPE_LAND_INFO.TREN_NGANG_DUOI;
					info.height = prefabLandNgangDuoiT.GetComponent<LandTideScript>().height;
					info.width = prefabLandNgangDuoiT.GetComponent<LandTideScript>().width;
					info.positionLandX = currentStartTowWidth;
					info.positionLandY = heightLandCurrentKhu2;
					arrLandInfoT.Add(info);
					currentStartTowWidth += info.width - themVaoX;
					// Stops adding pieces once the cursor reaches endWidth; the last piece may
					// still extend past it.
					if(currentStartTowWidth >= endWidth)
                    {
						break;
					}
				}
				if(currentStartTowWidth >= endWidth)
                {
					break;
				}
			}
			
		}
	}

    /// <summary>
    /// Builds the descent from the upper zone to Y 0, then hands over to createRandomMap.
    /// heightCurrent tracks the Y of the next piece. The first TREN_XUONG piece sits its full
    /// height below the top of the last floor piece.
    /// </summary>
    void createDownKhu2Xuong1()
    {
		// create xuong
		float heightCurrent = arrLandInfo[arrLandInfo.Count - 1].positionLandY + arrLandInfo[arrLandInfo.Count - 1].height;
		ItemLandInfo info = new ItemLandInfo();
		info.typeInfo = ItemLandInfo.TYPE_LAND_INFO.TREN_XUONG;
		info.height = prefabLandDocXuongT1.GetComponent<LandTideScript>().height;
		info.width = prefabLandDocXuongT1.GetComponent<LandTideScript>().width;
		info.positionLandX = countWidthMap;
		heightCurrent -= info.height;
		info.positionLandY = heightCurrent;
		countWidthMap += info.width - themVaoX;
		arrLandInfo.Add(info);
		
		// Each round either adds a slope (one chance in two, as Range(0, 4) < 2) or adds 1 or 2
		// level pieces. The descent ends when heightCurrent reaches 0 or would drop under 1.5.
		while(heightCurrent > 0)
        {
			// At rangeMap the descent stops with one closing column at Y 0, whose height is the
			// current level. It returns without starting the lower zone, which ends the chain.
			if(countWidthMap >= rangeMap)
            {
				// them
				ItemLandInfo info1 = new ItemLandInfo();
				info1.typeInfo = ItemLandInfo.TYPE_LAND_INFO.NGANG_DUOI;
				info1.positionLandY = 0;
				info1.width = prefabLandNgangDuoi.GetComponent<LandTideScript>().width;
				
				// The column height is adjusted for the last piece: 0.2 lower after a down slope,
				// or raised by the difference between that piece's height and the first slope's
				// height after an up slope.
				if(arrLandInfo[arrLandInfo.Count - 1].typeInfo == ItemLandInfo.TYPE_LAND_INFO.TREN_XUONG)
                {
					heightCurrent -= 0.2f;
				} else if(arrLandInfo[arrLandInfo.Count - 1].typeInfo == ItemLandInfo.TYPE_LAND_INFO.TREN_LEN)
                {
					heightCurrent += arrLandInfo[arrLandInfo.Count - 1].height - info.height;
				}
				info1.height = heightCurrent;
				
				info1.positionLandX = countWidthMap;
				countWidthMap += info1.width - themVaoX;
				arrLandInfo.Add(info1);
				return;
			}
			int tileRd = UnityEngine.Random.Range(0, 4);
			if(tileRd < 2)
            {
				info = new ItemLandInfo();
				info.typeInfo = ItemLandInfo.TYPE_LAND_INFO.TREN_XUONG;
				info.height = prefabLandDocXuongT1.GetComponent<LandTideScript>().height;
				info.width = prefabLandDocXuongT1.GetComponent<LandTideScript>().width;
				info.positionLandX = countWidthMap;
				// A slope after a level piece drops by the slope height minus the level piece
				// height; after another slope it drops by half the slope height minus 0.01. With a
				// slope 2 high and a level piece 1 high, those drops are 1 and 0.99.
				if(arrLandInfo[arrLandInfo.Count - 1].typeInfo == ItemLandInfo.TYPE_LAND_INFO.NGANG_DUOI)
                {
					heightCurrent -= info.height - arrLandInfo[arrLandInfo.Count - 1].height;
				} else {
					heightCurrent -= info.height / 2 - 0.01f;
				}
				// Below 1.5 the last drop is undone. The descent then finishes with a level piece
				// at the current height (0.2 lower after a down slope) and one more at Y 0,
				// instead of another slope.
				if(heightCurrent < 1.5f)
                {
					if(arrLandInfo[arrLandInfo.Count - 1].typeInfo == ItemLandInfo.TYPE_LAND_INFO.NGANG_DUOI)
                    {
						heightCurrent += info.height - arrLandInfo[arrLandInfo.Count - 1].height;
					} else {
						heightCurrent += info.height / 2 - 0.01f;
					}
					// them
					info = new ItemLandInfo();
					info.typeInfo = ItemLandInfo.TYPE_LAND_INFO.NGANG_DUOI;
					if(arrLandInfo[arrLandInfo.Count - 1].typeInfo == ItemLandInfo.TYPE_LAND_INFO.TREN_XUONG)
                    {
						heightCurrent -= 0.2f;
					}
					info.positionLandY = heightCurrent;
					info.width = prefabLandNgangDuoi.GetComponent<LandTideScript>().width;
					info.height = prefabLandNgangDuoi.GetComponent<LandTideScript>().height;
					info.positionLandX = countWidthMap;
					countWidthMap += info.width - themVaoX;
					arrLandInfo.Add(info);
					
					
					// them
					info = new ItemLandInfo();
					info.typeInfo = ItemLandInfo.TYPE_LAND_INFO.NGANG_DUOI;
					info.positionLandY = 0;
					info.width = prefabLandNgangDuoi.GetComponent<LandTideScript>().width;
					info.height = prefabLandNgangDuoi.GetComponent<LandTideScript>().height;
					info.positionLandX = countWidthMap;
					countWidthMap += info.width - themVaoX;
					arrLandInfo.Add(info);
					break;
					
				} else {
					info.positionLandY = heightCurrent;
					countWidthMap += info.width - themVaoX;
					arrLandInfo.Add(info);
				}
			} else {
				int soNho = UnityEngine.Random.Range(1, 3);
				for(int i = 0; i < soNho; i++)
                {
					info = new ItemLandInfo();
					info.typeInfo = ItemLandInfo.TYPE_LAND_INFO.NGANG_DUOI;
					// Level pieces after a down slope sit 0.2 lower. Only the first piece of a
					// group is lowered, because after it the last piece is NGANG_DUOI.
					if(arrLandInfo[arrLandInfo.Count - 1].typeInfo == ItemLandInfo.TYPE_LAND_INFO.TREN_XUONG)
                    {
						heightCurrent -= 0.2f;
					}
					info.positionLandY = heightCurrent;
					info.width = prefabLandNgangDuoi.GetComponent<LandTideScript>().width;
					info.height = prefabLandNgangDuoi.GetComponent<LandTideScript>().height;
					info.positionLandX = countWidthMap;
					countWidthMap += info.width - themVaoX;
					arrLandInfo.Add(info);
				}
			}
		}
		// This continues into the lower zone. createRandomMap in turn leads into the next climb.
		createRandomMap();
	}
	
	/// <summary>
	/// Builds the climb from the lower zone up to the upper floor, then calls createMapKhu2.
	/// heightCurrent starts at the height of the last piece, whose Y is 0 after createRandomMap.
	/// The first TREN_LEN piece sits half its height plus 0.01 below that.
	/// </summary>
	void createUpKhu1Len2()
    {
		float heightCurrent = arrLandInfo[arrLandInfo.Count - 1].height;

		ItemLandInfo info = new ItemLandInfo();
		info.typeInfo = ItemLandInfo.TYPE_LAND_INFO.TREN_LEN;
		info.height = prefabLandDocLenT1.GetComponent<LandTideScript>().height;
		info.width = prefabLandDocLenT1.GetComponent<LandTideScript>().width;
		info.positionLandX = countWidthMap;
		heightCurrent -= info.height / 2 + 0.01f;
		info.positionLandY = heightCurrent;
		countWidthMap += info.width - themVaoX;
		arrLandInfo.Add(info);
		
		// If the first slope already reaches rangeMap, one closing column at Y 0 ends the chain.
		if(countWidthMap >= rangeMap)
        {
			ItemLandInfo info1 = new ItemLandInfo();
			info1.typeInfo = ItemLandInfo.TYPE_LAND_INFO.NGANG_DUOI;
			info1.positionLandY = 0;
			info1.width = prefabLandNgangDuoi.GetComponent<LandTideScript>().width;
			if(arrLandInfo[arrLandInfo.Count - 1].typeInfo == ItemLandInfo.TYPE_LAND_INFO.TREN_XUONG)
            {
				heightCurrent -= 0.2f;
			} else if(arrLandInfo[arrLandInfo.Count - 1].typeInfo == ItemLandInfo.TYPE_LAND_INFO.TREN_LEN)
            {
				heightCurrent += arrLandInfo[arrLandInfo.Count - 1].height - info.height;
			}
			info1.height = heightCurrent;
			info1.positionLandX = countWidthMap;
			countWidthMap += info1.width - themVaoX;
			arrLandInfo.Add(info1);
			return;
		}
		
		// Rises until heightCurrent reaches minTang2. Two rounds in five add a slope (Range(0, 5)
		// < 2); the rest add 1 or 2 level pieces.
		while(heightCurrent < minTang2)
        {
			// Reaching rangeMap mid-climb closes with a standard flat piece at Y 0 and ends the
			// chain.
			if(countWidthMap >= rangeMap)
            {
				// them
				ItemLandInfo info1 = new ItemLandInfo();
				info1.typeInfo = ItemLandInfo.TYPE_LAND_INFO.NGANG_DUOI;
				info1.positionLandY = 0;
				info1.width = prefabLandNgangDuoi.GetComponent<LandTideScript>().width;
				info1.height = prefabLandNgangDuoi.GetComponent<LandTideScript>().height;
				info1.positionLandX = countWidthMap;
				countWidthMap += info1.width - themVaoX;
				arrLandInfo.Add(info1);
				return;
			}
			int tileRd = UnityEngine.Random.Range(0, 5);
			if(tileRd < 2)
            {
				ItemLandInfo info1 = new ItemLandInfo();
				info1.typeInfo = ItemLandInfo.TYPE_LAND_INFO.TREN_LEN;
				info1.height = prefabLandDocLenT1.GetComponent<LandTideScript>().height;
				info1.width = prefabLandDocLenT1.GetComponent<LandTideScript>().width;
				info1.positionLandX = countWidthMap;
				// After a level piece a slope rises only 0.2; after another slope it rises by half
				// the slope height minus 0.01, e.g. 0.99 for a slope 2 high.
				if(arrLandInfo[arrLandInfo.Count - 1].typeInfo == ItemLandInfo.TYPE_LAND_INFO.NGANG_DUOI)
                {
					heightCurrent += 0.2f;
				} else {
					heightCurrent += info1.height / 2 - 0.01f;
				}
				// When the slope's top would pass minTang2, the rise is undone. The climb then
				// closes with a level piece at the current height and another whose top is exactly
				// minTang2 (Y = minTang2 minus its height).
				if(heightCurrent + info1.height > minTang2)
                {
					if(arrLandInfo[arrLandInfo.Count - 1].typeInfo == ItemLandInfo.TYPE_LAND_INFO.NGANG_DUOI)
                    {
						heightCurrent -= 0.2f;
					} else {
						heightCurrent -= info1.height / 2 - 0.01f;
					}
					// them
					info1 = new ItemLandInfo();
					info1.typeInfo = ItemLandInfo.TYPE_LAND_INFO.NGANG_DUOI;
					info1.width = prefabLandNgangDuoi.GetComponent<LandTideScript>().width;
					info1.height = prefabLandNgangDuoi.GetComponent<LandTideScript>().height;
					if(arrLandInfo[arrLandInfo.Count - 1].typeInfo == ItemLandInfo.TYPE_LAND_INFO.TREN_LEN)
                    {
						heightCurrent += arrLandInfo[arrLandInfo.Count - 1].height - info1.height;
					}
					info1.positionLandY = heightCurrent;
					info1.positionLandX = countWidthMap;
					countWidthMap += info1.width - themVaoX;
					arrLandInfo.Add(info1);
					
					
					// them
					info1 = new ItemLandInfo();
					info1.typeInfo = ItemLandInfo.TYPE_LAND_INFO.NGANG_DUOI;
					info1.width = prefabLandNgangDuoi.GetComponent<LandTideScript>().width;
					info1.height = prefabLandNgangDuoi.GetComponent<LandTideScript>().height;
					info1.positionLandY = minTang2 - info1.height;
					info1.positionLandX = countWidthMap;
					countWidthMap += info1.width - themVaoX;
					arrLandInfo.Add(info1);
					
					break;
					
				} else {
					info1.positionLandY = heightCurrent;
					countWidthMap += info1.width - themVaoX;
					arrLandInfo.Add(info1);
				}
			} else {
				int soNho = UnityEngine.Random.Range(1, 3);
				for(int i = 0; i < soNho; i++)
                {
					ItemLandInfo info1 = new ItemLandInfo();
					info1.typeInfo = ItemLandInfo.TYPE_LAND_INFO.NGANG_DUOI;
					info1.width = prefabLandNgangDuoi.GetComponent<LandTideScript>().width;
					info1.height = prefabLandNgangDuoi.GetComponent<LandTideScript>().height;
					// A level piece after an up slope is raised by the slope height minus the
					// level piece height, so its Y moves up; later pieces in the group keep that
					// height.
					if(arrLandInfo[arrLandInfo.Count - 1].typeInfo == ItemLandInfo.TYPE_LAND_INFO.TREN_LEN)
                    {
						heightCurrent += arrLandInfo[arrLandInfo.Count - 1].height - info1.height;
					}
					info1.positionLandY = heightCurrent;
					info1.positionLandX = countWidthMap;
					countWidthMap += info1.width - themVaoX;
					arrLandInfo.Add(info1);
				}
			}
			
		}
		
		createMapKhu2();
	}

	/// <summary>
	/// Enemies and the boss currently active. updateShowLand removes them when they leave the
	/// window or are deactivated, returning regular enemies to their pools.
	/// </summary>
	public List<GameObject> arrEnemyShow = new List<GameObject>();
	
	/// <summary>
	/// Base spacing of enemy points and the growth of their density per group; see createRdEnemy.
	/// </summary>
	public float khoangTangEnemy = 8;
	public float tileTangEnemy = 0.1f;

    /// <summary>
    /// Streams the map once per physics step. For each list it creates objects for pending records
    /// inside [widthToi1, widthToi] and marks them as drawn. It then destroys drawn objects left of
    /// widthToi1; enemies are deactivated and pooled instead. Ground, platforms and obstacles are
    /// only drawn for maps 0 and 1.
    /// </summary>
    void updateShowLand()
    {
		float widthToi = 0;
		float widthToi1 = 0;
		if(camera != null)
        {
			// Right edge: camera X plus one screen width in world units plus rangeTaoTruoc. Camera
			// 10, native width 1136 and rangeTaoTruoc 5 give 26.36. Left edge: camera X minus
			// rangeMinShow minus one flat-piece width.
			widthToi = camera.gameObject.transform.position.x + tk2dCameraO.nativeResolutionWidth / 100f + rangeTaoTruoc;
			widthToi1 = camera.gameObject.transform.position.x - rangeMinShow - widthLandInput;
		}
		
		if(indexMap1 == 1 || indexMap1 == 0)
        {
			// ta
			// add vao
			for(int i = 0; i < arrLandInfo.Count; i++)
            {
				// checkShow makes each record draw once. After its object is destroyed behind the
				// window it is never created again, even if the camera moves back.
				if(!arrLandInfo[i].checkShow)
                {
					if(arrLandInfo[i].positionLandX + arrLandInfo[i].width >= widthToi1)
                    {
						if(arrLandInfo[i].positionLandX <= widthToi)
                        {
							GameObject prefabIntanLand = null;
							float heightN = 0;
							// Raised pieces get base blocks underneath. A slope at tier n gets n
							// blocks stacked from Y 0, with De1 below and De2 on top. A flat piece
							// above tier 1 gets one De2. Each block's height moves heightN up.
							if(arrLandInfo[i].indexTang > 0)
                            {
								if(arrLandInfo[i].typeInfo == ItemLandInfo.TYPE_LAND_INFO.LEN ||
                                    arrLandInfo[i].typeInfo == ItemLandInfo.TYPE_LAND_INFO.XUONG)
                                {
									for(int j = 0; j < arrLandInfo[i].indexTang; j++)
                                    {
										GameObject land = null;
										if(j == arrLandInfo[i].indexTang - 1)
                                        {
											land = Instantiate(prefabLandDe2) as GameObject;
										} else {
											land = Instantiate(prefabLandDe1) as GameObject;
										}
										land.transform.parent = parentLandTide.transform;
										land.transform.position = new Vector3(
                                            arrLandInfo[i].positionLandX, heightN, land.transform.position.z + parentLandTide.transform.position.z
                                            );
										land.SetActive(true);
										arrPrefabLandShow.Add(land);
										heightN += land.GetComponent<LandTideScript>().height;
									}
								
								} else {
									if(arrLandInfo[i].indexTang > 1)
                                    {
										GameObject land = null;
										land = Instantiate(prefabLandDe2) as GameObject;
										land.transform.parent = parentLandTide.transform;
										land.transform.position = new Vector3(
                                        arrLandInfo[i].positionLandX, heightN, land.transform.position.z + parentLandTide.transform.position.z
                                        );
										land.SetActive(true);
										arrPrefabLandShow.Add(land);
										heightN += land.GetComponent<LandTideScript>().height;
									}
								}
							}								
							
							if(arrLandInfo[i].typeInfo == ItemLandInfo.TYPE_LAND_INFO.NGANG_DUOI)
                            {
								prefabIntanLand = Instantiate(prefabLandNgangDuoi) as GameObject;
							} else if(arrLandInfo[i].typeInfo == ItemLandInfo.TYPE_LAND_INFO.LEN)
                            {
								if(indexMap1 == 1 || indexMap1 == 0)
                                {
									// Slope and upper pieces are loaded by path and instantiated
									// each time, rather than cloned from the inactive templates.
									prefabIntanLand = Instantiate(Resources.Load("LandElement/ElementLandLen1", typeof(GameObject))) as GameObject;
								}
							} else if(arrLandInfo[i].typeInfo == ItemLandInfo.TYPE_LAND_INFO.XUONG)
                            {
								if(indexMap1 == 1 || indexMap1 == 0)
                                {
									prefabIntanLand = Instantiate(Resources.Load("LandElement/ElementLandXuong1", typeof(GameObject))) as GameObject;
								}
							} else if(arrLandInfo[i].typeInfo == ItemLandInfo.TYPE_LAND_INFO.NGANG_TREN)
                            {
								prefabIntanLand = Instantiate(prefabLandNgangTren) as GameObject;
							} else if(arrLandInfo[i].typeInfo == ItemLandInfo.TYPE_LAND_INFO.TREN_NGANG_DUOI)
                            {
								if(indexMap1 == 1 || indexMap1 == 0)
                                {
									prefabIntanLand = Instantiate(Resources.Load("LandElement/ElementLandNgangDuoiT1", typeof(GameObject))) as GameObject;
								}
							} else if(arrLandInfo[i].typeInfo == ItemLandInfo.TYPE_LAND_INFO.TREN_LEN)
                            {
								if(indexMap1 == 1 || indexMap1 == 0)
                                {
									prefabIntanLand = Instantiate(Resources.Load("LandElement/ElementLandLenT1", typeof(GameObject))) as GameObject;
								}
							} else if(arrLandInfo[i].typeInfo == ItemLandInfo.TYPE_LAND_INFO.TREN_XUONG)
                            {
								if(indexMap1 == 1 || indexMap1 == 0)
                                {
									prefabIntanLand = Instantiate(Resources.Load("LandElement/ElementLandXuongT1", typeof(GameObject))) as GameObject;
								}
							}

							prefabIntanLand.transform.parent = parentLandTide.transform;
							prefabIntanLand.transform.position = new Vector3(
                                arrLandInfo[i].positionLandX, arrLandInfo[i].positionLandY, prefabIntanLand.transform.position.z + parentLandTide.transform.position.z
                                );
							prefabIntanLand.SetActive(true);
							arrPrefabLandShow.Add(prefabIntanLand);
							arrLandInfo[i].checkShow = true;
						}
					}
				}
				// Records are in ascending X, so the first one starting past the right edge ends
				// the scan.
				if(arrLandInfo[i].positionLandX > widthToi)
                {
					break;
				}
			}
			// delete di
			for(int i = arrPrefabLandShow.Count - 1; i >= 0 ; i --)
            {
				// Iterates backwards so removing an entry does not skip the next one.
				if(arrPrefabLandShow[i].transform.position.x < widthToi1)
                {
					Destroy(arrPrefabLandShow[i]);
					arrPrefabLandShow.Remove(arrPrefabLandShow[i]);
				}
			}
		}



        // Floating platforms follow the same window rules. For maps other than 0 and 1 no prefab
        // is chosen, and the record stays pending.
        for(int i = 0; i < arrLandInfoT.Count; i++)
        {
			if(!arrLandInfoT[i].checkShow)
            {
				if(arrLandInfoT[i].positionLandX + arrLandInfoT[i].width >= widthToi1)
                {
					if(arrLandInfoT[i].positionLandX <= widthToi)
                    {
						GameObject prefabIntanLand = null;
						if(arrLandInfoT[i].typeInfo == ItemLandInfo.TYPE_LAND_INFO.TREN_NGANG_DUOI)
                        {
							if(indexMap1 == 1 || indexMap1 == 0)
                            {
								prefabIntanLand = Instantiate(Resources.Load("LandElement/ElementLandNgangDuoiT1", typeof(GameObject))) as GameObject;
							}
						} 
						if(prefabIntanLand != null)
                        {
							prefabIntanLand.transform.parent = parentLandTide.transform;
							prefabIntanLand.transform.position = new Vector3(
                                arrLandInfoT[i].positionLandX, arrLandInfoT[i].positionLandY, prefabIntanLand.transform.position.z + parentLandTide.transform.position.z
                                );
							prefabIntanLand.SetActive(true);
							arrPrefabLandShowT.Add(prefabIntanLand);
							arrLandInfoT[i].checkShow = true;
						}
					}
				}
			}
			if(arrLandInfoT[i].positionLandX > widthToi)
            {
				break;
			}
		}
		// delete di
		for(int i = arrPrefabLandShowT.Count - 1; i >= 0 ; i --)
        {
			if(arrPrefabLandShowT[i].transform.position.x < widthToi1)
            {
				Destroy(arrPrefabLandShowT[i]);
				arrPrefabLandShowT.Remove(arrPrefabLandShowT[i]);
			}
		}


		
		// mua bom
		for(int i = 0; i < arrItemMuaBom.Count; i++)
        {
			// z 0 means not yet drawn; after drawing, z is set to 1 so the point is skipped from
			// then on, even if its object is later destroyed.
			if(arrItemMuaBom[i].z == 0)
            {
				if(arrItemMuaBom[i].x >= widthToi1)
                {
					if(arrItemMuaBom[i].x <= widthToi)
                    {
						GameObject effTrap = null;
						if(indexMap1 == 1 || indexMap1 == 0)
                        {
							effTrap = Instantiate(Resources.Load("Bay/RainBom", typeof(GameObject))) as GameObject;
						}
						if(effTrap != null)
                        {
							effTrap.transform.parent = parentLandTide.transform;
							// Bomb rain is placed at the player's height plus 3, not at the
							// point's Y.
							effTrap.transform.position = new Vector3(
                                arrItemMuaBom[i].x, ControlCreate.player.transform.position.y + 3, effTrap.transform.position.z + parentLandTide.transform.position.z
                                );
							effTrap.SetActive(true);
							arrItemMuaBomShow.Add(effTrap);
							arrItemMuaBom[i] = new Vector3(arrItemMuaBom[i].x, arrItemMuaBom[i].y, 1);
						}
					}
				}
			}
		}
		// delete di
		for(int i = arrItemMuaBomShow.Count - 1; i >= 0 ; i --)
        {
			// Also removed once the object has deactivated itself, so a spent item is cleaned up
			// even inside the window.
			if(arrItemMuaBomShow[i].transform.position.x < widthToi1 || !arrItemMuaBomShow[i].activeSelf)
            {
				Destroy(arrItemMuaBomShow[i]);
				arrItemMuaBomShow.Remove(arrItemMuaBomShow[i]);
			}
		}
		
		// trap
		
		for(int i = 0; i < arrTrapMin.Count; i++)
        {
			if(arrTrapMin[i].z == 0)
            {
				if(arrTrapMin[i].x >= widthToi1)
                {
					if(arrTrapMin[i].x <= widthToi)
                    {
						GameObject effTrap = null;
						if(indexMap1 == 1 || indexMap1 == 0)
                        {
							// A Resources.Load per trap; the asset was loaded in advance by
							// loadResourceTrc.
							effTrap = Instantiate(Resources.Load("Bay/BayMin", typeof(GameObject))) as GameObject;
						}
						if(effTrap != null)
                        {
							effTrap.transform.parent = parentLandTide.transform;
							effTrap.transform.position = new Vector3(
                                arrTrapMin[i].x, arrTrapMin[i].y, effTrap.transform.position.z + parentLandTide.transform.position.z
                                );
							effTrap.SetActive(true);
							arrTrapShow.Add(effTrap);
							arrTrapMin[i] = new Vector3(arrTrapMin[i].x, arrTrapMin[i].y, 1);
						}
					}
				}
			}
		}
		// delete di
		for(int i = arrTrapShow.Count - 1; i >= 0 ; i --)
        {
			if(arrTrapShow[i].transform.position.x < widthToi1 || !arrTrapShow[i].activeSelf)
            {
				Destroy(arrTrapShow[i]);
				arrTrapShow.Remove(arrTrapShow[i]);
			}
		}
		
		// hom
		for(int i = 0; i < arrVCHom.Count; i++)
        {
			// Both ground crates (z 0) and upper crates (z 0.5) are drawn here, each 1 above its
			// point.
			if(arrVCHom[i].z == 0 || arrVCHom[i].z == 0.5f)
            {
				if(arrVCHom[i].x >= widthToi1)
                {
					if(arrVCHom[i].x <= widthToi)
                    {
						GameObject effTrap = null;
						if(indexMap1 == 1 || indexMap1 == 0)
                        {
							effTrap = Instantiate(Resources.Load("VatCan/HomSat", typeof(GameObject))) as GameObject;
						}
						if(effTrap != null)
                        {
							effTrap.transform.parent = parentLandTide.transform;
							
							if(arrVCHom[i].z == 0)
                            {
								effTrap.transform.position = new Vector3(
                                    arrVCHom[i].x, arrVCHom[i].y + 1, effTrap.transform.position.z + parentLandTide.transform.position.z
                                    );
								// Ground crates get a collider 0.2 shorter with its centre 0.1
								// higher. This raises the bottom edge by 0.2 and leaves the top
								// edge where it was.
								effTrap.GetComponent<BoxCollider>().size = new Vector3(
                                    effTrap.GetComponent<BoxCollider>().size.x, effTrap.GetComponent<BoxCollider>().size.y - 0.2f, effTrap.GetComponent<BoxCollider>().size.z
                                    );
								effTrap.GetComponent<BoxCollider>().center = new Vector3(
                                    effTrap.GetComponent<BoxCollider>().center.x, effTrap.GetComponent<BoxCollider>().center.y + 0.1f, effTrap.GetComponent<BoxCollider>().center.z
                                    );
							} else if(arrVCHom[i].z == 0.5f)
                            {
								effTrap.transform.position = new Vector3(
                                    arrVCHom[i].x, arrVCHom[i].y + 1, effTrap.transform.position.z - 0.001f + parentLandTide.transform.position.z
                                    );
								// The upper crate is drawn 0.001 nearer in z and gets
								// checkDestroyRigidbody set on its LandTideScript.
								effTrap.GetComponent<LandTideScript>().checkDestroyRigidbody = true;
							}
							
							effTrap.SetActive(true);
							arrHomShow.Add(effTrap);
							arrVCHom[i] = new Vector3(arrVCHom[i].x, arrVCHom[i].y, 1);
						}
					}
				}
			}
		}
		// delete di
		for(int i = arrHomShow.Count - 1; i >= 0 ; i --)
        {
			// Crates are removed only once behind the window, not when deactivated.
			if(arrHomShow[i].transform.position.x < widthToi1)
            {
				Destroy(arrHomShow[i]);
				arrHomShow.Remove(arrHomShow[i]);
			}
		}
		
		// cot set
		for(int i = 0; i < arrCotSet.Count; i++)
        {
			if(arrCotSet[i].z == 0 || arrCotSet[i].z == 0.5f)
            {
				if(arrCotSet[i].x >= widthToi1)
                {
					if(arrCotSet[i].x <= widthToi)
                    {
						GameObject effTrap = null;
						if(indexMap1 == 1 || indexMap1 == 0)
                        {
							effTrap = Instantiate(Resources.Load("Bay/CotSet", typeof(GameObject))) as GameObject;
						}
						if(effTrap != null)
                        {
							effTrap.transform.parent = parentLandTide.transform;
							
							if(arrCotSet[i].z == 0)
                            {
								// Only z 0 points get a position; createCotSet only produces z 0
								// points.
								effTrap.transform.position = new Vector3(arrCotSet[i].x, arrCotSet[i].y + 1, effTrap.transform.position.z + parentLandTide.transform.position.z);
							}
							
							effTrap.SetActive(true);
							arrCotSetShow.Add(effTrap);
							arrCotSet[i] = new Vector3(arrCotSet[i].x, arrCotSet[i].y, 1);
						}
					}
				}
			}
		}
		// delete di
		for(int i = arrCotSetShow.Count - 1; i >= 0 ; i --)
        {
			if(arrCotSetShow[i].transform.position.x < widthToi1)
            {
				Destroy(arrCotSetShow[i]);
				arrCotSetShow.Remove(arrCotSetShow[i]);
			}
		}
		
		// hom hoa chat
		
		for(int i = 0; i < arrHomHoaChat.Count; i++)
        {
			if(arrHomHoaChat[i].z == 0)
            {
				if(arrHomHoaChat[i].x >= widthToi1)
                {
					if(arrHomHoaChat[i].x <= widthToi)
                    {
						GameObject effTrap = null;
						if(indexMap1 == 1 || indexMap1 == 0)
                        {
							effTrap = Instantiate(Resources.Load("VatCan/ThungHoaChat", typeof(GameObject))) as GameObject;
						}
						if(effTrap != null)
                        {
							effTrap.transform.parent = parentLandTide.transform;
							// Chemical crates are drawn at their point's Y, without the +1 used
							// for crates, pillars and doors.
							effTrap.transform.position = new Vector3(
                                arrHomHoaChat[i].x, arrHomHoaChat[i].y, effTrap.transform.position.z + parentLandTide.transform.position.z
                                );
							effTrap.SetActive(true);
							arrHomHoaChatShow.Add(effTrap);
							arrHomHoaChat[i] = new Vector3(arrHomHoaChat[i].x, arrHomHoaChat[i].y, 1);
						}
					}
				}
			}
		}
		// delete di
		for(int i = arrHomHoaChatShow.Count - 1; i >= 0 ; i --)
        {
			if(arrHomHoaChatShow[i].transform.position.x < widthToi1 || !arrHomHoaChatShow[i].activeSelf)
            {
				Destroy(arrHomHoaChatShow[i]);
				arrHomHoaChatShow.Remove(arrHomHoaChatShow[i]);
			}
		}
		
		//cua chan
		for(int i = 0; i < arrCuaChan.Count; i++)
        {
			if(arrCuaChan[i].z == 0 || arrCuaChan[i].z == 0.5f)
            {
				if(arrCuaChan[i].x >= widthToi1)
                {
					if(arrCuaChan[i].x <= widthToi)
                    {
						GameObject effTrap = null;
						if(indexMap1 == 1 || indexMap1 == 0)
                        {
							effTrap = Instantiate(Resources.Load("VatCan/cuachan", typeof(GameObject))) as GameObject;
						}
						if(effTrap != null)
                        {
							effTrap.transform.parent = parentLandTide.transform;
							
							if(arrCuaChan[i].z == 0)
                            {
								effTrap.transform.position = new Vector3(
                                    arrCuaChan[i].x, arrCuaChan[i].y + 1, effTrap.transform.position.z + parentLandTide.transform.position.z
                                    );
							} 
							
							effTrap.SetActive(true);
							arrCuaChanShow.Add(effTrap);
							arrCuaChan[i] = new Vector3(arrCuaChan[i].x, arrCuaChan[i].y, 1);
						}
					}
				}
			}
		}
		// delete di
		for(int i = arrCuaChanShow.Count - 1; i >= 0 ; i --)
        {
			if(arrCuaChanShow[i].transform.position.x < widthToi1)
            {
				Destroy(arrCuaChanShow[i]);
				arrCuaChanShow.Remove(arrCuaChanShow[i]);
			}
		}


        // Regular enemies spawn only while isShowEnemy is set; points passed while it is false
        // stay pending and can still spawn later if they are in the window.
        if(isShowEnemy)
        {
            
		    // enemy
		    for(int i = 0; i < arrToaDoE.Count; i++)
            {
			    if(arrToaDoE[i].z == 0)
                {	
				    if(arrToaDoE[i].x >= widthToi1)
                    {
					    if(arrToaDoE[i].x <= widthToi)
                        {
						    GameObject effEnemy = null;
						    // Map 0 rolls 1 to 5. A roll of 1 takes pool 1, 2 takes pool 3, and 3
						    // to 5 take pool 2, so pool 2 comes up three times in five. When a
						    // pool is empty a new enemy is instantiated, and it keeps its prefab's
						    // own enemyLoai.
						    if(indexMap1 == 0)
                            {
							    int dom = UnityEngine.Random.Range(1, 6);
							    if(dom == 1)
                                {
								    // n1
								    if(arrEnemy1.Count > 0)
                                    {
									    effEnemy = arrEnemy1[0];
									    effEnemy.SetActive(true);
									    arrEnemy1.Remove(effEnemy);
								    } else {
									    effEnemy = Instantiate(Resources.Load("Enemy/N1SkeletonAnimation", typeof(GameObject))) as GameObject;
									    effEnemy.transform.parent = parentLandTide.transform;
									    effEnemy.transform.position = new Vector3(0, 0, effEnemy.transform.position.z + parentLandTide.transform.position.z);
								    }
							    } else if(dom == 2)
                                {
								    // n3
								    if(arrEnemy3.Count > 0)
                                    {
									    effEnemy = arrEnemy3[0];
									    effEnemy.SetActive(true);
									    arrEnemy3.Remove(effEnemy);
								    } else {
									    effEnemy = Instantiate(Resources.Load("Enemy/N2SkeletonAnimation", typeof(GameObject))) as GameObject;
									    effEnemy.transform.parent = parentLandTide.transform;
									    effEnemy.transform.position = new Vector3(0, 0, effEnemy.transform.position.z + parentLandTide.transform.position.z);
								    }
							    } else {
								    // n2
								    if(arrEnemy2.Count > 0)
                                    {
									    effEnemy = arrEnemy2[0];
									    effEnemy.SetActive(true);
									    arrEnemy2.Remove(effEnemy);
								    } else {
									    effEnemy = Instantiate(Resources.Load("Enemy/N3SkeletonAnimation", typeof(GameObject))) as GameObject;
									    effEnemy.transform.parent = parentLandTide.transform;
									    effEnemy.transform.position = new Vector3(0, 0, effEnemy.transform.position.z + parentLandTide.transform.position.z);
								    }
							    }
						    } else if(indexMap1 == 1)
                            {
							    // Maps 1 to 5 roll 1 to 6, one chance in six for each branch. Each
							    // branch takes from one pool and instantiates its type when that
							    // pool is empty.
							    int dom = UnityEngine.Random.Range(1, 7);
							    if(dom == 1)
                                {
								    // r9
								    if(arrEnemy1.Count > 0)
                                    {
									    effEnemy = arrEnemy1[0];
									    effEnemy.SetActive(true);
									    arrEnemy1.Remove(effEnemy);
								    } else {
									    effEnemy = Instantiate(Resources.Load("Enemy/R9SkeletonAnimation", typeof(GameObject))) as GameObject;
									    effEnemy.transform.parent = parentLandTide.transform;
									    effEnemy.transform.position = new Vector3(0, 0, effEnemy.transform.position.z + parentLandTide.transform.position.z);
								    }
							    } else if(dom == 2)
                                {
								    // S01
								    if(arrEnemy3.Count > 0)
                                    {
									    effEnemy = arrEnemy3[0];
									    effEnemy.SetActive(true);
									    arrEnemy3.Remove(effEnemy);
								    } else {
									    effEnemy = Instantiate(Resources.Load("Enemy/S01SkeletonAnimation", typeof(GameObject))) as GameObject;
									    effEnemy.transform.parent = parentLandTide.transform;
									    effEnemy.transform.position = new Vector3(0, 0, effEnemy.transform.position.z + parentLandTide.transform.position.z);
								    }
							    } else if(dom == 3)
                                {
								    // SU4
								    if(arrEnemy4.Count > 0)
                                    {
									    effEnemy = arrEnemy4[0];
									    effEnemy.SetActive(true);
									    arrEnemy4.Remove(effEnemy);
								    } else {
									    effEnemy = Instantiate(Resources.Load("Enemy/SU4SkeletonAnimation", typeof(GameObject))) as GameObject;
									    effEnemy.transform.parent = parentLandTide.transform;
									    effEnemy.transform.position = new Vector3(0, 0, effEnemy.transform.position.z + parentLandTide.transform.position.z);
								    }
							    } else if(dom == 4)
                                {
								    // sim
								    if(arrEnemy5.Count > 0)
                                    {
									    effEnemy = arrEnemy5[0];
									    effEnemy.SetActive(true);
									    arrEnemy5.Remove(effEnemy);
								    } else {
									    effEnemy = Instantiate(Resources.Load("Enemy/S1M1SkeletonAnimation", typeof(GameObject))) as GameObject;
									    effEnemy.transform.parent = parentLandTide.transform;
									    effEnemy.transform.position = new Vector3(0, 0, effEnemy.transform.position.z + parentLandTide.transform.position.z);
								    }
							    } else if(dom == 5)
                                {
								    // sim
								    if(arrEnemy6.Count > 0)
                                    {
									    effEnemy = arrEnemy6[0];
									    effEnemy.SetActive(true);
									    arrEnemy6.Remove(effEnemy);
								    } else {
									    effEnemy = Instantiate(Resources.Load("Enemy/S2M1SkeletonAnimation", typeof(GameObject))) as GameObject;
									    effEnemy.transform.parent = parentLandTide.transform;
									    effEnemy.transform.position = new Vector3(0, 0, effEnemy.transform.position.z + parentLandTide.transform.position.z);
								    }				
							    } else {
								    // r10
								    if(arrEnemy2.Count > 0)
                                    {
									    effEnemy = arrEnemy2[0];
									    effEnemy.SetActive(true);
									    arrEnemy2.Remove(effEnemy);
								    } else {
									    effEnemy = Instantiate(Resources.Load("Enemy/R10SkeletonAnimation", typeof(GameObject))) as GameObject;
									    effEnemy.transform.parent = parentLandTide.transform;
									    effEnemy.transform.position = new Vector3(0, 0, effEnemy.transform.position.z + parentLandTide.transform.position.z);
								    }
							    }				
						    } else if(indexMap1 == 2)
                            {
							    int dom = UnityEngine.Random.Range(1, 7);
							    if(dom == 1)
                                {
								    // r5
								    if(arrEnemy1.Count > 0)
                                    {
									    effEnemy = arrEnemy1[0];
									    effEnemy.SetActive(true);
									    arrEnemy1.Remove(effEnemy);
								    } else {
									    effEnemy = Instantiate(Resources.Load("Enemy/R5SkeletonAnimation", typeof(GameObject))) as GameObject;
									    effEnemy.transform.parent = parentLandTide.transform;
									    effEnemy.transform.position = new Vector3(0, 0, effEnemy.transform.position.z + parentLandTide.transform.position.z);
								    }
							    } else if(dom == 2)
                                {
								    // r6
								    if(arrEnemy4.Count > 0)
                                    {
									    effEnemy = arrEnemy4[0];
									    effEnemy.SetActive(true);
									    arrEnemy4.Remove(effEnemy);
								    } else {
									    effEnemy = Instantiate(Resources.Load("Enemy/R6SkeletonAnimation", typeof(GameObject))) as GameObject;
									    effEnemy.transform.parent = parentLandTide.transform;
									    effEnemy.transform.position = new Vector3(0, 0, effEnemy.transform.position.z + parentLandTide.transform.position.z);
								    }
							    } else if(dom == 3)
                                {
								    // sim
								    if(arrEnemy3.Count > 0)
                                    {
									    effEnemy = arrEnemy3[0];
									    effEnemy.SetActive(true);
									    arrEnemy3.Remove(effEnemy);
								    } else {
									    effEnemy = Instantiate(Resources.Load("Enemy/SU1SkeletonAnimation", typeof(GameObject))) as GameObject;
									    effEnemy.transform.parent = parentLandTide.transform;
									    effEnemy.transform.position = new Vector3(0, 0, effEnemy.transform.position.z + parentLandTide.transform.position.z);
								    }
							    } else if(dom == 4)
                                {
								    // sim
								    if(arrEnemy5.Count > 0)
                                    {
									    effEnemy = arrEnemy5[0];
									    effEnemy.SetActive(true);
									    arrEnemy5.Remove(effEnemy);
								    } else {
									    effEnemy = Instantiate(Resources.Load("Enemy/S1M2SkeletonAnimation", typeof(GameObject))) as GameObject;
									    effEnemy.transform.parent = parentLandTide.transform;
									    effEnemy.transform.position = new Vector3(0, 0, effEnemy.transform.position.z + parentLandTide.transform.position.z);
								    }
							    } else if(dom == 5)
                                {
								    // sim
								    if(arrEnemy6.Count > 0)
                                    {
									    effEnemy = arrEnemy6[0];
									    effEnemy.SetActive(true);
									    arrEnemy6.Remove(effEnemy);
								    } else {
									    effEnemy = Instantiate(Resources.Load("Enemy/S2M2SkeletonAnimation", typeof(GameObject))) as GameObject;
									    effEnemy.transform.parent = parentLandTide.transform;
									    effEnemy.transform.position = new Vector3(0, 0, effEnemy.transform.position.z + parentLandTide.transform.position.z);
								    }				
							    } else {
								    // s1
								    if(arrEnemy2.Count > 0)
                                    {
									    effEnemy = arrEnemy2[0];
									    effEnemy.SetActive(true);
									    arrEnemy2.Remove(effEnemy);
								    } else {
									    effEnemy = Instantiate(Resources.Load("Enemy/S1SkeletonAnimation", typeof(GameObject))) as GameObject;
									    effEnemy.transform.parent = parentLandTide.transform;
									    effEnemy.transform.position = new Vector3(0, 0, effEnemy.transform.position.z + parentLandTide.transform.position.z);
								    }
							    }				
						    } else if(indexMap1 == 3)
                            {
							    int dom = UnityEngine.Random.Range(1, 7);
							    if(dom == 1)
                                {
								    // r7
								    if(arrEnemy1.Count > 0)
                                    {
									    effEnemy = arrEnemy1[0];
									    effEnemy.SetActive(true);
									    arrEnemy1.Remove(effEnemy);
								    } else {
									    effEnemy = Instantiate(Resources.Load("Enemy/R7SkeletonAnimation", typeof(GameObject))) as GameObject;
									    effEnemy.transform.parent = parentLandTide.transform;
									    effEnemy.transform.position = new Vector3(0, 0, effEnemy.transform.position.z + parentLandTide.transform.position.z);
								    }
							    } else if(dom == 2)
                                {
								    // r8
								    if(arrEnemy4.Count > 0)
                                    {
									    effEnemy = arrEnemy4[0];
									    effEnemy.SetActive(true);
									    arrEnemy4.Remove(effEnemy);
								    } else {
									    effEnemy = Instantiate(Resources.Load("Enemy/R8SkeletonAnimation", typeof(GameObject))) as GameObject;
									    effEnemy.transform.parent = parentLandTide.transform;
									    effEnemy.transform.position = new Vector3(0, 0, effEnemy.transform.position.z + parentLandTide.transform.position.z);
								    }
							    } else if(dom == 3)
                                {
								    // sim
								    if(arrEnemy3.Count > 0)
                                    {
									    effEnemy = arrEnemy3[0];
									    effEnemy.SetActive(true);
									    arrEnemy3.Remove(effEnemy);
								    } else {
									    effEnemy = Instantiate(Resources.Load("Enemy/SU2SkeletonAnimation", typeof(GameObject))) as GameObject;
									    effEnemy.transform.parent = parentLandTide.transform;
									    effEnemy.transform.position = new Vector3(0, 0, effEnemy.transform.position.z + parentLandTide.transform.position.z);
								    }
							    } else if(dom == 4)
                                {
								    // sim
								    if(arrEnemy5.Count > 0)
                                    {
									    effEnemy = arrEnemy5[0];
									    effEnemy.SetActive(true);
									    arrEnemy5.Remove(effEnemy);
								    } else {
									    effEnemy = Instantiate(Resources.Load("Enemy/S1M3SkeletonAnimation", typeof(GameObject))) as GameObject;
									    effEnemy.transform.parent = parentLandTide.transform;
									    effEnemy.transform.position = new Vector3(0, 0, effEnemy.transform.position.z + parentLandTide.transform.position.z);
								    }
							    } else if(dom == 5)
                                {
								    // sim
								    if(arrEnemy6.Count > 0)
                                    {
									    effEnemy = arrEnemy6[0];
									    effEnemy.SetActive(true);
									    arrEnemy6.Remove(effEnemy);
								    } else {
									    effEnemy = Instantiate(Resources.Load("Enemy/S2M3SkeletonAnimation", typeof(GameObject))) as GameObject;
									    effEnemy.transform.parent = parentLandTide.transform;
									    effEnemy.transform.position = new Vector3(0, 0, effEnemy.transform.position.z + parentLandTide.transform.position.z);
								    }				
							    } else {
								    // s5
								    if(arrEnemy2.Count > 0)
                                    {
									    effEnemy = arrEnemy2[0];
									    effEnemy.SetActive(true);
									    arrEnemy2.Remove(effEnemy);
								    } else {
									    effEnemy = Instantiate(Resources.Load("Enemy/S5SkeletonAnimation", typeof(GameObject))) as GameObject;
									    effEnemy.transform.parent = parentLandTide.transform;
									    effEnemy.transform.position = new Vector3(0, 0, effEnemy.transform.position.z + parentLandTide.transform.position.z);
								    }
							    }				
						    } else if(indexMap1 == 4)
                            {
							    int dom = UnityEngine.Random.Range(1, 7);
							    if(dom == 1)
                                {
								    // r12
								    if(arrEnemy1.Count > 0)
                                    {
									    effEnemy = arrEnemy1[0];
									    effEnemy.SetActive(true);
									    arrEnemy1.Remove(effEnemy);
								    } else {
									    effEnemy = Instantiate(Resources.Load("Enemy/R12SkeletonAnimation", typeof(GameObject))) as GameObject;
									    effEnemy.transform.parent = parentLandTide.transform;
									    effEnemy.transform.position = new Vector3(0, 0, effEnemy.transform.position.z + parentLandTide.transform.position.z);
								    }
							    } else if(dom == 2)
                                {
								    // r11
								    if(arrEnemy2.Count > 0)
                                    {
									    effEnemy = arrEnemy2[0];
									    effEnemy.SetActive(true);
									    arrEnemy2.Remove(effEnemy);
								    } else {
									    effEnemy = Instantiate(Resources.Load("Enemy/R11SkeletonAnimation", typeof(GameObject))) as GameObject;
									    effEnemy.transform.parent = parentLandTide.transform;
									    effEnemy.transform.position = new Vector3(0, 0, effEnemy.transform.position.z + parentLandTide.transform.position.z);
								    }
							    } else if(dom == 3)
                                {
								    // sim
								    if(arrEnemy3.Count > 0)
                                    {
									    effEnemy = arrEnemy3[0];
									    effEnemy.SetActive(true);
									    arrEnemy3.Remove(effEnemy);
								    } else {
									    effEnemy = Instantiate(Resources.Load("Enemy/SU5SkeletonAnimation", typeof(GameObject))) as GameObject;
									    effEnemy.transform.parent = parentLandTide.transform;
									    effEnemy.transform.position = new Vector3(0, 0, effEnemy.transform.position.z + parentLandTide.transform.position.z);
								    }
							    } else if(dom == 4)
                                {
								    // sim
								    if(arrEnemy5.Count > 0)
                                    {
									    effEnemy = arrEnemy5[0];
									    effEnemy.SetActive(true);
									    arrEnemy5.Remove(effEnemy);
								    } else {
									    effEnemy = Instantiate(Resources.Load("Enemy/S1M4SkeletonAnimation", typeof(GameObject))) as GameObject;
									    effEnemy.transform.parent = parentLandTide.transform;
									    effEnemy.transform.position = new Vector3(0, 0, effEnemy.transform.position.z + parentLandTide.transform.position.z);
								    }
							    } else if(dom == 5)
                                {
								    // sim
								    if(arrEnemy6.Count > 0)
                                    {
									    effEnemy = arrEnemy6[0];
									    effEnemy.SetActive(true);
									    arrEnemy6.Remove(effEnemy);
								    } else {
									    effEnemy = Instantiate(Resources.Load("Enemy/S2M4SkeletonAnimation", typeof(GameObject))) as GameObject;
									    effEnemy.transform.parent = parentLandTide.transform;
									    effEnemy.transform.position = new Vector3(0, 0, effEnemy.transform.position.z + parentLandTide.transform.position.z);
								    }				
							    } else {
								    // s6
								    if(arrEnemy4.Count > 0)
                                    {
									    effEnemy = arrEnemy4[0];
									    effEnemy.SetActive(true);
									    arrEnemy4.Remove(effEnemy);
								    } else {
									    effEnemy = Instantiate(Resources.Load("Enemy/S6SkeletonAnimation", typeof(GameObject))) as GameObject;
									    effEnemy.transform.parent = parentLandTide.transform;
									    effEnemy.transform.position = new Vector3(0, 0, effEnemy.transform.position.z + parentLandTide.transform.position.z);
								    }
							    }				
						    } else if(indexMap1 == 5)
                            {
							    int dom = UnityEngine.Random.Range(1, 7);
							    if(dom == 1)
                                {
								    // r14
								    if(arrEnemy1.Count > 0)
                                    {
									    effEnemy = arrEnemy1[0];
									    effEnemy.SetActive(true);
									    arrEnemy1.Remove(effEnemy);
								    } else {
									    effEnemy = Instantiate(Resources.Load("Enemy/R13SkeletonAnimation", typeof(GameObject))) as GameObject;
									    effEnemy.transform.parent = parentLandTide.transform;
									    effEnemy.transform.position = new Vector3(0, 0, effEnemy.transform.position.z + parentLandTide.transform.position.z);
								    }
							    } else if(dom == 2)
                                {
								    // r13
								    if(arrEnemy2.Count > 0)
                                    {
									    effEnemy = arrEnemy2[0];
									    effEnemy.SetActive(true);
									    arrEnemy2.Remove(effEnemy);
								    } else {
									    effEnemy = Instantiate(Resources.Load("Enemy/R14SkeletonAnimation", typeof(GameObject))) as GameObject;
									    effEnemy.transform.parent = parentLandTide.transform;
									    effEnemy.transform.position = new Vector3(0, 0, effEnemy.transform.position.z + parentLandTide.transform.position.z);
								    }
							    } else if(dom == 3)
                                {
								    // sim
								    if(arrEnemy3.Count > 0)
                                    {
									    effEnemy = arrEnemy3[0];
									    effEnemy.SetActive(true);
									    arrEnemy3.Remove(effEnemy);
								    } else {
									    effEnemy = Instantiate(Resources.Load("Enemy/SU6SkeletonAnimation", typeof(GameObject))) as GameObject;
									    effEnemy.transform.parent = parentLandTide.transform;
									    effEnemy.transform.position = new Vector3(0, 0, effEnemy.transform.position.z + parentLandTide.transform.position.z);
								    }
							    } else if(dom == 4)
                                {
								    // sim
								    if(arrEnemy5.Count > 0)
                                    {
									    effEnemy = arrEnemy5[0];
									    effEnemy.SetActive(true);
									    arrEnemy5.Remove(effEnemy);
								    } else {
									    effEnemy = Instantiate(Resources.Load("Enemy/S1M5SkeletonAnimation", typeof(GameObject))) as GameObject;
									    effEnemy.transform.parent = parentLandTide.transform;
									    effEnemy.transform.position = new Vector3(0, 0, effEnemy.transform.position.z + parentLandTide.transform.position.z);
								    }
							    } else if(dom == 5)
                                {
								    // sim
								    if(arrEnemy6.Count > 0)
                                    {
									    effEnemy = arrEnemy6[0];
									    effEnemy.SetActive(true);
									    arrEnemy6.Remove(effEnemy);
								    } else {
									    effEnemy = Instantiate(Resources.Load("Enemy/S2M5SkeletonAnimation", typeof(GameObject))) as GameObject;
									    effEnemy.transform.parent = parentLandTide.transform;
									    effEnemy.transform.position = new Vector3(0, 0, effEnemy.transform.position.z + parentLandTide.transform.position.z);
								    }				
							    } else {
								    // s7
								    if(arrEnemy4.Count > 0)
                                    {
									    effEnemy = arrEnemy4[0];
									    effEnemy.SetActive(true);
									    arrEnemy4.Remove(effEnemy);
								    } else {
									    effEnemy = Instantiate(Resources.Load("Enemy/S7SkeletonAnimation", typeof(GameObject))) as GameObject;
									    effEnemy.transform.parent = parentLandTide.transform;
									    effEnemy.transform.position = new Vector3(0, 0, effEnemy.transform.position.z + parentLandTide.transform.position.z);
								    }
							    }
						    }

						    // Map 1 places enemies 1.3 above the point and map 2 places them 2.3
						    // above it. Other maps ignore the point's Y and use the player's
						    // height plus 1.3.
						    if(indexMap1 == 1)
                            {
							    effEnemy.transform.position = new Vector3(
                                    arrToaDoE[i].x, arrToaDoE[i].y + 1.3f, effEnemy.transform.position.z
                                    );
						    } else if(indexMap1 == 2)
                            {
							    effEnemy.transform.position = new Vector3(
                                    arrToaDoE[i].x, arrToaDoE[i].y + 2.3f, effEnemy.transform.position.z
                                    );
						    } else {
							    effEnemy.transform.position = new Vector3(
                                    arrToaDoE[i].x, ControlCreate.player.transform.position.y + 1.3f, effEnemy.transform.position.z
                                    );
						    }
						    effEnemy.SetActive(true);
						    // setupRobotTuTA runs after activation and positioning, for fresh and
						    // reused enemies alike.
						    effEnemy.GetComponent<ControlRobot>().setupRobotTuTA();
						    arrEnemyShow.Add(effEnemy);
						    // Marking the point as spawned stops a second enemy from appearing
						    // there on the next step.
						    arrToaDoE[i] = new Vector3(arrToaDoE[i].x, arrToaDoE[i].y, 1);
					    }
				    }
			    }
            }
		}


        if(isBossShow)
        {
            // Cleared at once, so each setShowBoss call is handled in a single pass.
            isBossShow = false;
        
		    //boss
		    for(int i = 0; i < arrToaDoBoss.Count; i++)
            {
			    // Any pending boss point is used whatever its X; only the z flag is read.
			    if(arrToaDoBoss[i].z == 0)
                {
				    GameObject com = null;
				    // boss1 is the boss loadResourceTrc created. A new one is instantiated only if
				    // it is missing, and then it is not parented to parentLandTide.
				    if(indexMap1 == 0 || indexMap1 == 1)
                    {
					    if(boss1 != null)
                        {
						    com = boss1;
					    } else {
						    com = Instantiate(Resources.Load("Enemy/Boss1SkeletonAnimation", typeof(GameObject))) as GameObject;
						    com.transform.position = new Vector3(0, 0, com.transform.position.z + parentLandTide.transform.position.z);
					    }
				    } else if(indexMap1 == 2)
                    {
					    if(boss1 != null)
                        {
						    com = boss1;
					    } else {
						    com = Instantiate(Resources.Load("Enemy/Boss2SkeletonAnimation", typeof(GameObject))) as GameObject;
						    com.transform.position = new Vector3(0, 0, com.transform.position.z + parentLandTide.transform.position.z);
					    }
				    } else if(indexMap1 == 3)
                    {
					    if(boss1 != null)
                        {
						    com = boss1;
					    } else {
						    com = Instantiate(Resources.Load("Enemy/Boss3SkeletonAnimation", typeof(GameObject))) as GameObject;
						    com.transform.position = new Vector3(0, 0, com.transform.position.z + parentLandTide.transform.position.z);
					    }
				    } else if(indexMap1 == 4)
                    {
					    if(boss1 != null)
                        {
						    com = boss1;
					    } else {
						    com = Instantiate(Resources.Load("Enemy/Boss4SkeletonAnimation", typeof(GameObject))) as GameObject;
						    com.transform.position = new Vector3(0, 0, com.transform.position.z + parentLandTide.transform.position.z);
					    }
				    } else if(indexMap1 == 5)
                    {
					    if(boss1 != null)
                        {
						    com = boss1;
					    } else {
						    com = Instantiate(Resources.Load("Enemy/Boss5SkeletonAnimation", typeof(GameObject))) as GameObject;
						    com.transform.position = new Vector3(0, 0, com.transform.position.z + parentLandTide.transform.position.z);
					    }
				    }
				    // Default placement: 6 ahead of and 2 above the player.
				    com.transform.position = new Vector3(ControlCreate.player.transform.position.x + 6, ControlCreate.player.transform.position.y + 2, com.transform.position.z);
				    com.SetActive(true);
                    // The boss sound plays before setupRobotTuTA runs on the boss.
                    SoundManager.Instance.bossXuatHien();
				    com.GetComponent<ControlRobot>().setupRobotTuTA();

				    // Map 4 places the boss at Y 0.8 after daXuatHienDoiResume. Map 5 sets
				    // isTiepDat, hands the boss to ControlCreate.setupXuatHienBoss5 and moves it
				    // to the fixed X 4 at Y 0.8.
				    if(indexMap1 == 4)
                    {
					    com.GetComponent<ControlRobot>().daXuatHienDoiResume();
					    com.transform.position = new Vector3(ControlCreate.player.transform.position.x + 6, 0.8f, com.transform.position.z);
				    } else if(indexMap1 == 5)
                    {
					    com.GetComponent<ControlRobot>().isTiepDat = true;
					    ControlCreate.Instance.setupXuatHienBoss5(com);
					    com.transform.position = new Vector3(4, 0.8f, com.transform.position.z);
				    }

				    arrEnemyShow.Add(com);
				    arrToaDoBoss[i] = new Vector3(arrToaDoBoss[i].x, arrToaDoBoss[i].y, 1);
			    }
		    }
        }
		
		// delete fill
		for(int i = arrEnemyShow.Count - 1; i >= 0 ; i --)
        {
			// Enemies leave the shown list when behind the window or deactivated. enemyLoai 1 to
			// 10 sends them back to that pool; any other value, such as the boss's 101, only
			// deactivates them.
			if(arrEnemyShow[i].transform.position.x < widthToi1 || !arrEnemyShow[i].activeSelf)
            {
				if(arrEnemyShow[i].GetComponent<MoTaVatThe>().enemyLoai == 1)
                {
					arrEnemy1.Add(arrEnemyShow[i]);
				} else if(arrEnemyShow[i].GetComponent<MoTaVatThe>().enemyLoai == 2)
                {
					arrEnemy2.Add(arrEnemyShow[i]);
				} else if(arrEnemyShow[i].GetComponent<MoTaVatThe>().enemyLoai == 3)
                {
					arrEnemy3.Add(arrEnemyShow[i]);
				} else if(arrEnemyShow[i].GetComponent<MoTaVatThe>().enemyLoai == 4)
                {
					arrEnemy4.Add(arrEnemyShow[i]);
				} else if(arrEnemyShow[i].GetComponent<MoTaVatThe>().enemyLoai == 5)
                {
					arrEnemy5.Add(arrEnemyShow[i]);
				} else if(arrEnemyShow[i].GetComponent<MoTaVatThe>().enemyLoai == 6)
                {
					arrEnemy6.Add(arrEnemyShow[i]);
				} else if(arrEnemyShow[i].GetComponent<MoTaVatThe>().enemyLoai == 7)
                {
					arrEnemy7.Add(arrEnemyShow[i]);
				} else if(arrEnemyShow[i].GetComponent<MoTaVatThe>().enemyLoai == 8)
                {
					arrEnemy8.Add(arrEnemyShow[i]);
				} else if(arrEnemyShow[i].GetComponent<MoTaVatThe>().enemyLoai == 9)
                {
					arrEnemy9.Add(arrEnemyShow[i]);
				} else if(arrEnemyShow[i].GetComponent<MoTaVatThe>().enemyLoai == 10)
                {
					arrEnemy10.Add(arrEnemyShow[i]);
				}
				// Deactivating here keeps pooled enemies hidden until updateShowLand takes them
				// again and repositions them.
				arrEnemyShow[i].SetActive(false);
				arrEnemyShow.Remove(arrEnemyShow[i]);
			}
		}
	}

    /// <summary>
    /// Calls robotDie on every shown enemy, last first. It does not remove them from arrEnemyShow;
    /// the next updateShowLand does that if they are deactivated or behind the window.
    /// </summary>
    public void setupFinishGame()
    {
        for (int i = arrEnemyShow.Count - 1; i >= 0; i--)
        {
            arrEnemyShow[i].GetComponent<ControlRobot>().robotDie();

        }
    }

    /// <summary>
    /// Builds chains of floating platforms over the generated ground into arrLandInfoT. Every 20 to
    /// 29 units it finds the ground piece there, moves past a nearby up slope and starts a platform
    /// just above that piece. It then adds 4 to 6 more blocks whose height wanders between the
    /// ground clearance and maxHeight.
    /// </summary>
    void createLandTren()
    {
		
        countWidthTren = 0;
		// Holds a height, not an index: the tallest piece height among the next xetCacLandTiep
		// ground pieces.
		float indexCurrentLand = 0;
		while(countWidthTren < rangeMap)
        {
			int tileRandomLand = UnityEngine.Random.Range(soLuongKhoiRdLandTrenMin, soLuongKhoiRdLandTrenMax);
			countWidthTren += tileRandomLand;
			if(countWidthTren >= rangeMap)
            {
				break;
			}
			int indexBack = -1;
			for(int i = 0; i < arrLandInfo.Count; i++)
            {
				// Finds the ground piece under the cursor, then checks the next pieces for a LEN
				// slope. A slope 1 or 2 pieces ahead moves the start to the piece after it, or
				// past both when two slopes are in a row. A slope found only at the third piece
				// leaves the start unchanged.
				if(countWidthTren >= arrLandInfo[i].positionLandX && countWidthTren <= arrLandInfo[i].positionLandX + arrLandInfo[i].width)
                {
					indexBack = i;
					for(int j = 0; j < xetCacLandTiep; j++)
                    {
						if(i + j + 1 < arrLandInfo.Count && arrLandInfo[i + j + 1].typeInfo == ItemLandInfo.TYPE_LAND_INFO.LEN)
                        {
							if(i + j + 2 < arrLandInfo.Count && arrLandInfo[i + j + 2].typeInfo == ItemLandInfo.TYPE_LAND_INFO.LEN)
                            {
								if(j == 0 || j == 1)
                                {
									indexBack = i + j + 3;
									break;
								}
							}
							if(j == 0 || j == 1)
                            {
								indexBack = i + j + 2;
								break;
							}
						}
					}
					
					break;
				}
			}
			if(indexBack != -1 && indexBack < arrLandInfo.Count)
            {
				countWidthTren = arrLandInfo[indexBack].positionLandX;
				float heightTren = 0;
				// Tier 0 starts at the piece's height; raised tiers add khoangCachHeightThem. Only
				// height is read, not positionLandY.
				if(arrLandInfo[indexBack].indexTang == 0)
                {
					heightTren = arrLandInfo[indexBack].height;
				} else {
					heightTren = arrLandInfo[indexBack].height + khoangCachHeightThem;
				}
				
				ItemLandInfo info = new ItemLandInfo();
				info.typeInfo = ItemLandInfo.TYPE_LAND_INFO.TREN_NGANG_DUOI;
				info.height = prefabLandNgangDuoiT.GetComponent<LandTideScript>().height;
				info.width = prefabLandNgangDuoiT.GetComponent<LandTideScript>().width;
				info.positionLandX = countWidthTren;
				info.positionLandY = heightTren;
				{
					countWidthTren = countWidthTren + info.width;
					// The first platform is kept only if it ends before rangeMap; otherwise the
					// whole chain is skipped.
					if(countWidthTren < rangeMap)
                    {
						arrLandInfoT.Add(info);
						
						int indexKhoiHalchangTheoNao = UnityEngine.Random.Range(minKhoiRdTren, maxKhoiRdTren);
						
						float oldXLand = info.positionLandX + info.width;
						float oldHLand = info.positionLandY;
						
						for(int i = 0; i < indexKhoiHalchangTheoNao; i ++)
                        {
							
							if(countWidthTren < rangeMap)
                            {
								
								// indexCurrentLand becomes the tallest of the next xetCacLandTiep
								// pieces, so each platform clears all the ground beneath it.
								for(int j = 0; j < xetCacLandTiep; j++)
                                {
									if(indexBack + i + j + 1 >= arrLandInfo.Count)
                                    {
										break;
									}
									if(j == 0)
                                    {
										indexCurrentLand = arrLandInfo[indexBack + i + j + 1].height;
									} else {
										if(indexCurrentLand < arrLandInfo[indexBack + i + j + 1].height)
                                        {
											indexCurrentLand = arrLandInfo[indexBack + i + j + 1].height;
										}
								
									}
								}
								
								bool checkUpSomething = false;
								float checkWidthKhoi;
								float checkHeightKhoi;
								// Below the clearance the block climbs, with the width step
								// reduced by 0.2 and the height step increased by 0.2. Near
								// maxHeight it descends. Otherwise a coin flip sets the direction.
								if(oldHLand < indexCurrentLand + khoangCachHeightThem)
                                {
									checkWidthKhoi = -0.2f + UnityEngine.Random.Range(minRdWidthT, indexRdWidthT);
									checkHeightKhoi = 0.2f + UnityEngine.Random.Range(minRdHeightT, indexRdHeightT);
									
									oldXLand += checkWidthKhoi;
									oldHLand += checkHeightKhoi;
									checkUpSomething = true;
	
								} else if(oldHLand >= maxHeight - khoangCachHeightThem)
                                {
									checkWidthKhoi = UnityEngine.Random.Range(minRdWidthT, indexRdWidthT);
									checkHeightKhoi = -1 * (0.2f + UnityEngine.Random.Range(minRdHeightT, indexRdHeightT));
									
									oldXLand += checkWidthKhoi;
									oldHLand += checkHeightKhoi;
									checkUpSomething = false;
								} else {
									checkWidthKhoi = UnityEngine.Random.Range(minRdWidthT, indexRdWidthT);
									checkHeightKhoi = 0;
									if(UnityEngine.Random.Range(0, 2) == 0)
                                    {
										checkUpSomething = true;
										checkHeightKhoi = UnityEngine.Random.Range(minRdHeightT, indexRdHeightT);
									} else {
										checkUpSomething = false;
										checkHeightKhoi = -1 * UnityEngine.Random.Range(minRdHeightT, indexRdHeightT);
									}
									oldXLand += checkWidthKhoi;
									oldHLand += checkHeightKhoi;
								}
								
								// Clamps the height into [ground + 0.5, maxHeight - 0.5] with the
								// defaults. A ground height of 2 and a new height of 2.3 become
								// 2.5.
								if(oldHLand < indexCurrentLand + khoangCachHeightThem)
                                {
									oldHLand = indexCurrentLand + khoangCachHeightThem;
								} else if(oldHLand > maxHeight - khoangCachHeightThem)
                                {
									oldHLand = maxHeight - khoangCachHeightThem;
								}
		
								ItemLandInfo info1 = new ItemLandInfo();
								info1.typeInfo = ItemLandInfo.TYPE_LAND_INFO.TREN_NGANG_DUOI;
								info1.height = prefabLandNgangDuoiT.GetComponent<LandTideScript>().height;
								info1.width = prefabLandNgangDuoiT.GetComponent<LandTideScript>().width;
								info1.positionLandX = oldXLand;
								info1.positionLandY = oldHLand;
								arrLandInfoT.Add(info1);
								// The cursor follows the chain's right end, so the next chain's 20
								// to 29 unit skip is measured from here.
								countWidthTren = info1.positionLandX + info1.width;
								oldXLand += info1.width;
								
								// With tileComboLand percent chance, and only when the block is
								// strictly inside the band, one more block follows. It keeps the
								// same direction and width step, re-measures the ground and is
								// clamped the same way.
								if(oldHLand > indexCurrentLand + khoangCachHeightThem
									&& oldHLand < maxHeight - khoangCachHeightThem
									&& UnityEngine.Random.Range(0, 100) < tileComboLand)
                                {
									// them
									for(int j = 0; j < xetCacLandTiep; j++)
                                    {
										if(indexBack + i + j + 1 >= arrLandInfo.Count)
                                        {
											break;
										}
										if(j == 0)
                                        {
											indexCurrentLand = arrLandInfo[indexBack + i + j + 1].height;
										} else {
											if(indexCurrentLand < arrLandInfo[indexBack + i + j + 1].height)
                                            {
												indexCurrentLand = arrLandInfo[indexBack + i + j + 1].height;
											}
									
										}
									}
									if(checkUpSomething)
                                    {
										checkHeightKhoi = UnityEngine.Random.Range(minRdHeightT, indexRdHeightT);
									} else {
										checkHeightKhoi = -1 * UnityEngine.Random.Range(minRdHeightT, indexRdHeightT);
									}

									oldXLand += checkWidthKhoi;
									oldHLand += checkHeightKhoi;
									
									if(oldHLand < indexCurrentLand + khoangCachHeightThem)
                                    {
										oldHLand = indexCurrentLand + khoangCachHeightThem;
									} else if(oldHLand > maxHeight - khoangCachHeightThem)
                                    {
										oldHLand = maxHeight - khoangCachHeightThem;
									}
		
									ItemLandInfo info3 = new ItemLandInfo();
									info3.typeInfo = ItemLandInfo.TYPE_LAND_INFO.TREN_NGANG_DUOI;
									info3.height = prefabLandNgangDuoiT.GetComponent<LandTideScript>().height;
									info3.width = prefabLandNgangDuoiT.GetComponent<LandTideScript>().width;
									info3.positionLandX = oldXLand;
									info3.positionLandY = oldHLand;
									arrLandInfoT.Add(info3);
									countWidthTren = info3.positionLandX + info3.width;
									oldXLand += info3.width;
								}
							}
						}
					}
				}
			}
		}
	}
	// ko chung map
	void createRdEnemy()
    {
		// Spreads enemy points from rangeEnemyStart to 6 short of ControlCreate.rangeMap in groups
		// that grow. tileTang starts at 1 and gains tileTangEnemy per group, lapDon is its whole
		// part, and a group's points are khoangTangEnemy / lapDon apart. With the defaults, early
		// groups hold 1 point spaced 8, later groups 2 points spaced 4, then 3 points spaced about
		// 2.67.
		float rangeAndTao = rangeEnemyStart;
		float tileTang = 1;
		while(rangeAndTao < ControlCreate.rangeMap - 6)
        {
			int lapDon = (int)tileTang;
			int baoNhieuLap = 0;
			float tangRange = khoangTangEnemy / (lapDon);
			bool foundPS = false;
			for(int i = 0; i < arrLandInfo.Count; i++)
            {
				// No containing piece means a gap; the cursor then moves on by one spacing without
				// adding a point.
				if(rangeAndTao > arrLandInfo[i].positionLandX && rangeAndTao < arrLandInfo[i].positionLandX + arrLandInfo[i].width)
                {
					for(; baoNhieuLap < lapDon; baoNhieuLap ++)
                    {
						// Every point of a group takes its height from this piece, 0.5 above its
						// top, even if later points pass its right edge.
						Vector3 posNew = new Vector3(rangeAndTao, arrLandInfo[i].positionLandY + arrLandInfo[i].height + 0.5f, 0);
						arrToaDoE.Add(posNew);
						rangeAndTao += tangRange;
					}
					foundPS = true;
					break;
				}
				
			}
			if(!foundPS)
            {
				rangeAndTao += tangRange;
			}
			tileTang += tileTangEnemy;
		}
	}
	
	void createRdEnemyMapHon2()
    {
		// Uses the same growing spacing as createRdEnemy but does no ground lookup. Every point
		// has Y 0, and the walk stops 8 short of ControlCreate.rangeMap.
		float rangeAndTao = rangeEnemyStart;
		float tileTang = 1;
		while(rangeAndTao < ControlCreate.rangeMap - 8)
        {
			int lapDon = (int)tileTang;
			int baoNhieuLap = 0;
			float tangRange = khoangTangEnemy / (lapDon);
			for(; baoNhieuLap < lapDon; baoNhieuLap ++)
            {
				Vector3 posNew = new Vector3(rangeAndTao, 0, 0);
				arrToaDoE.Add(posNew);
				rangeAndTao += tangRange;
			}
			
			tileTang += tileTangEnemy;
		}
	}
    
	/// <summary>
	/// Enemy points; z is 0 while pending and 1 once an enemy has been spawned there.
	/// </summary>
	List<Vector3> arrToaDoE = new List<Vector3>();
	/// <summary>
	/// Boss points; updateShowLand reads only the z flag and places the boss relative to the
	/// player.
	/// </summary>
	public List<Vector3> arrToaDoBoss = new List<Vector3>();
	
	List<GameObject> arrBoss1 = new List<GameObject>();
	

	/// <summary>
	/// Game modes; END_GAME is the only value this class tests.
	/// </summary>
	public enum MODEL_GAME
    {
		COUNT_KILL,
		END_GAME,
		COUNT_TIME,
		COUNT_RANGE,
		COUNT_ITEM
	}
	
	/// <summary>
	/// DIBO makes updateCreateMapBoss extend the ground during play; BAY leaves it unchanged.
	/// </summary>
	public enum TYPE_LAND_BOSS
    {
		BAY,
		DIBO
	}
	public TYPE_LAND_BOSS typeBoss = TYPE_LAND_BOSS.DIBO;
	
	/// <summary>
	/// Runs once from createSetupMap, and on every FixedUpdate for maps 0 and 1.
	/// </summary>
	void updateCreateMapBoss()
    {
		if(typeBoss == TYPE_LAND_BOSS.DIBO)
        {
			createLandBossDiBo();	
		}
	}

    /// <summary>
    /// Publishes the generated length as ControlCreate.rangeMap and queues a boss point 30 past the
    /// end, e.g. X 530 for ground ending at 500.
    /// </summary>
    void createBossEnemy()
    {
        ControlCreate.rangeMap = countWidthMap;
        Vector3 posNew = new Vector3(countWidthMap + 30, 0, 0);
        arrToaDoBoss.Add(posNew);
    }

    /// <summary>
    /// Uses the externally set map length unchanged; for ground ending at 400 the point sits at
    /// 430.
    /// </summary>
    void createBossEnemyMapTA()
    {
        Vector3 posNew = new Vector3(ControlCreate.rangeMap + 30, 0, 0);
        arrToaDoBoss.Add(posNew);
    }

    /// <summary>
    /// boss1 holds the boss preloaded for the current map, which updateShowLand activates when
    /// requested.
    /// </summary>
    GameObject boss1;
    GameObject boss2;

    /// <summary>
    /// Set by setShowBoss and cleared by updateShowLand when it spawns the boss.
    /// </summary>
    bool isBossShow = false;

    /// <summary>
    /// Appends one flat piece at the current tier whenever the window's right edge lies past the
    /// generated end. Called once per physics step, it grows the ground by one piece per step while
    /// the camera stays ahead. It needs tk2dCameraO, set in Start, and for tier 2 it folds the base
    /// into the piece height instead of setting positionLandY.
    /// </summary>
    public void createLandBossDiBo()
    {
		float widthToi = camera.gameObject.transform.position.x + tk2dCameraO.nativeResolutionWidth / 100f + rangeTaoTruoc;
		float widthToi1 = camera.gameObject.transform.position.x - rangeMinShow - widthLandInput;
		if(widthToi > countWidthMap)
        {
			ItemLandInfo info = new ItemLandInfo();
			info.indexTang = indexTang;
			if(indexTang == 0)
            {
				info.typeInfo = ItemLandInfo.TYPE_LAND_INFO.NGANG_DUOI;
			} else {
				info.typeInfo = ItemLandInfo.TYPE_LAND_INFO.NGANG_TREN;
			}
			
			if(indexTang == 0 || indexTang == 1)
            {
				info.height = prefabLandNgangDuoi.GetComponent<LandTideScript>().height;
			} else if(indexTang == 2)
            {
				info.height = prefabLandDe2.GetComponent<LandTideScript>().height + prefabLandNgangDuoi.GetComponent<LandTideScript>().height;
			}
			info.width = prefabLandNgangDuoi.GetComponent<LandTideScript>().width;
			info.positionLandX = countWidthMap;
			countWidthMap += info.width - themVaoX;
			arrLandInfo.Add(info);
		}
	}
}
