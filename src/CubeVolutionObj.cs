/*
 * Spawns a circle from GameEngine's prefab as a child at its own center every 60 frames. Each
 * circle gets either an in or an out behaviour script.
 */
using UnityEngine;

public class CubeVolutionObj : MonoBehaviour {

	// 每隔 @CIRCLE_BIRTH_FRAME_GAP 产生一个光圈
	public const int CIRCLE_BIRTH_FRAME_GAP = 60;

	// y轴速度
	public const float Y_SPEED = 3;
	// 光圈透明度速度
	public const float ALPHA_SPEED = 0.5f;

	// 光圈深度
	public const int SPRITE_DEPTH = 16;

	public bool volutionInFlag = true;

	public Color inColor = new Color(0, 0, 1, 1);
	public Color outColor = new Color(0, 1, 0, 1);

    public const int VOLUTION_IN_START_SIZE = 100;
    public const int VOLUTION_IN_SCALE_SPEED = 25;
    public const int VOLUTION_OUT_SCALE_SPEED = 25;

    int _frameIndex;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// _frameIndex starts at 0, so circles appear on frames 0, 60, 120 and so on.
		if (_frameIndex % CIRCLE_BIRTH_FRAME_GAP == 0) {
			GameObject circle = (GameObject) Instantiate(GameEngine.GetInstance().volutionCirclePrefab);
			circle.transform.parent = transform;
			circle.transform.localPosition = new Vector3(0, 0, 0);

			// The flag is read at spawn time, so changing it affects only circles created
			// afterwards.
			if(volutionInFlag) {
				circle.AddComponent(typeof(VolutionInCircleScript));

			} else {
				circle.AddComponent(typeof(VolutionOutCircleScript));

			}

		}

		_frameIndex ++;
	}
}
