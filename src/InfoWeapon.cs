/*
 * Shared by shooters and by the projectiles they spawn. On a shooter it creates objects from
 * prefabBullet in several patterns: straight shots, a fan, a rocket, a dropped bomb or a gliding
 * enemy. Each bullet spawn copies indexDam onto the new object's own InfoWeapon and parents it to
 * the shooter's grandparent, or great-grandparent when lvParen is 1. On a projectile,
 * OnTriggerEnter and OnCollisionEnter strip the collider and sprite on certain hits. CallAnim then
 * plays collisionAnimator's default clip in a copy and removes the projectile afterwards if
 * isDestroy is set. Bomb types also shake the camera and play a blast sound.
 */
using System.Collections;
using UnityEngine;

public class InfoWeapon : MonoBehaviour
{
    public enum TYPE_WEAPON
    {
        CAN_CHIEN,
        BAN_XA,
        SPAM_ENEMY,
        TU_SAT,
        BOM_PLAYER,
        UNKNOWN,
        BOSS5_BAN_TU_MAT,
        BOM_BOSS5,
        NORMAL,
        CHEM,
        BINH_THUONG,
        CHAM,
        STRIKE,
        ATTACK_GAN_MAU
    }

    /// <summary>
    /// Of these values only BOM_PLAYER and BOM_BOSS5 are checked in this class, both in
    /// OnCollisionEnter.
    /// </summary>
    public TYPE_WEAPON type_weapon = TYPE_WEAPON.UNKNOWN;

    /// <summary>
    /// Damage carried by this object. Shooters copy their own value onto every bullet they spawn,
    /// overwriting the prefab's value, and Start may override it for traps.
    /// </summary>
    public int indexDam = 1;

    public bool isDestroy = true;

    public GameObject prefabBullet;

    public GameObject skeMain;

    /// <summary>
    /// Selects the parent for spawned bullets: 1 means the shooter's great-grandparent, any other
    /// value its grandparent. thaEnemy ignores it and always uses the grandparent.
    /// </summary>
    public int lvParen;

    public tk2dSpriteAnimator collisionAnimator;

    public DiemEffectVaCham diemEffectVaCham;

    public bool haveParent;

    /// <summary>
    /// The level camera's shake. Looked up when a bomb goes off, since a prefab cannot hold a scene
    /// object.
    /// </summary>
    private CameraShake cameraShake
    {
        get { return CreateMapDuoiDat.Instance.camera.GetComponent<CameraShake>(); }
    }

    private void Start()
    {
        if (collisionAnimator != null)
        {
            // The assigned animator serves as a template that CallAnim copies, so the original
            // stays hidden and only the copies play.
            collisionAnimator.gameObject.SetActive(false);
        }

        if (GetComponent<MoTaVatThe>() != null)
        {
            // Trap damage grows by 5 per map level. At lvMap 2 a Bay_min deals 20 + 10 = 30 and a
            // Cot_set 10 + 10 = 20.
            if (GetComponent<MoTaVatThe>().typeVatThe == MoTaVatThe.TYPE_VATTHE.Bay_min)
            {
                indexDam = 20 + 5 * CreateMapDuoiDat.lvMap;
            }
            else if (GetComponent<MoTaVatThe>().typeVatThe == MoTaVatThe.TYPE_VATTHE.Cot_set)
            {
                indexDam = 10 + 5 * CreateMapDuoiDat.lvMap;
            }
        }
    }

    private void Update()
    {
    }

    public void AttackBanTenLua()
    {
        StartCoroutine(banTenLua());
    }

    /// <summary>
    /// The default shot plays the enemy shot sound and goes along direction (-1, 0) with no
    /// rotation.
    /// </summary>
    public void AttackWeapon()
    {
        SoundManager.Instance.enemyBanDan();
        AttackWeapon(0f, -1f, 0f);
    }

    public void AttackWeapon(float xTile)
    {
        SoundManager.Instance.enemyBanDan();
        AttackWeapon(0f, xTile, 0f);
    }

