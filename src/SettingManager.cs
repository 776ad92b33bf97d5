using UnityEngine;

/// <summary>
/// The player's settings, kept in PlayerPrefs so that they last between runs.
/// </summary>
public class SettingManager
{
	private static SettingManager _instance;

	private const string MAGIC_EFFECT_RECORD = "MagicEffectEnableRecord";

	private SettingManager()
	{
	}

	public static SettingManager GetInstance()
	{
		if (_instance == null)
		{
			_instance = new SettingManager();
		}
		return _instance;
	}

	/// <summary>
	/// Whether attack bullets play their magic effect on arrival. On unless the player turned it
	/// off.
	/// </summary>
	public bool IsMagicEffectEnable()
	{
		return PlayerPrefs.GetInt(MAGIC_EFFECT_RECORD, 1) == 1;
	}
}
