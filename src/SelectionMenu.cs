/*
 * Lets the player browse vehicle models in Arr, unlock some of them with coins and pick one to
 * play. The static count indexes the shown model, and highestCar is how many models are unlocked
 * counting from one, read from the PlayerPrefs key "HighestCar". Update keeps the current model
 * active and spinning. OnGUI handles the back, unlock, arrow and play buttons. Play records the
 * chosen model's name under "PlayerCar", enables the LevelSelection canvas and deactivates this
 * object.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class SelectionMenu : MonoBehaviour
{
	public GUIStyle Back;

	public GUIStyle playStyle;

	public GUIStyle LeftButton;

	public GUIStyle RightButton;

	[NonSerialized]
	public static int count;

	public GameObject[] Arr;

	/// <summary>
	/// The model at index count is unlocked when count + 1 &lt;= highestCar.
	/// </summary>
	private int highestCar;

	public GUIStyle TimeStyle;

	public GUIStyle Lock1;

	public GUIStyle Lock2;

	public Texture2D TruckDetail1;

	public Texture2D TruckDetail2;

	public Texture2D TruckDetail3;

	public Canvas LevelSelection;

	public virtual void Awake()
	{
		// GetInt returns 0 for a missing key, so on a first run only the first model is unlocked.
		if (PlayerPrefs.GetInt("HighestCar") == 0)
		{
			PlayerPrefs.SetInt("HighestCar", 1);
		}
		highestCar = PlayerPrefs.GetInt("HighestCar");
		count = 0;
		// Arr needs at least two entries here. Models past index 1 keep their scene state until an
		// arrow press hides them.
		Arr[0].SetActive(true);
		Arr[1].SetActive(false);
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		Arr[count].SetActive(true);
		// The model turns 0.8 degrees every frame.
		Arr[count].transform.Rotate(Vector3.up, 0.8f);
	}

	public virtual void OnGUI()
	{
		if (GUI.Button(new Rect(Screen.width * 0.03f, Screen.height * 0.77f, Screen.width * 0.12f, Screen.height * 0.12f), string.Empty, Back))
		{
			Application.LoadLevel(0);
		}
		// Unlocked models get no lock button. A locked model shows one only at index 1 (60 coins)
		// or 2 (120 coins), and a click with too few coins does nothing. For example, with 100
		// coins at index 1, a click leaves 40 coins and sets HighestCar to 2.
		if (count + 1 <= highestCar)
		{
		}
		else
		{
			if (count == 1 && GUI.Button(new Rect(Screen.width * 0.78f, Screen.height * 0.15f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, Lock1) && count == 1 && PlayerPrefs.GetInt("TOTALCOINS") >= 60)
			{
				PlayerPrefs.SetInt("TOTALCOINS", PlayerPrefs.GetInt("TOTALCOINS") - 60);
				// The stored count only rises, so buying can never lower the unlock level.
				if (PlayerPrefs.GetInt("HighestCar") <= 1)
				{
					PlayerPrefs.SetInt("HighestCar", 2);
					highestCar = PlayerPrefs.GetInt("HighestCar");
				}
			}
			if (count == 2 && GUI.Button(new Rect(Screen.width * 0.78f, Screen.height * 0.15f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, Lock2) && count == 2 && PlayerPrefs.GetInt("TOTALCOINS") >= 120)
			{
				PlayerPrefs.SetInt("TOTALCOINS", PlayerPrefs.GetInt("TOTALCOINS") - 120);
				if (PlayerPrefs.GetInt("HighestCar") <= 2)
				{
					PlayerPrefs.SetInt("HighestCar", 3);
					highestCar = PlayerPrefs.GetInt("HighestCar");
				}
			}
		}
		if (count == 0)
		{
			GUI.DrawTexture(new Rect(Screen.width * 0.02f, Screen.height * 0.02f, Screen.width * 0.25f, Screen.height * 0.3f), TruckDetail1);
		}
		else if (count == 1)
		{
			GUI.DrawTexture(new Rect(Screen.width * 0.02f, Screen.height * 0.02f, Screen.width * 0.25f, Screen.height * 0.3f), TruckDetail2);
		}
		else if (count == 2)
		{
			GUI.DrawTexture(new Rect(Screen.width * 0.02f, Screen.height * 0.02f, Screen.width * 0.25f, Screen.height * 0.3f), TruckDetail3);
		}
		// The left arrow is hidden at index 0. After a move every other model is deactivated, and
		// Update activates the new one on the next frame.
		if (count != 0 && GUI.Button(new Rect(Screen.width * 0.02f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.height * 0.2f), string.Empty, LeftButton))
		{
			if (count > 0)
			{
				count--;
			}
			for (int i = 0; i < Arr.Length; i++)
			{
				if (i != count)
				{
					Arr[i].SetActive(false);
				}
			}
		}
		// The right arrow is hidden on the last index.
		if (count != Arr.Length - 1 && GUI.Button(new Rect(Screen.width * 0.88f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.height * 0.2f), string.Empty, RightButton))
		{
			if (count < 3)
			{
				count++;
			}
			for (int i = 0; i < Arr.Length; i++)
			{
				if (i != count)
				{
					Arr[i].SetActive(false);
				}
			}
		}
		if (GUI.Button(new Rect(Screen.width * 0.73f, Screen.height * 0.75f, Screen.width * 0.25f, Screen.height * 0.15f), string.Empty, playStyle))
		{
			PlayerPrefs.SetString("PlayerCar", Arr[count].name);
			LevelSelection.enabled = true;
			gameObject.SetActive(false);
		}
	}

	public virtual IEnumerator showLoading()
	{
		// Shows the large device activity indicator for seven seconds.
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(7);
		Handheld.StopActivityIndicator();
	}

	public virtual int GetFontSize(int Ratio)
	{
		// Uses integer division of the shorter screen side. For example, 480 / 12 = 40.
		return Mathf.Min(Screen.width, Screen.height) / Ratio;
	}

	public virtual void Main()
	{
	}
}