    public void AttackCarPolicePlayer()
    {
        // The bullet is turned to the player's current z angle, and moveThuong and moveKoThuongY
        // are cleared on its MoveScript. Unlike AttackWeapon, no sound plays.
        float z = ControlCreate.player.transform.eulerAngles.z;
        GameObject bullet = Instantiate(prefabBullet) as GameObject;
        bullet.transform.eulerAngles = new Vector3(0f, 0f, z);
        bullet.transform.position = new Vector3(transform.position.x, transform.position.y, bullet.transform.position.z);
        if (lvParen == 1)
        {
            bullet.transform.parent = transform.parent.parent.parent;
        }
        else
        {
            bullet.transform.parent = transform.parent.parent;
        }

        MoveScript moveScript = bullet.GetComponent<MoveScript>();
        moveScript.moveThuong = false;
        moveScript.moveKoThuongY = false;
        InfoWeapon infoW = bullet.GetComponent<InfoWeapon>();
        infoW.indexDam = indexDam;
        moveScript.transform.rotation = Quaternion.Euler(0f, 0f, z);
    }

    private IEnumerator PolicecarAttack()
    {
        yield return new WaitForSeconds(0f);
    }

    public void AttackBanTuMat()
    {
        StartCoroutine(boss5BanTuMat());
    }

    private IEnumerator boss5BanTuMat()
    {
        // Fires 10 shots 0.2 s apart, stepping the angle by 9 from -45: -45, -36 and so on up to
        // 36 degrees. The fan spans 81 degrees over about 2 s.
        float goc = -45f;
        for (int i = 0; i < 10; i++)
        {
            GameObject shotTransform = Instantiate(prefabBullet) as GameObject;
            shotTransform.transform.position = new Vector3(transform.position.x, transform.position.y, shotTransform.transform.position.z);
            if (lvParen == 1)
            {
                shotTransform.transform.parent = transform.parent.parent.parent;
            }
            else
            {
                shotTransform.transform.parent = transform.parent.parent;
            }

            MoveScript moveScript = shotTransform.GetComponent<MoveScript>();
            moveScript.moveThuong = false;
            InfoWeapon infoW = shotTransform.GetComponent<InfoWeapon>();
            infoW.indexDam = indexDam;
            moveScript.transform.rotation = Quaternion.Euler(0f, 0f, goc);
            goc += 9f;
            SoundManager.Instance.enemyBanDan();
            yield return new WaitForSeconds(0.2f);
        }
    }

    private IEnumerator banTenLua()
    {
        GameObject shotTransform = Instantiate(prefabBullet) as GameObject;
        shotTransform.transform.position = new Vector3(transform.position.x, transform.position.y, shotTransform.transform.position.z);
        if (lvParen == 1)
        {
            shotTransform.transform.parent = transform.parent.parent.parent;
        }
        else
        {
            shotTransform.transform.parent = transform.parent.parent;
        }

        InfoWeapon infoW = shotTransform.GetComponent<InfoWeapon>();
        infoW.indexDam = indexDam;
        // The rocket is turned by 180, its velocity is zeroed and it gets an upward force of 500,
        // with its box collider off for 1 s. After that it is turned back to 0 and its collider
        // re-enabled. It is then moved to 5 units above the camera and 3 to 5 units to its right.
        shotTransform.transform.rotation = Quaternion.Euler(0f, 0f, 180f);
        shotTransform.rigidbody.velocity = Vector3.zero;
        shotTransform.rigidbody.AddForce(new Vector3(0f, 500f, 0f));
        shotTransform.GetComponent<BoxCollider>().enabled = false;
        yield return new WaitForSeconds(1f);
        shotTransform.GetComponent<BoxCollider>().enabled = true;
        shotTransform.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
        shotTransform.transform.position = new Vector3(CreateMapDuoiDat.Instance.camera.transform.position.x + 4f + Random.Range(-1f, 1f), CreateMapDuoiDat.Instance.camera.transform.position.y + 5f, shotTransform.transform.position.z);
    }

