/*
 * Flies this object through a chain of waypoints while spinning the main rotor, then fires
 * rockets, fades in a title and returns to the main menu. Each frame, Update picks the next
 * waypoint from the first of Pos1, Pos2 or Pos3 that lies within 2 units, then turns and moves
 * toward Target. Reaching Pos3 starts FireRockets, sets the static showTitle flag so that OnGUI
 * draws the label, and tweens the label's alpha in. When that tween completes, DisplayTittle loads
 * the MainMenu scene. Start must run first, because it builds Titrect and sets the first Target.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class HelicopterAnim : MonoBehaviour
{
	public GameObject Pos1;

	public GameObject Pos2;

	public GameObject Pos3;

	public GameObject Pos4;

	public Transform MainRotor;

	public Transform TailRotor;

	public GameObject RocketPrefabR;

	public GameObject RocketPrefabL;

	public Transform RightWeapon;

	public Transform LeftWeapon;

	public Transform Target;

	public GUIStyle Title;

	public LTRect Titrect;

	[NonSerialized]
	public static bool showTitle;

	public virtual void Start()
	{
		showTitle = false;
		// Centres a box a tenth of the screen on each side. On an 800x480 screen it is
		// 360,216,80,48.
		Titrect = new LTRect(Screen.width * 0.45f, Screen.height * 0.45f, Screen.width * 0.1f, Screen.height * 0.1f);
		// Fades the label to alpha 0 over one second, so the later fade-in starts from invisible.
		twean();
		Title.fontSize = AppLevelData.GetFontSize(12);
		Target = Pos1.transform;
	}

	public virtual void OnGUI()
	{
		if (showTitle)
		{
			GUI.Label(Titrect.rect, "Gunship AirStrike", Title);
		}
	}

	public virtual void twean()
	{
		LeanTween.alpha(Titrect, 0f, 1f).setEase(LeanTweenType.easeOutQuad);
	}

	public virtual void Update()
	{
		MainRotor.Rotate(Vector3.up * 20);
		// Pos1, Pos2 and Pos3 are checked in that order, and the first one within 2 units decides
		// the next target. When none is near, Target keeps its last value.
		if (!(Vector3.Distance(transform.position, Pos1.transform.position) >= 2f))
		{
			Target = Pos2.transform;
		}
		else if (!(Vector3.Distance(transform.position, Pos2.transform.position) >= 2f))
		{
			Target = Pos3.transform;
		}
		else if (!(Vector3.Distance(transform.position, Pos3.transform.position) >= 2f))
		{
			Target = Pos4.transform;
			StartCoroutine(FireRockets());
			showTitle = true;
			// Fades the label in over seven seconds and then calls DisplayTittle, which ends the
			// scene.
			LeanTween.alpha(Titrect, 1f, 7f).setEase(LeanTweenType.easeInCirc).setOnComplete(DisplayTittle)
				.setEase(LeanTweenType.easeOutQuad);
		}
		Quaternion lookRotation = Quaternion.LookRotation(Target.position - transform.position, Vector3.up);
		// A Slerp factor of 0.3 × deltaTime turns the craft gradually. MoveTowards caps each step
		// at 915.5 units per second and never passes Target.
		transform.rotation = Quaternion.Slerp(transform.rotation, lookRotation, Time.deltaTime * 0.3f);
		transform.position = Vector3.MoveTowards(transform.position, Target.position, Time.deltaTime * 915.5f);
	}

	public virtual void DisplayTittle()
	{
		Application.LoadLevel("MainMenu");
	}

	public virtual IEnumerator FireRockets()
	{
		// Both rockets are placed at their weapon mounts. The right one activates at once and the
		// left one a second later.
		RocketPrefabR.transform.position = RightWeapon.position;
		RocketPrefabL.transform.position = LeftWeapon.position;
		RocketPrefabR.SetActive(true);
		yield return new WaitForSeconds(1f);
		RocketPrefabL.SetActive(true);
	}

	public virtual void Main()
	{
	}
}
