using UnityEngine;

/// <summary>
/// The hammer marker over the board. GameCubeBackground moves it onto the cell picked while the
/// engine's ChuiMode is on; it shows only while ChuiMode is on.
/// </summary>
public class ChuiScript : MonoBehaviour
{
	private static ChuiScript _instance;

	private UISprite _sprite;

	public static ChuiScript GetInstance()
	{
		return _instance;
	}

	void Awake()
	{
		_instance = this;
	}

	void Start()
	{
		_sprite = GetComponent(typeof(UISprite)) as UISprite;
	}

	void Update()
	{
		if (_sprite == null || GameEngine.GetInstance() == null)
		{
			return;
		}
		_sprite.alpha = GameEngine.GetInstance().ChuiMode ? 1 : 0;
	}
}
