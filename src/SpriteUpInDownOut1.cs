using UnityEngine;

/// <summary>
/// A pop-up sprite (combo banners and their backgrounds). The spawner puts it at zero scale; in
/// InTime it grows to the prefab's size while rising InYOffsetPos, stays LastTime, then in InTime
/// sinks back while it shrinks and fades, and destroys itself.
/// </summary>
public class SpriteUpInDownOut1 : MonoBehaviour
{
	private const int STATE_IN = 0;
	private const int STATE_LAST = 1;
	private const int STATE_OUT = 2;

	// The widget that pops up: this sprite (a label in LabelUpInDownOut), and what it shows.
	protected UIWidget _widget;
	protected string _content;
	private int _depth;
	private bool _depthSet;
	private float _inYOffsetPos;
	private float _inTime = 0.4f;
	private float _lastTime = 0.4f;

	private Vector3 _fullScale = Vector3.one;
	private Vector3 _startPos;
	private int _state;
	private float _stateTime;

	public string SpriteName {
		set {
			_content = value;
			ShowContent();
		}
		get { return _content; }
	}

	public int Depth {
		set {
			_depth = value;
			_depthSet = true;
			if (_widget != null) _widget.depth = value;
		}
		get { return _depth; }
	}

	public float InYOffsetPos {
		set { _inYOffsetPos = value; }
		get { return _inYOffsetPos; }
	}

	public float InTime {
		set { _inTime = value; }
		get { return _inTime; }
	}

	public float LastTime {
		set { _lastTime = value; }
		get { return _lastTime; }
	}

	void Awake ()
	{
		_widget = FindWidget();
		// Awake runs inside Instantiate, before the spawner zeroes the scale, so this is the
		// prefab's own size.
		if (transform.localScale.sqrMagnitude > 0)
		{
			_fullScale = transform.localScale;
		}
	}

	void Start ()
	{
		ShowContent();
		if (_widget != null && _depthSet)
		{
			_widget.depth = _depth;
		}
		_startPos = transform.localPosition;
		_state = STATE_IN;
		_stateTime = 0;
	}

	protected virtual UIWidget FindWidget ()
	{
		UISprite sprite = GetComponent(typeof(UISprite)) as UISprite;
		return sprite != null ? sprite : GetComponentInChildren<UISprite>();
	}

	protected virtual void ShowContent ()
	{
		if (_widget != null && _content != null)
		{
			((UISprite)_widget).spriteName = _content;
		}
	}

	void Update ()
	{
		_stateTime += Time.deltaTime;
		float t;
		switch (_state)
		{
		case STATE_IN:
			t = _inTime <= 0 ? 1 : Mathf.Clamp01(_stateTime / _inTime);
			transform.localScale = _fullScale * t;
			transform.localPosition = _startPos + new Vector3(0, _inYOffsetPos * t, 0);
			if (t >= 1)
			{
				_state = STATE_LAST;
				_stateTime = 0;
			}
			break;
		case STATE_LAST:
			if (_stateTime >= _lastTime)
			{
				_state = STATE_OUT;
				_stateTime = 0;
			}
			break;
		case STATE_OUT:
			t = _inTime <= 0 ? 1 : Mathf.Clamp01(_stateTime / _inTime);
			transform.localScale = _fullScale * (1 - t);
			transform.localPosition = _startPos + new Vector3(0, _inYOffsetPos * (1 - t), 0);
			if (_widget != null) _widget.alpha = 1 - t;
			if (t >= 1)
			{
				Destroy(gameObject);
			}
			break;
		}
	}
}