    public void AttackThaBom()
    {
        // Drops a bomb at the shooter's position, z minus 0.2. Unlike the other spawns, no
        // MoveScript settings are touched.
        GameObject bullet = Instantiate(prefabBullet) as GameObject;
        bullet.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - 0.2f);
        if (lvParen == 1)
        {
            bullet.transform.parent = transform.parent.parent.parent;
        }
        else
        {
            bullet.transform.parent = transform.parent.parent;
        }
        InfoWeapon infoW = bullet.GetComponent<InfoWeapon>();
        infoW.indexDam = indexDam;
    }

    /// <summary>
    /// Core shot: spawns the bullet at the shooter's position, z minus 0.2. It sets the MoveScript
    /// direction to (xTile, yTile) and rotates the bullet by goc degrees around z.
    /// </summary>
    public void AttackWeapon(float goc, float xTile, float yTile)
    {
        GameObject bullet = Instantiate(prefabBullet) as GameObject;
        bullet.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - 0.2f);
        if (lvParen == 1)
        {
            bullet.transform.parent = transform.parent.parent.parent;
        }
        else
        {
            bullet.transform.parent = transform.parent.parent;
        }

        MoveScript moveScript = bullet.GetComponent<MoveScript>();
        moveScript.direction = new Vector2(xTile, yTile);
        InfoWeapon infoW = bullet.GetComponent<InfoWeapon>();
        infoW.indexDam = indexDam;
        moveScript.transform.rotation = Quaternion.Euler(0f, 0f, goc);
    }

    public void thaEnemy(float xStart, float yStart, float xEnd, float yEnd, float timeStartToEnd)
    {
        // Spawns an enemy rather than a bullet; the prefab must carry ControlRobot. It appears at
        // (xStart, yStart) and glides linearly to (xEnd, yEnd) over timeStartToEnd seconds. Its
        // attacks are paused, rangeAttack1 is set to 2.4, and it joins the map's arrEnemyShow
        // list.
        GameObject enemy = Instantiate(prefabBullet) as GameObject;
        enemy.transform.position = new Vector3(xStart, yStart, transform.position.z - 0.1f);
        enemy.transform.parent = transform.parent.parent;
        iTween.MoveTo(enemy, iTween.Hash("position", new Vector3(xEnd, yEnd, enemy.transform.position.z), "time", timeStartToEnd, "easetype", iTween.EaseType.linear));
        enemy.GetComponent<ControlRobot>().pauseAttack();
        enemy.GetComponent<ControlRobot>().rangeAttack1 = 2.4f;
        CreateMapDuoiDat.Instance.arrEnemyShow.Add(enemy);
    }

    private IEnumerator CallAnim()
    {
        if (collisionAnimator != null)
        {
            // Plays the hit effect in a copy of collisionAnimator at the bullet, under the same
            // parent, since callers have already removed the bullet's sprite. The bullet stops
            // moving and the coroutine waits frame by frame until the default clip ends. It then
            // removes the copy and, if isDestroy is set, the bullet too. Without collisionAnimator
            // nothing happens.
            tk2dSpriteAnimator animator = Instantiate(collisionAnimator, transform.position, transform.rotation) as tk2dSpriteAnimator;
            animator.transform.parent = transform.parent;
            animator.gameObject.SetActive(true);
            animator.Play(animator.GetClipById(collisionAnimator.DefaultClipId).name);
            if (GetComponent<MoveScript>() != null)
            {
                GetComponent<MoveScript>().isMove = false;
            }

            while (animator.IsPlaying(animator.GetClipById(collisionAnimator.DefaultClipId).name))
            {
                yield return null;
            }

            Destroy(animator.gameObject);
            if (isDestroy)
            {
                Destroy(gameObject);
            }
        }
    }

    private IEnumerator CallAnimPosition(float y)
    {
        if (collisionAnimator != null)
        {
            // Same as CallAnim but places the effect at height y. OnCollisionEnter uses this to
            // show a boss bomb's blast 0.8 below the bomb.
            tk2dSpriteAnimator animator = Instantiate(collisionAnimator, new Vector3(transform.position.x, y, transform.position.z), transform.rotation) as tk2dSpriteAnimator;
            animator.transform.parent = transform.parent;
            animator.gameObject.SetActive(true);
            animator.Play(animator.GetClipById(collisionAnimator.DefaultClipId).name);
            if (GetComponent<MoveScript>() != null)
            {
                GetComponent<MoveScript>().isMove = false;
            }

            while (animator.IsPlaying(animator.GetClipById(collisionAnimator.DefaultClipId).name))
            {
                yield return null;
            }

            Destroy(animator.gameObject);
            if (isDestroy)
            {
                Destroy(gameObject);
            }
        }
    }

    private void OnTriggerEnter(Collider col)
    {
        MoTaVatThe ownVatThe = GetComponent<MoTaVatThe>();
        MoTaVatThe colVatThe = col.gameObject.GetComponent<MoTaVatThe>();
        // Objects without MoTaVatThe are ignored by this whole handler.
        if (colVatThe != null)
        {
            if (collisionAnimator != null)
            {
                // With a hit effect set, the bullet explodes on touching the player or one of five
                // environment types. It also explodes when it is itself AttackPlayer and touches
                // an Enemy or Boss_Enemy. Removing collider and sprite first stops further hits
                // and hides it while the effect plays.
                if (colVatThe.typeVatThe == MoTaVatThe.TYPE_VATTHE.Player)
                {
                    Destroy(gameObject.collider);
                    Destroy(GetComponent<tk2dSprite>());
                    StopCoroutine("CallAnim");
                    StartCoroutine(CallAnim());
                }
                else if (colVatThe.typeVatThe == MoTaVatThe.TYPE_VATTHE.ground || colVatThe.typeVatThe == MoTaVatThe.TYPE_VATTHE.Hom_sat || colVatThe.typeVatThe == MoTaVatThe.TYPE_VATTHE.Cot_set || colVatThe.typeVatThe == MoTaVatThe.TYPE_VATTHE.ThangMay || colVatThe.typeVatThe == MoTaVatThe.TYPE_VATTHE.Cua_chan)
                {
                    Destroy(gameObject.collider);
                    Destroy(GetComponent<tk2dSprite>());
                    StopCoroutine("CallAnim");
                    StartCoroutine(CallAnim());
                }

                if (ownVatThe.typeVatThe == MoTaVatThe.TYPE_VATTHE.AttackPlayer && (colVatThe.typeVatThe == MoTaVatThe.TYPE_VATTHE.Enemy || colVatThe.typeVatThe == MoTaVatThe.TYPE_VATTHE.Boss_Enemy))
                {
                    Destroy(gameObject.collider);
                    Destroy(GetComponent<tk2dSprite>());
                    StopCoroutine("CallAnim");
                    StartCoroutine(CallAnim());
                }
            }

            // A CompponenRobot object touching an enemy loses its collider and calls taoLucMoi,
            // whether or not a hit effect is set.
            CompponenRobot compponenRobot = GetComponent<CompponenRobot>();
            if (compponenRobot != null && (colVatThe.typeVatThe == MoTaVatThe.TYPE_VATTHE.Enemy || colVatThe.typeVatThe == MoTaVatThe.TYPE_VATTHE.Boss_Enemy))
            {
                Destroy(gameObject.collider);
                compponenRobot.taoLucMoi();
            }
        }
    }

    private void OnCollisionEnter(Collision col)
    {
        MoTaVatThe ownVatThe = GetComponent<MoTaVatThe>();
        MoTaVatThe colVatThe = col.gameObject.GetComponent<MoTaVatThe>();
        if (colVatThe != null)
        {
            if (collisionAnimator != null)
            {
                // Unlike the trigger path, hitting the player here also removes the bullet's own
                // sprite animator. Environment hits do not explode it, and the AttackPlayer case
                // reacts to Enemy only, not Boss_Enemy.
                if (colVatThe.typeVatThe == MoTaVatThe.TYPE_VATTHE.Player)
                {
                    Destroy(gameObject.collider);
                    Destroy(GetComponent<tk2dSprite>());
                    if (GetComponent<tk2dSpriteAnimator>() != null)
                    {
                        Destroy(GetComponent<tk2dSpriteAnimator>());
                    }

                    StartCoroutine(CallAnim());
                }

                if (ownVatThe.typeVatThe == MoTaVatThe.TYPE_VATTHE.AttackPlayer && colVatThe.typeVatThe == MoTaVatThe.TYPE_VATTHE.Enemy)
                {
                    Destroy(gameObject.collider);
                    Destroy(GetComponent<tk2dSprite>());
                    StartCoroutine(CallAnim());
                }
            }

            CompponenRobot compponenRobot = GetComponent<CompponenRobot>();
            if (compponenRobot != null && (colVatThe.typeVatThe == MoTaVatThe.TYPE_VATTHE.Enemy || colVatThe.typeVatThe == MoTaVatThe.TYPE_VATTHE.Boss_Enemy))
            {
                Destroy(gameObject.collider);
            }
        }

        // Both bomb cases run for any collision, even with objects lacking MoTaVatThe. A player
        // bomb hands its animator to the parent's MuaBom, which must exist, then shakes the camera
        // and plays the blast sound.
        if (type_weapon == TYPE_WEAPON.BOM_PLAYER)
        {
            transform.parent.GetComponent<MuaBom>().boomNo(GetComponent<tk2dSpriteAnimator>());
            cameraShake.Shake();
            SoundManager.Instance.soundBomNo();
        }

        // A boss bomb loses collider and sprite, plays its effect 0.8 below itself and shakes the
        // camera.
        if (type_weapon == TYPE_WEAPON.BOM_BOSS5)
        {
            Destroy(gameObject.collider);
            Destroy(GetComponent<tk2dSprite>());
            StartCoroutine(CallAnimPosition(transform.position.y - 0.8f));
            cameraShake.Shake();
            SoundManager.Instance.soundBomNo();
        }
    }
}
