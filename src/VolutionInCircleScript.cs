using UnityEngine;

/// <summary>
/// One ring of a volution that draws pieces in: it starts at VOLUTION_IN_START_SIZE and shrinks
/// towards its centre while it drifts down and fades, in the owner's inColor, and destroys
/// itself when it has shrunk away or faded out.
/// </summary>
public class VolutionInCircleScript : MonoBehaviour
{
	private UISprite _sprite;
	private float _size;
	private float _alpha = 1;

	void Start ()
	{
		_sprite = GetComponent(typeof(UISprite)) as UISprite;
		_size = CubeVolutionObj.VOLUTION_IN_START_SIZE;
		transform.localScale = new Vector3(_size, _size, 1);

		if (_sprite != null)
		{
			CubeVolutionObj owner = transform.parent == null ? null : transform.parent.GetComponent(typeof(CubeVolutionObj)) as CubeVolutionObj;
			if (owner != null)
			{
				_sprite.color = owner.inColor;
			}
			_sprite.depth = CubeVolutionObj.SPRITE_DEPTH;
			_sprite.alpha = 1;
		}
	}

	void Update ()
	{
		_size -= CubeVolutionObj.VOLUTION_IN_SCALE_SPEED * Time.deltaTime;
		transform.localScale = new Vector3(Mathf.Max(_size, 0), Mathf.Max(_size, 0), 1);
		transform.localPosition += new Vector3(0, -CubeVolutionObj.Y_SPEED * Time.deltaTime, 0);

		_alpha -= CubeVolutionObj.ALPHA_SPEED * Time.deltaTime;
		if (_sprite != null)
		{
			_sprite.alpha = _alpha;
		}

		if (_size <= 0 || _alpha <= 0)
		{
			Destroy(gameObject);
		}
	}
}
