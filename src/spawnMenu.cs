/*
 * Builds the main menu when the scene starts and turns clicks into scene changes. Start first
 * seeds default saved values, then places each prefab at a viewport position converted to world
 * space and overwrites its z to set layering: background at 10, chest at 9, logo and pearl hints
 * at 0, buttons at -4. Update casts a ray on each left click and branches on the tag of whatever
 * it hit. Update reuses the sound button instance that Start creates, so Start must have run
 * first.
 */
using System;
using UnityEngine;

[Serializable]
public class spawnMenu : MonoBehaviour
{
	public AudioClip buttonsSound;

	public GameObject quitADBanner;

	public Transform menuButtons;

	public Transform InstancemenuButtons;

	public GameObject InstancequitADBanner;

	public Transform thelogo;

	public Transform Instancethelogo;

	public Transform soundButton;

	public Sprite notMuted;

	public Sprite muted;

	public Transform InstancesoundButton;

	public Transform prefabBG;

	public Transform instanceBG;

	public Transform perlShopButton;

	public Transform InstanceperlShopButton;

	public Transform prefabKiste;

	public Transform instanceKiste;

	public Transform PearlButtonInfo;

	private Transform InstancePearlButtonInfo;

	public Transform PearlButtonInfo2;

	private Transform InstancePearlButtonInfo2;

	private Ray ray;

	private RaycastHit hit;

	public virtual void Start()
	{
		// Each key is written only when absent, so saved progress survives restarts. A new install
		// starts at level 1 with 2 gems and 0 pets.
		if (!PlayerPrefs.HasKey("CurrentLevel"))
		{
			PlayerPrefs.SetInt("CurrentLevel", 1);
			PlayerPrefs.Save();
		}
		if (!PlayerPrefs.HasKey("TotalGems"))
		{
			PlayerPrefs.SetInt("TotalGems", 2);
			PlayerPrefs.Save();
		}
		if (!PlayerPrefs.HasKey("PetCount"))
		{
			PlayerPrefs.SetInt("PetCount", 0);
			PlayerPrefs.Save();
		}
		// Viewport (0.5, 0.35) means horizontally centred and 35% up from the bottom. The z from
		// the conversion is replaced just below, so only x and y come from the camera.
		Vector3 vector = new Vector3(0.5f, 0.35f);
		vector = Camera.main.ViewportToWorldPoint(vector);
		InstancemenuButtons = (Transform)UnityEngine.Object.Instantiate(menuButtons, vector, Quaternion.identity);
		int num = -4;
		Vector3 position = InstancemenuButtons.position;
		position.z = num;
		InstancemenuButtons.position = position;
		vector = new Vector3(0.9f, 0.9f);
		vector = Camera.main.ViewportToWorldPoint(vector);
		InstancesoundButton = (Transform)UnityEngine.Object.Instantiate(soundButton, vector, Quaternion.identity);
		int num3 = -4;
		Vector3 position2 = InstancesoundButton.position;
		position2.z = num3;
		InstancesoundButton.position = position2;
		// The comparison is exact, so any volume other than 1 shows the muted sprite.
		if (AudioListener.volume == 1f)
		{
			((SpriteRenderer)InstancesoundButton.transform.GetComponentInChildren(typeof(SpriteRenderer))).sprite = notMuted;
		}
		else
		{
			((SpriteRenderer)InstancesoundButton.transform.GetComponentInChildren(typeof(SpriteRenderer))).sprite = muted;
		}
		// The pearl hint appears only when the saved gem count is exactly zero. A new install
		// starts with 2 gems, so it does not show this hint at first.
		if (PlayerPrefs.GetInt("TotalGems") == 0)
		{
			vector = new Vector3(0.88f, 0.3f);
			vector = Camera.main.ViewportToWorldPoint(vector);
			InstancePearlButtonInfo2 = (Transform)UnityEngine.Object.Instantiate(PearlButtonInfo2, vector, Quaternion.identity);
			int num5 = 0;
			Vector3 position3 = InstancePearlButtonInfo2.position;
			position3.z = num5;
			InstancePearlButtonInfo2.position = position3;
		}
		// FirstTimer marks that the first-launch hint has been shown. After the key exists, this
		// hint is skipped on later visits.
		if (!PlayerPrefs.HasKey("FirstTimer"))
		{
			PlayerPrefs.SetInt("FirstTimer", 1);
			vector = new Vector3(0.88f, 0.3f);
			vector = Camera.main.ViewportToWorldPoint(vector);
			InstancePearlButtonInfo = (Transform)UnityEngine.Object.Instantiate(PearlButtonInfo, vector, Quaternion.identity);
			int num7 = 0;
			Vector3 position4 = InstancePearlButtonInfo.position;
			position4.z = num7;
			InstancePearlButtonInfo.position = position4;
		}
		vector = new Vector3(0.5f, 0.8f);
		vector = Camera.main.ViewportToWorldPoint(vector);
		Instancethelogo = (Transform)UnityEngine.Object.Instantiate(thelogo, vector, Quaternion.identity);
		int num9 = 0;
		Vector3 position5 = Instancethelogo.position;
		position5.z = num9;
		Instancethelogo.position = position5;
		vector = new Vector3(0.5f, 0.5f);
		vector = Camera.main.ViewportToWorldPoint(vector);
		instanceBG = (Transform)UnityEngine.Object.Instantiate(prefabBG, vector, Quaternion.identity);
		instanceBG.Translate(0f, 0f, 10f);
		int num11 = 10;
		Vector3 position6 = instanceBG.position;
		position6.z = num11;
		instanceBG.position = position6;
		vector = new Vector3(0.82f, 0.115f);
		vector = Camera.main.ViewportToWorldPoint(vector);
		InstanceperlShopButton = (Transform)UnityEngine.Object.Instantiate(perlShopButton, vector, Quaternion.identity);
		InstanceperlShopButton.Translate(0f, 0f, 10f);
		int num13 = -4;
		Vector3 position7 = InstanceperlShopButton.position;
		position7.z = num13;
		InstanceperlShopButton.position = position7;
		// The Vector2 widens to a Vector3 with z 0 before the conversion.
		vector = new Vector2(0.1f, 0.17f);
		vector = Camera.main.ViewportToWorldPoint(vector);
		instanceKiste = (Transform)UnityEngine.Object.Instantiate(prefabKiste, vector, Quaternion.identity);
		int num15 = 9;
		Vector3 position8 = instanceKiste.position;
		position8.z = num15;
		instanceKiste.position = position8;
		vector = new Vector3(0.5f, 0.1f);
		vector = Camera.main.ViewportToWorldPoint(vector);
	}

