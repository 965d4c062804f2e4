/*
 * Runs one level where the player must start the clock before clicking the enemy. Shooting the
 * boss schedules a loss popup. "Time" plays time_run, and isTimeRun stays true until that
 * animation ends, polled in Update. An "Enemy" click while it runs sets isThoiGio. The next Update
 * then plays the bullet and boss hit animations and schedules a win popup. An "Enemy" click at any
 * other time plays a laugh animation, and Update returns the enemy to idle once it ends. Escape
 * loads proplay.
 */
using UnityEngine;

public class Level7_Braverix : MonoBehaviour
{
	private int icount;
	private int iCheck;
	
	private Animation mAniBoss;
	private Animation mAniEnemy;
	private Animation mAniTime;
	
	public GameObject mBoss;
	public GameObject mEnemy;
	public GameObject mTime;
	public GameObject mShowPopup;
	
	public AudioClip player_bansung;
	public AudioClip thoigian_troi;
	public AudioClip troll_cuoideu;
	public AudioClip troll_thoiphu;
	public AudioClip cuoi_chienthang;
	public AudioClip cuoi_thuacuoc;
	public AudioClip bg_nhacnen;
	
	private bool isEnemyCuoi;
	private bool isTimeRun;
	private bool isThoiGio;
	bool END_GAME_HEHE;
	private int checkDead;
	private float TImeDelay;
	private void Start () 
	{
		AudioSource.PlayClipAtPoint (bg_nhacnen, transform.position, 1f);
		mAniBoss = mBoss.GetComponent<Animation>();
		mAniEnemy = mEnemy.GetComponent<Animation>();
		mAniTime = mTime.GetComponent<Animation>();
		
		isEnemyCuoi = false;
		isTimeRun = false;
		isThoiGio = false;
	}
	
	public void OnClickButton()
	{
		if(!END_GAME_HEHE)
		{
		switch(UIButton.current.name)
		{
		case "Boss":
			mAniBoss.Play("boss_shoot");
			AudioSource.PlayClipAtPoint(player_bansung, transform.position);
				// END_GAME_HEHE is not set here, so clicks still go through during the one-second
				// wait.
				checkDead = 0;
											Invoke("ShowPopUpLevel", 1f);
			break;
		case "Time":
			AudioSource.PlayClipAtPoint(thoigian_troi, transform.position);
			mAniTime.Play("time_run");
			isTimeRun = true;
			break;
		case "Enemy":
			// Uses isTimeRun rather than querying the animation, so the window closes in the first
			// Update after time_run stops.
			if(isTimeRun)
			{
				AudioSource.PlayClipAtPoint(troll_thoiphu, transform.position);
				AudioSource.PlayClipAtPoint(player_bansung, transform.position);
				mAniEnemy.Play("enemy_thoigio");
				isThoiGio = true;
			}
			else
			{
				AudioSource.PlayClipAtPoint(troll_cuoideu, transform.position);
				mAniEnemy.Play("enemy_cuoideu");
				isEnemyCuoi = true;
			}
			break;
		}
		}
	}
	public void ShowPopUpLevel()
	{
		if (checkDead == 1) {	

						mShowPopup.SetActive (true);
						AudioSource.PlayClipAtPoint(cuoi_chienthang, transform.position);
				
				
						GameObject.Find ("back").gameObject.SetActive (false);
						GameObject.Find ("Trollvui").gameObject.SetActive (false);
						GameObject.Find ("LabelFail").gameObject.SetActive (false);
						
			PlayerPrefs.SetInt( "prolevel8", 1 );
					}
					else
					{
			
				AudioSource.PlayClipAtPoint(cuoi_thuacuoc, transform.position);
				mShowPopup.SetActive (true);
				
				GameObject.Find ("next").gameObject.SetActive (false);
				GameObject.Find ("TrollBuon").gameObject.SetActive (false);
				GameObject.Find ("LabelComplete").gameObject.SetActive (false);
			}
	}
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Escape))
			{
				Application.LoadLevel("proplay");
			}
		// Polls each frame until enemy_cuoideu stops, then switches to enemy_idle.
		if(isEnemyCuoi)
		{
			if(!mAniEnemy.IsPlaying("enemy_cuoideu"))
			{
				isEnemyCuoi = false;
				mAniEnemy.Play("enemy_idle");
			}
		}
		
		if(isTimeRun)
		{
			if(!mAniTime.IsPlaying("time_run"))
			{
				isTimeRun = false;
			}
		}
		
		// Runs in one Update only because the flag is cleared below, so the shots and the Invoke
		// happen once per successful click.
		if(isThoiGio)
		{
			GameObject.Find("Dan duoc").GetComponent<Animation>().Play("danduoc_shoot");
			mAniBoss.Play("boss_shoot_hit");
				checkDead = 1;
					END_GAME_HEHE = true;
			isThoiGio = false;
			Invoke("ShowPopUpLevel", 1f);
		}
	}
	
	/// <summary>
	/// Public entry point that plays the same enemy_idle reset that Update performs after
	/// enemy_cuoideu ends.
	/// </summary>
	public void BackIdleEnemy()
	{
		mAniEnemy.Play("enemy_idle");
	}
}
