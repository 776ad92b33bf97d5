using UnityEngine;

/// <summary>
/// One ring of a volution that sends pieces out: it starts at its centre and grows while it
/// drifts up and fades, in the owner's outColor, and destroys itself when it has faded out.
/// </summary>
public class VolutionOutCircleScript : MonoBehaviour
{
	private UISprite _sprite;
	private float _size;
	private float _alpha = 1;

	void Start ()
	{
		_sprite = GetComponent(typeof(UISprite)) as UISprite;
		_size = 0;
		transform.localScale = new Vector3(_size, _size, 1);

		if (_sprite != null)
		{
			CubeVolutionObj owner = transform.parent == null ? null : transform.parent.GetComponent(typeof(CubeVolutionObj)) as CubeVolutionObj;
			if (owner != null)
			{
				_sprite.color = owner.outColor;
			}
			_sprite.depth = CubeVolutionObj.SPRITE_DEPTH;
			_sprite.alpha = 1;
		}
	}

	void Update ()
	{
		_size += CubeVolutionObj.VOLUTION_OUT_SCALE_SPEED * Time.deltaTime;
		transform.localScale = new Vector3(_size, _size, 1);
		transform.localPosition += new Vector3(0, CubeVolutionObj.Y_SPEED * Time.deltaTime, 0);

		_alpha -= CubeVolutionObj.ALPHA_SPEED * Time.deltaTime;
		if (_sprite != null)
		{
			_sprite.alpha = _alpha;
		}

		if (_alpha <= 0)
		{
			Destroy(gameObject);
		}
	}
}
