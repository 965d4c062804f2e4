/*
 * Runs a tap-driven level. NGUI buttons dispatch through OnClickButton by the clicked button's
 * name, and each choice starts chains of coroutines that reveal objects, play animations and fire
 * one-shot sounds after fixed delays. Two fields decide the ending: count tallies taps on buttons
 * "0" to "6", and checkDead is read by ShowPopUpLevel to pick the popup. The thangNguoi path sets
 * checkDead to 1, and the poolAttack2 chain sets it back to 0.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Level10_Braverix : MonoBehaviour {

	public GameObject[] mBoPhan ;
	public Animation[] mAniList ;
	public Animation aniCaiMom ;
	public Animation  aniLoThuoc;
	public Animation  anithuocdoc;
	public Animation anithangnguoi  ;
	public Animation aniCaiMom2 ;
	public GameObject obNguoiChet ;
	public GameObject mShowPopup ;
	public Animation aniTay ;


	int count =0 ;
	bool first_click ;

	int checkDead = 0  ;

	public AudioClip nguoi_die;
	public AudioClip nguoi_anthuoc;
	public AudioClip nguoi_dibo;
	public AudioClip chuong_keu;
	public AudioClip trollcuoi;
	public AudioClip nguoi_laythuoc;
	public AudioClip cuoi_chienthang;
	public AudioClip cuoi_thuacuoc;


	public AudioClip bg_nhacnen;


	// Use this for initialization
	void Start () {
		AudioSource.PlayClipAtPoint(bg_nhacnen, transform.position);
	}

	IEnumerator poolAttack2()
	{
		yield return new WaitForSeconds(0.5f);
		aniCaiMom.gameObject.SetActive(true);
		aniCaiMom.Play("caimom_idle");
		AudioSource.PlayClipAtPoint(nguoi_anthuoc, transform.position);
		StartCoroutine(poolNguoiChet());
	}

	IEnumerator poolNguoiChet()
	{
		yield return new WaitForSeconds(1);
		anithangnguoi.gameObject.SetActive(false);
		obNguoiChet.SetActive(true);
		AudioSource.PlayClipAtPoint(nguoi_die, transform.position);
		AudioSource.PlayClipAtPoint(trollcuoi, transform.position);
		// checkDead is read only when ShowPopUpLevel runs a second later, so its value at that
		// moment picks the branch. Here it is 0, the losing branch.
		checkDead = 0 ;
		Invoke("ShowPopUpLevel",1f);
	}
	public void ShowPopUpLevel()
	{
		// The win branch hides back, Trollvui and LabelFail and stores prolevel11 = 1. The lose
		// branch hides next, TrollBuon and LabelComplete. GameObject.Find returns only active
		// objects, so each of these must still be active when the popup opens.
		if(checkDead == 1)
		{
			mShowPopup.SetActive(true);
			AudioSource.PlayClipAtPoint(cuoi_chienthang, transform.position);
			GameObject.Find("back").gameObject.SetActive(false);
			GameObject.Find("Trollvui").gameObject.SetActive(false);
			GameObject.Find("LabelFail").gameObject.SetActive(false);
			PlayerPrefs.SetInt("prolevel11", 1);
		}
		else
		{
			AudioSource.PlayClipAtPoint(cuoi_thuacuoc, transform.position);
			mShowPopup.SetActive(true);
			GameObject.Find("next").gameObject.SetActive(false);
			GameObject.Find("TrollBuon").gameObject.SetActive(false);
			GameObject.Find("LabelComplete").gameObject.SetActive(false);
		}
	}


	public void OnClickButton()
	{
		switch (UIButton.current.name) {
		case "ThuocDoc":
			// The first ThuocDoc tap sets first_click, which unlocks the th case. Later ThuocDoc
			// taps do nothing.
			if(!first_click)
			{
				aniLoThuoc.Play("lothuoc_doxuong");

				first_click = true ;
				StartCoroutine(poolShowVienThuoc());
			}

			break;
		case "th":
			if(first_click)
			{
				AudioSource.PlayClipAtPoint(nguoi_laythuoc, transform.position);
				anithuocdoc.Play("docduongchetnguoi");
			    
				StartCoroutine(poolAttack2());
			}

			break;
			
		case "0":
			mAniList[0].Play("0_move");
			StartCoroutine(poolAttack(0));
			// Each numbered tap increments count with no check for repeats, so tapping one button
			// seven times also reaches 7.
			count ++ ;
			break;
		case "1":
			count ++ ;
			mAniList[1].Play("1_idle");
			StartCoroutine(poolAttack(1));
		    break;
		case "2":
			count ++ ;
			mAniList[2].Play("2_move");
			StartCoroutine(poolAttack(2));
			break;
		case "3":
			count ++ ;
			mAniList[3].Play("3_move");
			StartCoroutine(poolAttack(3));
			break;
		case "4":
			count ++ ;
			mAniList[4].Play("4_move");
			StartCoroutine(poolAttack(4));
			break;
		case "5":
			count ++ ;
			mAniList[5].Play("5_move");
			StartCoroutine(poolAttack(5));
			break;
		case "6":
			count ++ ;
			mAniList[6].Play("6_move");
			StartCoroutine(poolAttack(6));
			break;

		case "thangNguoi":
			// count only ever rises, so this succeeds only while it is exactly 7. An eighth
			// numbered tap makes it unreachable.
			if(count == 7)
			{
				anithangnguoi.Play("nguoi_di");
				checkDead = 1 ;
				aniTay.Play("channguoi_chay");
				Invoke("ShowPopUpLevel",1f);
			}
			break;

		default:
			break;
		}
	}

	IEnumerator poolShowVienThuoc()
	{
		yield return new WaitForSeconds(0.5f);
		anithuocdoc.gameObject.SetActive(true);
	}

	/// <summary>
	/// Plays a sound at once, then after 0.5 s shows and plays aniCaiMom. poolWaiting then
	/// activates mBoPhan[var] a second later. var comes from cases "0" to "6", so mBoPhan and
	/// mAniList need at least seven entries.
	/// </summary>
	IEnumerator poolAttack(int var)
	{
		AudioSource.PlayClipAtPoint(nguoi_laythuoc, transform.position);
		yield return new WaitForSeconds(0.5f);
		aniCaiMom.gameObject.SetActive(true);
		AudioSource.PlayClipAtPoint(nguoi_anthuoc, transform.position);
		aniCaiMom.Play("caimom_idle");
		StartCoroutine(poolWaiting(var));
	}

	IEnumerator  poolWaiting(int var)
	{
		yield return new WaitForSeconds(1);
		mBoPhan[var].SetActive(true);
		AudioSource.PlayClipAtPoint(chuong_keu, transform.position);
		aniCaiMom2.Play("caimomcuoi");
		AudioSource.PlayClipAtPoint(trollcuoi, transform.position);
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Application.LoadLevel ("proplay");
		}
	}
}
