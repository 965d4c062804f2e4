/*
 * Plays the level's one-shot sound effects: Awake puts the object in the static Instance, and each
 * public Make...Sound method hands one clip field to MakeSound, which plays it at the object's
 * position.
 */
using UnityEngine;

public class SoundEffectsHelper : MonoBehaviour {

	public static SoundEffectsHelper Instance ;

	public AudioClip bg_nhacnen;
	public AudioClip quet_diem;
	public AudioClip bat_lua;
	public AudioClip phun_lua;
	public AudioClip phong_set;
	public AudioClip end_level;

	/// <summary>
	/// Instance holds the object that woke last, and stays null until any Awake runs.
	/// </summary>
	void Awake () {
		Instance = this ;
	}

	public void MakeBGStartLevelSound()
	{
		MakeSound(bg_nhacnen);
	}
	public void MakeQuetDiemSound()
	{
		MakeSound(quet_diem);
	}
	public void MakeBatLuaSound()
	{
		MakeSound(bat_lua);
	}
	public void MakePhunLuaSound()
	{
		MakeSound(phun_lua);
	}
	public void MakePhongSetSound()
	{
		MakeSound(phong_set);
	}
	public void MakeEndLevelSound()
	{
		MakeSound(end_level);
	}

	void MakeSound(AudioClip clip)
	{
		AudioSource.PlayClipAtPoint(clip, transform.position);
	}
}
