using UnityEngine;

/// <summary>
/// The banner under the board with the three boosters: 1 the hammer (chui), 2 the drill (zuan)
/// and 3 the bomb. Pressing a booster's button arms it (and disarms the others); the next cube
/// the player taps uses it (GameCube.OnPress), and NotifyPropUsed disarms it again.
/// </summary>
public class GameBottomBannerView : MonoBehaviour
{
	public const int PROP_CHUI = 1;
	public const int PROP_ZUAN = 2;
	public const int PROP_BOMB = 3;

	private static GameBottomBannerView _instance;

	// What each booster sends at the tapped cube.
	public GameObject chuiPropBulletPrefab;
	public GameObject zuanPropBulletPrefab;
	public GameObject bombPropBulletPrefab;

	// The three booster buttons; the bomb flies out from the third.
	public MonoBehaviour prop1Script;
	public MonoBehaviour prop2Script;
	public MonoBehaviour prop3Script;

	private bool _chuiPressed;
	private bool _zuanPressed;
	private bool _bombPressed;

	public static GameBottomBannerView GetInstance()
	{
		return _instance;
	}

	void Awake()
	{
		_instance = this;
	}

	public bool ChuiPressed
	{
		get { return _chuiPressed; }
	}

	public bool ZuanPressed
	{
		get { return _zuanPressed; }
	}

	public bool BombPressed
	{
		get { return _bombPressed; }
	}

	/// <summary>
	/// The hammer button: arms the hammer, or disarms it when it is already armed.
	/// </summary>
	public void PressChui()
	{
		PressProp(PROP_CHUI);
	}

	/// <summary>
	/// The drill button: arms the drill, or disarms it when it is already armed.
	/// </summary>
	public void PressZuan()
	{
		PressProp(PROP_ZUAN);
	}

	/// <summary>
	/// The bomb button: arms the bomb, or disarms it when it is already armed.
	/// </summary>
	public void PressBomb()
	{
		PressProp(PROP_BOMB);
	}

	/// <summary>
	/// A booster (1 hammer, 2 drill, 3 bomb) was spent on a cube: it is no longer armed.
	/// </summary>
	public void NotifyPropUsed(int prop)
	{
		switch (prop)
		{
		case PROP_CHUI:
			_chuiPressed = false;
			break;
		case PROP_ZUAN:
			_zuanPressed = false;
			break;
		case PROP_BOMB:
			_bombPressed = false;
			break;
		}
		UpdatePropButtons();
	}

	private void PressProp(int prop)
	{
		bool wasPressed = IsPressed(prop);
		// Only one booster is armed at a time.
		_chuiPressed = false;
		_zuanPressed = false;
		_bombPressed = false;
		if (!wasPressed)
		{
			switch (prop)
			{
			case PROP_CHUI:
				_chuiPressed = true;
				break;
			case PROP_ZUAN:
				_zuanPressed = true;
				break;
			case PROP_BOMB:
				_bombPressed = true;
				break;
			}
		}
		MusicManager.GetInstance().PlayButtonClickSound();
		UpdatePropButtons();
	}

	private bool IsPressed(int prop)
	{
		switch (prop)
		{
		case PROP_CHUI:
			return _chuiPressed;
		case PROP_ZUAN:
			return _zuanPressed;
		case PROP_BOMB:
			return _bombPressed;
		}
		return false;
	}

	/// <summary>
	/// An armed booster's button is tinted yellow, the others are white.
	/// </summary>
	private void UpdatePropButtons()
	{
		UpdatePropButton(prop1Script, _chuiPressed);
		UpdatePropButton(prop2Script, _zuanPressed);
		UpdatePropButton(prop3Script, _bombPressed);
	}

	private void UpdatePropButton(MonoBehaviour button, bool pressed)
	{
		if (button == null)
		{
			return;
		}
		UIWidget widget = button as UIWidget;
		if (widget == null)
		{
			widget = button.GetComponent(typeof(UIWidget)) as UIWidget;
		}
		if (widget != null)
		{
			widget.color = pressed ? Color.yellow : Color.white;
		}
	}
}
