/*
 * Plays a fixed animation and one-shot sound for each of two NGUI buttons, chosen by the clicked
 * button's name, and returns to the proplay scene on Escape.
 */
using UnityEngine;

public class Level11_Braverix : MonoBehaviour {

	public Animation aniCotCo ;
	public Animation aniBg ;
	bool isPress ;
	bool isPass ;
	float delta = 0 ;

	public AudioClip cotco;
	public AudioClip khangia;

	// Use this for initialization

	void Start()
	{
		delta = 0 ;
	}


	public void OnClickButton()
	{
		switch (UIButton.current.name) {
		case "Cotco":
			aniCotCo.Play("cotco_rung");
			AudioSource.PlayClipAtPoint(cotco, transform.position);
			break;
		case "bg2":
			aniBg.Play("bg");
			AudioSource.PlayClipAtPoint(khangia, transform.position);
			break;
		default:
			break;
		}
	}
	// Update is called once per frame
	void Update () {
		// Polled every frame; Unity also reports the Android back button as Escape.
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Application.LoadLevel ("proplay");
		}
	}
}
