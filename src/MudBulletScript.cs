using UnityEngine;

/// <summary>
/// A clod of mud thrown at a board cell. It arcs onto the cell's background block over FLY_FRAMES
/// frames and then turns the cell to mud through GameEngine.ChangeBlockToMud.
/// </summary>
public class MudBulletScript : MonoBehaviour
{
	private UISprite _sprite;
	private int _type;

	private GameObject targetObj;
	private int _targetX;
	private int _targetY;
	public const int FLY_FRAMES = 40;
	private int _frameIndex;

	void Start()
	{
		_sprite = GetComponent(typeof(UISprite)) as UISprite;
		if (_sprite != null)
		{
			_sprite.spriteName = "CubeMudBullet";
			_sprite.MakePixelPerfect();
		}

		_frameIndex = 0;
	}

	void Update()
	{
		_frameIndex++;

		if (targetObj == null)
		{
			Destroy(this.gameObject);
			return;
		}

		//此处停止飞行
		if (_frameIndex >= FLY_FRAMES)
		{
			GameEngine.GetInstance().ChangeBlockToMud(_targetX, _targetY);
			Destroy(this.gameObject);
			return;
		}

		// The background block lies under another panel, so the target is taken in world space.
		Vector3 target = new Vector3(targetObj.transform.position.x, targetObj.transform.position.y, transform.position.z);
		transform.position += (target - transform.position) / (FLY_FRAMES - _frameIndex);
		// The lift shrinks to nothing at the last frame, which makes the throw an arc.
		transform.localPosition += new Vector3(0, (FLY_FRAMES - _frameIndex) * 0.5f, 0);
	}

	public void SetBulletType(int type)
	{
		_type = type;
	}

	public void SetTargetCube(GameObject block)
	{
		targetObj = block;
	}

	public void SetTargetCo(int xCo, int yCo)
	{
		_targetX = xCo;
		_targetY = yCo;
	}
}
