/*
 * Runs a boat-and-fish tap level. OnClickButton dispatches on the clicked button's name until
 * Thuyen1 sets END_GAME_HEHE, after which every tap is ignored. Taps on Thuyen2 to Thuyen4 raise
 * countpro. Thuyen1 then judges countpro, fires the Animator's isRun or isChim trigger, and
 * schedules ShowPopUpLevel one second later, which picks the popup from checkDead.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Level12_Braverix : MonoBehaviour {

	public Animation[] listAniCa ;
	public Animation[] listAniThuyen ;
	public Animator aniThuyen1 ;
	int countpro ;
	public GameObject mShowPopup ;

	int checkDead = 0  ;
	bool END_GAME_HEHE ;


	public AudioClip thuyendam1;
	public AudioClip thuyendam2;
	public AudioClip cachim1;
	public AudioClip cachim2;
	public AudioClip cuoiwin;

	public AudioClip cuoi_chienthang;
	public AudioClip cuoi_thuacuoc;
	public AudioClip bg_nhacnen;
	
	
	// Use this for initialization
	void Start () {
		AudioSource.PlayClipAtPoint(bg_nhacnen, transform.position);
		countpro = 0 ;
	}


	public void ShowPopUpLevel()
	{
		if(checkDead == 1)
		{
			mShowPopup.SetActive(true);
			AudioSource.PlayClipAtPoint(cuoi_chienthang, transform.position);
			GameObject.Find("back").gameObject.SetActive(false);
			GameObject.Find("Trollvui").gameObject.SetActive(false);
			GameObject.Find("LabelFail").gameObject.SetActive(false);
			// Only the win branch stores prolevel14 = 1.
			PlayerPrefs.SetInt("prolevel14", 1);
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
		if(!END_GAME_HEHE)
		{
			switch (UIButton.current.name) {
			case "Ca1":
				listAniCa[0].Play("ca1_jump");
				StartCoroutine(poolWaitingCaJump(1));
				break;
			case "Ca2":
				listAniCa[1].Play("ca2_jump");
				StartCoroutine(poolWaitingCaJump(2));
				break;
			case "Ca3":
				listAniCa[2].Play("ca3_jump");
				StartCoroutine(poolWaitingCaJump(3));
				break;
			case "Thuyen2":
				AudioSource.PlayClipAtPoint(thuyendam1, transform.position);
				listAniThuyen[0].Play("thuyen2_chim");
				countpro ++ ;
				break;
			case "Thuyen3":
				AudioSource.PlayClipAtPoint(thuyendam1, transform.position);
				listAniThuyen[1].Play("thuyen3_chim");
				countpro ++ ;
				break;
			case "Thuyen4":
				AudioSource.PlayClipAtPoint(thuyendam1, transform.position);
				listAniThuyen[2].Play("thuyen4_chim");
				countpro ++ ;
				break;
			case "Thuyen1":
				END_GAME_HEHE = true ;
				Debug.Log("===?? countpro "+countpro);
				// Repeat taps also count, so winning needs countpro to be a non-zero multiple of
				// 3. Three or six taps win, while 0, 4 or 5 lose.
				if(countpro != 0 && (countpro%3 == 0))
				{
					checkDead = 1 ;
					AudioSource.PlayClipAtPoint(cuoiwin, transform.position);
					aniThuyen1.SetTrigger("isRun");
				}
				else
				{
					AudioSource.PlayClipAtPoint(thuyendam2, transform.position);
					aniThuyen1.SetTrigger("isChim");
					// On a loss the boat object is destroyed at 0.8 s, just before the popup opens
					// at 1 s.
					Invoke("DistroyObject",0.8f);
				}
				Invoke("ShowPopUpLevel",1f);
				break;
						
			default:
				break;
			}
		}

	}

	public void DistroyObject()
	{
		UnityEngine.Object.Destroy(aniThuyen1.transform.gameObject);
	}
	
	/// <summary>
	/// var is 1-based. Fish 1 and 2 play cachim1 and fish 3 plays cachim2; after 1.2 s
	/// listAniCa[var-1] plays the matching clip, for example ca2_animation for var 2.
	/// </summary>
	IEnumerator poolWaitingCaJump(int var)
	{
		if(var != 3)
		{
			AudioSource.PlayClipAtPoint(cachim1, transform.position);
		}
		else
			{
				AudioSource.PlayClipAtPoint(cachim2, transform.position);
			}

		yield return new WaitForSeconds(1.2f);
		listAniCa[var-1].Play("ca"+var+"_animation");
	}
	

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Application.LoadLevel ("proplay");
		}
	}
}
