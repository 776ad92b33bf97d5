using UnityEngine;

/*
 * 2秒后自动消失
 */
public class DestroyMe2S : MonoBehaviour {
	private int _frames;

	/// <summary>
	/// The lifetime is counted in frames, not seconds, so the time on screen depends on the frame
	/// rate. At 25 fps it is about 2 seconds.
	/// </summary>
	private const int LIFE_TIME_BY_FRAME_COUNT = 50;

	public DestroyMe2S() {
	}

	// Use this for initialization
	void Start () {
		_frames = 0;
	}

	// Update is called once per frame
	void Update () {
		_frames ++;

		if (_frames > LIFE_TIME_BY_FRAME_COUNT) {
			Destroy(this.gameObject, 0);
		}
	}
 }
