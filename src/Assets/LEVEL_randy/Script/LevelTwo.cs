/*
 * Runs a level with two outcomes, which Update detects by polling every frame. Tapping Nguoi tuyet
 * plays its jump; when that animation stops, the troll face plays trollface_die and a losing popup
 * is scheduled. When the UIDragDropItem2 on nen 2 reports isEndDragDrop, the sun and melt
 * animations play and nen 2 is destroyed. After the melt ends, checkDead becomes 1 and the win
 * popup is scheduled. END_GAME_HEHE blocks further taps once either path starts.
 */
using UnityEngine;

public class LevelTwo : MonoBehaviour {
	bool isPlayKill = false ;
	Animation mAni ;
	Animation mAniPlay ;
	Animation mAniNen ;
	Animation mMatTroi ;
	UIDragDropItem2 mDragDrop ;
	public GameObject mOBjectNen ;

	public GameObject mShowPopup ;

	int checkDead = 0  ;

	bool isWinner;
	bool END_GAME_HEHE ;

	public AudioClip kill_play;
	public AudioClip mattroi_cuoi;

	public AudioClip cuoi_thuacuoc;
	public AudioClip cuoi_chienthang;
	public AudioClip bg_nhacnen;


	// Use this for initialization
	void Start () {
		AudioSource.PlayClipAtPoint(bg_nhacnen, transform.position);
		isWinner = false ;
		isPlayKill = false ;
		// Objects are looked up by name once here. GameObject.Find returns only active objects, so
		// each must be active when the scene starts.
		mAni = GameObject.Find("Nguoi tuyet").GetComponent<Animation>();
		mAniPlay = GameObject.Find("Troll face").GetComponent<Animation>();
		mAniNen = GameObject.Find("nen 2").GetComponent<Animation>();
		mDragDrop = mAniNen.GetComponent<UIDragDropItem2>();
		mMatTroi = GameObject.Find("mattroi").GetComponent<Animation>();
		mOBjectNen = GameObject.Find("nen 2");

		if (mAni == null) {
			return ;
		}

	}
	
	public void OnClickButton()
	{
		if(!END_GAME_HEHE)
		{
			switch (UIButton.current.name) {
			case "Nguoi tuyet":
				mAni.Play("nguoi_tuyet_jump");
				isPlayKill = true ;
				checkDead = 0 ;
				AudioSource.PlayClipAtPoint(kill_play,transform.position);
				END_GAME_HEHE = true ;
				break;
			case "nen 2":
				mAniNen.Play("bg_scroll_down");
				break;
		
			default:
				break;
			}
		}
	}
	public void ShowPopUpLevel()
	{
		if(checkDead == 1)
		{
			mShowPopup.SetActive(true);
			AudioSource.PlayClipAtPoint(cuoi_chienthang,transform.position);
			GameObject.Find("back").gameObject.SetActive(false);
			GameObject.Find("Trollvui").gameObject.SetActive(false);
			GameObject.Find("LabelFail").gameObject.SetActive(false);
			PlayerPrefs.SetInt("prolevel4", 1);
		}
		else
		{
			AudioSource.PlayClipAtPoint(cuoi_thuacuoc,transform.position);
			mShowPopup.SetActive(true);
			GameObject.Find("next").gameObject.SetActive(false);
			GameObject.Find("TrollBuon").gameObject.SetActive(false);
			GameObject.Find("LabelComplete").gameObject.SetActive(false);
			END_GAME_HEHE = true ;
		}
	}

	void OnMouseDrag()
	{
	}


	// Update is called once per frame
	void Update () {

		if (Input.GetKeyDown(KeyCode.Escape)) {
			Application.LoadLevel ("proplay");
		}
		// Each flag is cleared as soon as its animation ends, so each outcome schedules
		// ShowPopUpLevel once.
		if(isPlayKill)
		{
			if(!mAni.IsPlaying("nguoi_tuyet_jump"))
			{
				mAniPlay.Play("trollface_die");
				isPlayKill = false ;
				Invoke("ShowPopUpLevel",1f);
			}
		}

		if(mDragDrop != null)
		{
			if(mDragDrop.isEndDragDrop)
			{
				mMatTroi.Play("mat_troi");
				mAni.Play("nguoi_tuyet_chay_nuoc");
				isWinner = true ;
				// Clearing the flag stops this block from repeating. mDragDrop sits on nen 2, so
				// after the Destroy below Unity reports it as null and the check stops.
				mDragDrop.isEndDragDrop = false ;
				END_GAME_HEHE  = true ;
				if(mOBjectNen != null)
				{
					UnityEngine.Object.Destroy(mOBjectNen);
				}

			}
		}
		if(isWinner)
		{
			if(!mAni.IsPlaying("nguoi_tuyet_chay_nuoc"))
			{
				mAniPlay.Play("trollface_win");
				isWinner = false ;
				checkDead = 1  ;
				Invoke("ShowPopUpLevel",1f);
			}
		}


	}
}
