/*
 * Plays the game's sound effects and music through the AudioSource on its own object, reached
 * through a static Instance set in Awake. Every play method returns at once when
 * GameSetting.isSoundOn() is false, and otherwise unmutes the source first, so a mute from
 * stopMusic lasts only until the next allowed sound. Most effects go through PlayOneShot and clear
 * isMainSound, which MainSound uses to stop the source only once until some other sound plays.
 * FreeWarSound, DefeatSound and VictorySound instead load a clip from Resources and replace the
 * source's own clip with it.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	/// <summary>
	/// Holds the first instance to wake; it stays null, and Instance returns null, until some
	/// SoundManager has run Awake.
	/// </summary>
	private static SoundManager instance;
	
	public static SoundManager Instance
    {
        get
        {    
            return instance;
        }
    }
	
    /// <summary>
    /// Clips are assigned in the Inspector, one per effect method; killEnemy picks among s_2kill to
    /// s_11kill by its kill count.
    /// </summary>
    public AudioClip s_enemyDie;
    public AudioClip s_enemyHit;
    public AudioClip s_BomNo;
    public AudioClip s_AttackPlayer;
    public AudioClip btnClick;
    public AudioClip s_2kill;
    public AudioClip s_3kill;
    public AudioClip s_4kill;
    public AudioClip s_5kill;
    public AudioClip s_6kill;
    public AudioClip s_7kill;
    public AudioClip s_8kill;
    public AudioClip s_9kill;
    public AudioClip s_10kill;
    public AudioClip s_11kill;
    public AudioClip s_PlayerJump;
    public AudioClip s_PlayerChem;
    public AudioClip s_playerDam;
    public AudioClip s_NhatVang;
    public AudioClip s_EffectKhien;
    public AudioClip s_DoThanhCong;
    public AudioClip s_PlayerHit;
    public AudioClip e_banDan;
    public AudioClip s_failGame;
    public AudioClip s_Victory;
    public AudioClip s_BossXuatHien;
    public AudioClip s_gapBoss;
    public AudioClip s_nangcap;
    public AudioClip s_bienhinh;
    public AudioClip s_Baymax;
    public AudioClip s_Optimus;
	
	/// <summary>
	/// True after MainSound has stopped the source; every PlayOneShot method and FreeWarSound reset
	/// it to false, so the next MainSound call stops the source again.
	/// </summary>
	private bool isMainSound;
	
	// Use this for initialization
    void Awake()
    {
        // Any later SoundManager destroys its own whole game object, so Instance keeps pointing at
        // the first one.
        if (instance != null)
        {
            GameObject.Destroy(gameObject);
        }
        else
        {
            instance = this;
        }
    }

    public void MainSound()
    {
        // Returns before unmuting, so with sound off a muted source stays muted.
        if (GameSetting.isSoundOn() == false)
        {
            return;
        }
        audio.mute = false;
        // Repeated calls after the first do nothing but unmute, until another sound clears the
        // flag.
        if (isMainSound == true)
        {
            return;
        }
        audio.Stop();
        isMainSound = true;
    }

    /// <summary>
    /// Same steps as the other effect methods, but it sets loop to true on the source, and that
    /// stays until a later effect method sets it back to false.
    /// </summary>
    public void gapBoss()
    {
        if (GameSetting.isSoundOn() == false)
        {
            return;
        }
        audio.mute = false;
        audio.volume = 1.0f;
        audio.loop = true;
        audio.PlayOneShot(s_gapBoss);
        isMainSound = false;
    }
    /// <summary>
    /// Shared pattern of the effect methods down to enemyHit: check the setting, unmute, full
    /// volume, no loop, play the clip over whatever is already sounding, then clear isMainSound.
    /// </summary>
    public void nangcap()
    {
        if (GameSetting.isSoundOn() == false)
        {
            return;
        }
        audio.mute = false;
        audio.volume = 1.0f;
        audio.loop = false;
        audio.PlayOneShot(s_nangcap);
        isMainSound = false;
    }
    public void bienhinh()
    {
        if (GameSetting.isSoundOn() == false)
        {
            return;
        }
        audio.mute = false;
        audio.volume = 1.0f;
        audio.loop = false;
        audio.PlayOneShot(s_bienhinh);
        isMainSound = false;
    }
    public void baymax()
    {
        if (GameSetting.isSoundOn() == false)
        {
            return;
        }
        audio.mute = false;
        audio.volume = 1.0f;
        audio.loop = false;
        audio.PlayOneShot(s_Baymax);
        isMainSound = false;
    }
    public void Optimus()
    {
        if (GameSetting.isSoundOn() == false)
        {
            return;
        }
        audio.mute = false;
        audio.volume = 1.0f;
        audio.loop = false;
        audio.PlayOneShot(s_Optimus);
        isMainSound = false;
    }
    public void bossXuatHien()
    {
        if (GameSetting.isSoundOn() == false)
        {
            return;
        }
        audio.mute = false;
        audio.volume = 1.0f;
        audio.loop = false;
        audio.PlayOneShot(s_BossXuatHien);
        isMainSound = false;
    }
    public void victoryGame()
    {
        if (GameSetting.isSoundOn() == false)
        {
            return;
        }
        audio.mute = false;
        audio.volume = 1.0f;
        audio.loop = false;
        audio.PlayOneShot(s_Victory);
        isMainSound = false;
    }
    public void failGame()
    {
        if (GameSetting.isSoundOn() == false)
        {
            return;
        }
        audio.mute = false;
        audio.volume = 1.0f;
        audio.loop = false;
        audio.PlayOneShot(s_failGame);
        isMainSound = false;
    }

    public void enemyBanDan()
    {
        if (GameSetting.isSoundOn() == false)
        {
            return;
        }
        audio.mute = false;
        audio.volume = 1.0f;
        audio.loop = false;
        audio.PlayOneShot(e_banDan);
        isMainSound = false;
    }
    
    public void playerHit()
    {
        if (GameSetting.isSoundOn() == false)
        {
            return;
        }
        audio.mute = false;
        audio.volume = 1.0f;
        audio.loop = false;
        audio.PlayOneShot(s_PlayerHit);
        isMainSound = false;
    }

    public void playerDoThanhCong()
    {
        if (GameSetting.isSoundOn() == false)
        {
            return;
        }
        audio.mute = false;
        audio.volume = 1.0f;
        audio.loop = false;
        audio.PlayOneShot(s_DoThanhCong);
        isMainSound = false;
    }

    public void playerEffectKhien()
    {
        if (GameSetting.isSoundOn() == false)
        {
            return;
        }
        audio.mute = false;
        audio.volume = 1.0f;
        audio.loop = false;
        audio.PlayOneShot(s_EffectKhien);
        isMainSound = false;
    }

    public void playerNhatVang()
    {
        if (GameSetting.isSoundOn() == false)
        {
            return;
        }
        audio.mute = false;
        audio.volume = 1.0f;
        audio.loop = false;
        audio.PlayOneShot(s_NhatVang);
        isMainSound = false;
    }
    
    public void playerDamTrung()
    {
        if (GameSetting.isSoundOn() == false)
        {
            return;
        }
        audio.mute = false;
        audio.volume =1.0f;
        audio.loop = false;
        audio.PlayOneShot(s_playerDam);
        isMainSound = false;
    }
    
    public void playerChem()
    {
        if (GameSetting.isSoundOn() == false)
        {
            return;
        }
        audio.mute = false;
        audio.volume = 1.0f;
        audio.loop = false;
        audio.PlayOneShot(s_PlayerChem);
        isMainSound = false;
    }
	
	public void playerJump()
	{
		if (GameSetting.isSoundOn() == false)
		{
			return;
		}
		audio.mute = false;
		audio.volume = 1.0f;
		audio.loop = false;
		audio.PlayOneShot(s_PlayerJump);
		isMainSound = false;
	}
	
	public void enemyDie()
	{
		if (GameSetting.isSoundOn() == false)
		{
			return;
		}
		audio.mute = false;
		audio.volume = 1.0f;
		audio.loop = false;
		audio.PlayOneShot(s_enemyDie);
		isMainSound = false;
	}
	
	/// <summary>
	/// indexKill selects the clip, so 2 plays s_2kill and 11 plays s_11kill. Values outside 2 to 11
	/// and unassigned clips play nothing, yet the source is still unmuted and set to volume 1 with
	/// no loop, and isMainSound is cleared.
	/// </summary>
	public void killEnemy(int indexKill)
	{
		if (GameSetting.isSoundOn() == false)
		{
			return;
		}
		audio.mute = false;
		audio.volume = 1.0f;
		audio.loop = false;
		switch (indexKill)
		{
		case 2:
			if (s_2kill != null)
			{
				audio.PlayOneShot(s_2kill);
			}
			break;
		case 3:
			if (s_3kill != null)
			{
				audio.PlayOneShot(s_3kill);
			}
			break;
		case 4:
			if (s_4kill != null)
			{
				audio.PlayOneShot(s_4kill);
			}
			break;
		case 5:
			if (s_5kill != null)
			{
				audio.PlayOneShot(s_5kill);
			}
			break;
		case 6:
			if (s_6kill != null)
			{
				audio.PlayOneShot(s_6kill);
			}
			break;
		case 7:
			if (s_7kill != null)
			{
				audio.PlayOneShot(s_7kill);
			}
			break;
		case 8:
			if (s_8kill != null)
			{
				audio.PlayOneShot(s_8kill);
			}
			break;
		case 9:
			if (s_9kill != null)
			{
				audio.PlayOneShot(s_9kill);
			}
			break;
		case 10:
			if (s_10kill != null)
			{
				audio.PlayOneShot(s_10kill);
			}
			break;
		case 11:
			if (s_11kill != null)
			{
				audio.PlayOneShot(s_11kill);
			}
			break;
		default:
			break;
		}
		isMainSound = false;
	}
	
	public void attackPlayer()
	{
		if (GameSetting.isSoundOn() == false)
		{
			return;
		}
		audio.mute = false;
		audio.volume = 1.0f;
		audio.loop = false;
		audio.PlayOneShot(s_AttackPlayer);
		isMainSound = false;
	}
	
	public void btnClickTouch()
    {
        if (GameSetting.isSoundOn() == false)
        {
            return;
        }
        audio.mute = false;
		audio.volume = 1.0f;
		audio.loop = false;
        audio.PlayOneShot(btnClick);
        isMainSound = false;
    }

    public void soundBomNo()
    {
        if (GameSetting.isSoundOn() == false)
        {
            return;
        }
        audio.mute = false;
		audio.volume = 1.0f;
		audio.loop = false;
        audio.PlayOneShot(s_BomNo);
        isMainSound = false;
    }
    
    public void enemyHit()
    {
		if (GameSetting.isSoundOn() == false)
        {
            return;
        }
        audio.mute = false;
		audio.volume = 1.0f;
		audio.loop = false;
        audio.PlayOneShot(s_enemyHit);
        isMainSound = false;
    }
	
	/// <summary>
	/// Unlike the effects, this replaces the source's own clip and loops it, so it keeps running
	/// until another Play, Stop or mute. The next MainSound call stops it, since isMainSound is
	/// cleared here.
	/// </summary>
	public void FreeWarSound()
    {
        if (GameSetting.isSoundOn() == false)
        {
            return;
        }
        audio.mute = false;
		// Loads by path under a Resources folder on every call; a missing asset or one that is not
		// an AudioClip leaves the clip null.
		audio.clip = Resources.Load("Sound/inwar") as AudioClip;
		audio.volume = 1.0f;
		audio.loop = true;
        audio.Play();
        isMainSound = false;
    }
	
	/// <summary>
	/// Plays once through the source's own clip. Unlike the others it leaves isMainSound as it was,
	/// so if MainSound has already stopped the source, a further MainSound call will not stop this
	/// clip.
	/// </summary>
	public void DefeatSound()
    {
        if (GameSetting.isSoundOn() == false)
        {
            return;
        }
        audio.mute = false;
		audio.clip =Resources.Load("Sound/defeat") as AudioClip;
		audio.volume  = 1.0f;
		audio.loop = false;
        audio.Play();
    }
	
	/// <summary>
	/// Same as DefeatSound with the victory clip, and it likewise leaves isMainSound unchanged.
	/// </summary>
	public void VictorySound()
    {
	   if (GameSetting.isSoundOn() == false)
        {
            return;
        }
		audio.mute = false;
		audio.clip =Resources.Load("Sound/victory") as AudioClip;
		audio.volume  = 1.0f;
		audio.loop = false;
        audio.Play();
    }
	
	
	public void stopSound()
    {
    }
    
    /// <summary>
    /// Mutes without stopping the source or checking the sound setting; playback continues
    /// silently, and the next allowed play method unmutes it.
    /// </summary>
    public void stopMusic()
    {
        audio.mute = true;
    }
}
