/*
 * Runs one level from button clicks and per-frame checks. Clicking the boss ends the level at once
 * as a loss. Each "Enemy" click counts up and replays the enemy's hand animation. Once at least 10
 * clicks have been made and that animation is still running, Update starts the collapse sequence.
 * Two seconds later it sends off the ambulance through its Move component and records a win, and
 * ShowPopUpLevel opens three seconds after that. Escape loads proplay.
 */
using UnityEngine;using System.Collections;

public class LevelThird : MonoBehaviour 
{
	public AudioClip player_doama;
	public AudioClip hiepsi_dam;
	public AudioClip xecapcuu;
	public AudioClip cuoi_chienthang;
	public AudioClip cuoi_thuacuoc;
	public AudioClip bg_nhacnen;
	
	public GameObject mBoss;
	public Animator mAniBoss;
	public GameObject mEnemy;
	public GameObject mEnemyPhanTay;
	public GameObject mEnemyObject;
	public GameObject mXeCuuThuong;
	public GameObject mShowPopup;
	
	/// <summary>
	/// Number of "Enemy" clicks; it is never reset, so the threshold of 10 is cumulative.
	/// </summary>
	private int count;
	private bool isChangeState;
	private float timeDelay;
	private bool isDienKhung;
	private bool END_GAME_HEHE;
	
	private int checkDead;
	private void Start () 
	{
		AudioSource.PlayClipAtPoint (bg_nhacnen, transform.position, 1f);
		count = 0;
		isChangeState = false;
		timeDelay = 0;
		isDienKhung = false;
	}
	
	//Handle Button Press
	public void OnClickButton()
	{
		if(!END_GAME_HEHE)
		{
		switch(UIButton.current.name)
		{
		case "EnnemyBoss":
			mAniBoss.SetTrigger("isAttack");
			AudioSource.PlayClipAtPoint(hiepsi_dam, transform.position);
				// checkDead is still 0 on this path, so the popup shows the loss layout.
				END_GAME_HEHE = true;
				Invoke("ShowPopUpLevel", 2f);
			break;
		case "Enemy":
			// Arms the threshold check in Update; the flag stays set until the collapse starts.
			isChangeState = true;
			AudioSource.PlayClipAtPoint(player_doama, transform.position);
			count ++;
			mEnemy.GetComponent<Animation>().Play("dau_doama");
			mEnemyPhanTay.GetComponent<Animation>().Play("enemy_tay");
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
						
			PlayerPrefs.SetInt( "prolevel5", 1 );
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

		if(isChangeState)
		{
			// Checked only while enemy_tay is still playing. If it ends before the tenth click is
			// seen, the next click replays it and lets the check pass.
			if(mEnemyPhanTay.GetComponent<Animation>().IsPlaying("enemy_tay")
				&& count >= 10)
			{
				AudioSource.PlayClipAtPoint(xecapcuu, transform.position);
				mEnemyObject.GetComponent<Animation>().Play("enemy_dienkhung");
				mAniBoss.SetTrigger("isKhoc");
				isChangeState = false;
				isDienKhung = true;
			}
		}
		
		if(isDienKhung)
		{
			timeDelay += Time.deltaTime;
				// Blocks clicks for the whole two-second wait, not just after it.
				END_GAME_HEHE = true;
			if(timeDelay > 2)
			{
				// Only speed changes; with Move's default direction (-1,0) the ambulance velocity
				// becomes (-3, 0).
				mXeCuuThuong.GetComponent<Move>().speed = new Vector2(3,3);
				timeDelay = 0;
				isDienKhung = false;
					// Invoke runs once because isDienKhung is cleared in the same frame, so the
					// timer does not fire again.
					checkDead = 1;
						Invoke("ShowPopUpLevel", 3f);
			}
		}
	}
}
