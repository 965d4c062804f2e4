/*
 * Runs a tap level whose buttons, matched by name, each play their own animation and a sound
 * through SoundEffectsHelper. Tapping Wingame stops further input and starts a 0.5 s timer in
 * Update that then plays the LuaChay animation. It also schedules the popup at 2 s, which stores
 * prolevel2 = 1.
 */
using UnityEngine;

public class OneLevel : MonoBehaviour {
	
	Animation mAnimationHead ;
	GameObject mDialog ;
	public int TAG = 1 ;
	
	public GameObject mShowPopup ;

	float mLevel_One ;
	bool isLevel_One ;
	bool END_GAME_HEHE ;

	// Use this for initialization
	void Start () {
		SoundEffectsHelper.Instance.MakeBGStartLevelSound();
		mAnimationHead = transform.GetComponent<Animation>();
		END_GAME_HEHE = false ;

	}

	public void OnClickButton()
	{
		if(!END_GAME_HEHE)
		{
			switch (UIButton.current.name) {
			case "Bao Diem":
				GameObject.Find("Bao Diem").GetComponent<Animation>().Play("bao_diem");
				SoundEffectsHelper.Instance.MakeQuetDiemSound();
				break;
				
			case "Bat lua":
				GameObject.Find("Bat lua").GetComponent<Animation>().Play("bat_lua");
				SoundEffectsHelper.Instance.MakeBatLuaSound();
				break;
				
			case "Phan Dau":
				GameObject.Find("Phan Dau").GetComponent<Animation>().Play("phan_dau");
				SoundEffectsHelper.Instance.MakePhunLuaSound();
				break;	
				
			// This button loads promenu_list, while Escape in Update loads proplay.
			case "Button menu":
				Application.LoadLevel("promenu_list");
				break;
				
			case "Wingame":
				GameObject.Find("Wingame").GetComponent<Animation>().Play("win");
				isLevel_One = true ;
				SoundEffectsHelper.Instance.MakePhongSetSound();
				Invoke("ShowPopUpLevel",2.0f);
				END_GAME_HEHE = true ;
				break;	
					
			default:
				break;	
			}
		}

	}
	public void ShowPopUpLevel()
	{
		SoundEffectsHelper.Instance.MakeEndLevelSound();
		mShowPopup.SetActive(true);
		PlayerPrefs.SetInt("prolevel2", 1);
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Application.LoadLevel ("proplay");
		}
		if(isLevel_One)
		{
			mLevel_One  += Time.deltaTime ;
			// mLevel_One is never reset, so this timer fires once. Wingame cannot restart it,
			// because END_GAME_HEHE blocks further taps.
			if(mLevel_One > 0.5f)
			{
				GameObject.Find("LuaChay").GetComponent<Animation>().Play("lua_chay_win");
				isLevel_One = false ;
			}
		}
	}
}
