using UnityEngine;

public class HideJewelsScript : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	/// <summary>
	/// Jewels stay hidden only while the press is held and show again on release.
	/// </summary>
	void OnPress(bool press)
	{
		if (press)
		{
			GameEngine.GetInstance().HideAllJewels(true);
		}
		else
		{
			GameEngine.GetInstance().HideAllJewels(false);
		}
	}
}
