/*
 * Keeps a countdown to a saved end time. ResetTimer stores the start time and the end time (now
 * plus the given hours) in PlayerPrefs as DateTime.ToBinary strings and sets "LoginOnce". Start
 * reads both back, and while "LoginOnce" is 1, Update fills hours, minutes and seconds from
 * endTime minus the current time.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class RandomTask : MonoBehaviour {
	DateTime startTime;
	DateTime worldTime;
	DateTime endTime;
	
	[HideInInspector]public int hours;
	[HideInInspector]public int minutes;
	[HideInInspector]public int seconds;
	
	// Use this for initialization
	void Awake () {
		if (PlayerPrefs.GetInt ("IsLoginOnce") < 1) {
			PlayerPrefs.SetInt ("IsLoginOnce", 1);
			// On the first launch, default times are written so that Start always finds a string
			// Convert.ToInt64 can parse.
			PlayerPrefs.SetString ("startTime", startTime.ToBinary ().ToString ());
			PlayerPrefs.SetString ("endTime", endTime.ToBinary ().ToString ());
		
		}
	}
	void Start () {
		
		startTime=DateTime.FromBinary (Convert.ToInt64 (PlayerPrefs.GetString ("startTime")));
		
		endTime=DateTime.FromBinary (Convert.ToInt64 (PlayerPrefs.GetString ("endTime")));
	}
	
	// Update is called once per frame
	void Update () {
		
		worldTime = DateTime.Now;
		if (PlayerPrefs.GetInt ("LoginOnce") == 1) {
			
			TimeSpan timeOver = endTime.Subtract (worldTime);
			// TotalHours is truncated, so 90 minutes left gives hours 1 and minutes 30. Once the
			// end time passes, all three values turn negative.
			hours=(int)timeOver.TotalHours;
			minutes=timeOver.Minutes;
			seconds=timeOver.Seconds;
		} 
	}

	public void ResetTimer(int _time){
		
		if (PlayerPrefs.GetInt ("LoginOnce") < 1) {

			PlayerPrefs.SetInt ("LoginOnce",1);
		}
		startTime = DateTime.Now;
		endTime=startTime.AddHours(_time);
		
		PlayerPrefs.SetString ("startTime", startTime.ToBinary ().ToString ());
		PlayerPrefs.SetString ("endTime", endTime.ToBinary ().ToString ());
	}
}
