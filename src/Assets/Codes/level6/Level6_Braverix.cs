/*
 * Runs a three-step level driven by two buttons and an Animator. Each "KhanGia" click replays the
 * audience animation. It advances icount only after the previous "Enemy" step succeeded, recorded
 * in iCheck. An "Enemy" click then fires the trigger for step icount, but only while khangia_idle
 * is playing; otherwise it fires isFail. Update watches the Animator for the jump pass or fail
 * state. After a short delay it plays the water animation and schedules ShowPopUpLevel with a win
 * or a loss.
 */
using UnityEngine;

public class Level6_Braverix : MonoBehaviour 
{
	/// <summary>
	/// Step reached through "KhanGia" clicks, 0 to 3; iCheck holds the last "Enemy" step that
	/// succeeded. A winning run goes KhanGia (1), Enemy (iCheck 1), KhanGia (2), Enemy (iCheck 2),
	/// KhanGia (3), Enemy (isPass).
	/// </summary>
	private int icount;
	private int iCheck;
	
	private Animator mAniEnemy;
	private Animation mAniKhan;
	
	public GameObject Mkhan;
	public GameObject mEnemy;
	public GameObject mShowPopup;

	public AudioClip player_taptheduc;
	public AudioClip player_fail;
	public AudioClip player_pass;
	public AudioClip player_khangia;
	public AudioClip cuoi_chienthang;
	public AudioClip cuoi_thuacuoc;
	public AudioClip bg_nhacnen;
	
	private bool isEndGame;
	private bool isStartEnd;
	bool END_GAME_HEHE;
	private int checkDead;
	private float TImeDelay;
	private void Start () 
	{
		AudioSource.PlayClipAtPoint (bg_nhacnen, transform.position, 1f);
		iCheck = icount = 0;
		
		mAniKhan = Mkhan.GetComponent<Animation>();
		mAniEnemy = mEnemy.GetComponent<Animator>();
		isEndGame = false;
		isStartEnd = false;
		TImeDelay = 0;
		END_GAME_HEHE = false;
	}
	
	public void OnClickButton()
	{
		if(!END_GAME_HEHE)
		{
		switch (UIButton.current.name)
		{
		case "KhanGia" :
			AudioSource.PlayClipAtPoint(player_khangia, transform.position);
			mAniKhan.Play("khangia_idle");
			// The first click always advances; later clicks advance only if the matching Enemy
			// step has just succeeded, so repeated audience clicks cannot skip a step.
			if(icount == 0)
			{
				icount ++;
			}
			else if(icount == 1 && iCheck == 1)
			{
				icount ++;
			}
			else if(icount == 2 && iCheck == 2)
			{
				icount ++;
			}
			break;
		case "Enemy" :
			// Each step needs the audience animation to be running at the moment of the click;
			// clicking after it finishes fires isFail instead.
			switch(icount)
			{
			case 1:
				if(mAniKhan.IsPlaying("khangia_idle"))
				{
					AudioSource.PlayClipAtPoint(player_taptheduc, transform.position);
					mAniEnemy.SetTrigger("isStart_1");
					iCheck = 1;
				}
				else
				{
					mAniEnemy.SetTrigger("isFail");
					AudioSource.PlayClipAtPoint(player_fail, transform.position);
				}
				break;
			case 2:
				if(mAniKhan.IsPlaying("khangia_idle"))
				{
					AudioSource.PlayClipAtPoint(player_taptheduc, transform.position);
					mAniEnemy.SetTrigger("isStart_2");
					iCheck = 2;
				}
				else
				{
					mAniEnemy.SetTrigger("isFail");
					AudioSource.PlayClipAtPoint(player_fail, transform.position);
				}
				break;
			case 3:
							if(mAniKhan.IsPlaying("khangia_idle"))
							{
								AudioSource.PlayClipAtPoint(player_pass, transform.position);
								mAniEnemy.SetTrigger("isPass");
								iCheck = 3;
							}
							else
							{
								AudioSource.PlayClipAtPoint(player_fail, transform.position);
								mAniEnemy.SetTrigger("isFail");
							}
				break;
			// Reached when icount is 0, that is before any audience click, so clicking the enemy
			// first always fails.
			default:
							AudioSource.PlayClipAtPoint(player_fail, transform.position);
								mAniEnemy.SetTrigger("isFail");
				break;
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
						
			PlayerPrefs.SetInt( "prolevel7", 1 );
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
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Escape))
			{
				Application.LoadLevel("proplay");
			}
		if(mAniEnemy.GetCurrentAnimatorStateInfo(0).IsName("enemy_endgame") && !isEndGame)
		{
			isEndGame = true;
		}
		
		// TImeDelay grows only on frames spent in one of these two states before the end has
		// started. It is never reset, so time from both states adds up.
		if(mAniEnemy.GetCurrentAnimatorStateInfo(0).IsName("enemy_jump_fail")
			|| mAniEnemy.GetCurrentAnimatorStateInfo(0).IsName("enemy_jump_pass"))
			{
				if(!isStartEnd)
				{
						TImeDelay += Time.deltaTime;
				
				// Pass needs more than 1 second and fail more than 0.7 seconds. The return stops a
				// passing frame from also reaching the fail check.
				if(TImeDelay > 1f )
				{
							if(mAniEnemy.GetCurrentAnimatorStateInfo(0).IsName("enemy_jump_pass"))
							{
								GameObject.Find("Nuoc").GetComponent<Animation>().Play("nuoc_noi");
								isStartEnd = true;
								checkDead = 1;
										END_GAME_HEHE = true;
										Invoke("ShowPopUpLevel", 1f);
								return;
							}
				}
				
				if(TImeDelay > 0.7f)
				{
							if(mAniEnemy.GetCurrentAnimatorStateInfo(0).IsName("enemy_jump_fail"))
							{
								GameObject.Find("Nuoc").GetComponent<Animation>().Play("nuoc_noi");
								AudioSource.PlayClipAtPoint(player_fail, transform.position);
								isStartEnd = true;
								// Explicitly 0 so ShowPopUpLevel shows the loss layout.
								checkDead = 0;
									END_GAME_HEHE = true;
										Invoke("ShowPopUpLevel", 1f);
							}
				}
				}
				
			}
	}
}
