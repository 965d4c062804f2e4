/*
 * Runs one level as a click puzzle: OnClickButton switches on the clicked NGUI button's name to
 * play animations and sounds, and once END_GAME_HEHE is set every later click is ignored. "Chuoi
 * Bom" reveals the second character, "Body Yeu" plays a player move that reverts after two
 * seconds, and "Body" records a win once the second character is not in caoboi_idle.
 * ShowPopUpLevel then opens the result popup three seconds later through Invoke. Escape loads the
 * proplay scene at any time.
 */
using UnityEngine;
using System.Collections;

public class Level2_Braverix : MonoBehaviour {
	public Animation aniPlayer1;
	public Animation aniPlayer2;
	public Animation aniCaibom;
	public Animation aniCaiTay;
	public GameObject mShowPopup;
	/// <summary>
	/// 1 selects the win branch of ShowPopUpLevel; any other value, including the default 0,
	/// selects the loss branch.
	/// </summary>
	private int checkDead;
	bool END_GAME_HEHE;
	private void Start () {

		AudioSource.PlayClipAtPoint (bg_nhacnen, transform.position, 1f);
			
	}
	public AudioClip player_keota;
	public AudioClip bom;
	public AudioClip lucsi_keota;
	public AudioClip cuoi_chienthang;
	public AudioClip cuoi_thuacuoc;
	public AudioClip bg_nhacnen;
	public void OnClickButton()
	{
		if(!END_GAME_HEHE)
		{
		switch(UIButton.current.name)
		{
		case "Chuoi Bom":
			// Allowed only while the second character is hidden and the player is not mid-move;
			// nothing in this class hides that character again, so this branch runs at most once.
			if(!aniPlayer2.transform.gameObject.activeSelf
				&& !aniPlayer1.IsPlaying("play_keota"))
			{
				AudioSource.PlayClipAtPoint(bom, transform.position);
				aniCaibom.transform.gameObject.SetActive(true);
				aniPlayer2.transform.gameObject.SetActive(true);
				aniPlayer2.Play("caoboi_idle");
				aniCaiTay.Play("tay_caoboi");
				aniPlayer1.Play("play_hide");
				StartCoroutine(poolHideCaiBom());
			}
			break;
		case "Body Yeu":
			if(aniPlayer1.IsPlaying("play_idle"))
			{
				AudioSource.PlayClipAtPoint(player_keota, transform.position);
				aniPlayer1.Play("play_keota");
				StartCoroutine(poolPlayerKeoTa());
			}
			break;
		case "Body":
			if(!aniPlayer2.IsPlaying("caoboi_idle"))
			{
				AudioSource.PlayClipAtPoint(lucsi_keota, transform.position);
				aniPlayer2.Play("caoboi_nhacta");
					checkDead = 1;
					END_GAME_HEHE = true;
								// Invoke finds the method by its string name, so renaming
								// ShowPopUpLevel breaks this delayed call.
								Invoke("ShowPopUpLevel", 3f);
			}
			break;
		}
		}
	}
	public void ShowPopUpLevel()
	{
		if (checkDead == 1) {	
						
		
			Debug.Log ("Show === >>> ");
						// The popup is activated before the Find calls because GameObject.Find
						// returns only active objects; each named object must exist and be active,
						// or the chained .gameObject throws.
						mShowPopup.SetActive (true);
						AudioSource.PlayClipAtPoint(cuoi_chienthang, transform.position);
				
				
						GameObject.Find ("back").gameObject.SetActive (false);
						GameObject.Find ("Trollvui").gameObject.SetActive (false);
						GameObject.Find ("LabelFail").gameObject.SetActive (false);
						
				// Unlocks the next level by storing 1 under the prolevel3 key.
				PlayerPrefs.SetInt( "prolevel3", 1 );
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
		private IEnumerator poolPlayerKeoTa()
		{
			yield return new WaitForSeconds(2f);
				aniPlayer1.Play("play_idle");
		}
		private IEnumerator poolHideCaiBom()
		{
				yield return new WaitForSeconds(1.5f);
				aniCaibom.transform.gameObject.SetActive(false);
		}
		private void Update()
		{
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				Application.LoadLevel("proplay");
			}
		}
}