	public virtual void Update()
	{
		// This fires only on the frame the left button goes down, so holding the button does not
		// repeat the action.
		if (Input.GetMouseButtonDown(0))
		{
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			// Only objects with 3D colliders can be hit, so each button prefab needs one and its
			// tag must match a branch below.
			if (Physics.Raycast(ray, out hit))
			{
				// Tags are checked in order and the first match wins. A hit with any other tag
				// does nothing.
				if (hit.transform.tag == "Play")
				{
					AudioSource.PlayClipAtPoint(buttonsSound, hit.transform.position);
					Application.LoadLevel("ChooseLevelScene");
				}
				else if (hit.transform.tag == "Shop")
				{
					AudioSource.PlayClipAtPoint(buttonsSound, hit.transform.position);
					Application.LoadLevel("UnlockPetsScene");
				}
				else if (hit.transform.tag == "mypets")
				{
					AudioSource.PlayClipAtPoint(buttonsSound, hit.transform.position);
					Application.LoadLevel("mypetsScene");
				}
				else if (hit.transform.tag == "Exit")
				{
					AudioSource.PlayClipAtPoint(buttonsSound, hit.transform.position);
					ShowAdQuitBanner();
				}
				else if (hit.transform.tag == "perlShop")
				{
					AudioSource.PlayClipAtPoint(buttonsSound, hit.transform.position);
					Application.LoadLevel("buyPerlsScene");
				}
				else if (hit.transform.tag == "mute")
				{
					// This flips the volume: 1 becomes 0 and 0 becomes 1. A volume such as 0.3
					// would become 0.7 and show the muted sprite.
					AudioListener.volume = 1f - AudioListener.volume;
					if (AudioListener.volume == 1f)
					{
						((SpriteRenderer)InstancesoundButton.transform.GetComponentInChildren(typeof(SpriteRenderer))).sprite = notMuted;
					}
					else
					{
						((SpriteRenderer)InstancesoundButton.transform.GetComponentInChildren(typeof(SpriteRenderer))).sprite = muted;
					}
				}
			}
		}
	}

	/// <summary>
	/// It only calls Application.Quit.
	/// </summary>
	public virtual void ShowAdQuitBanner()
	{
		Application.Quit();
	}

	public virtual void Main()
	{
	}
}
