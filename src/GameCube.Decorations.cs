using UnityEngine;

/// <summary>
/// The extra sprites some obstacle cubes animate (washer drum, bowling pins, pan balls, bear life
/// bars, windmill sections, ball spot light, piggy turnplate, carriage wheels, spread ice source
/// bubble). They are made from FruitChainPrefab (a UISprite) as children of the cube when the cube
/// starts or changes into such a type; a cube prefab without FruitChainPrefab gets none.
/// </summary>
public partial class GameCube : MonoBehaviour
{
	private UISprite MakeDecorationSprite(GameObject prefab, string childName, string spriteName, int depth, Vector3 localPosition, Vector3 localScale)
	{
		if(prefab == null)
		{
			return null;
		}
		Transform old = transform.Find(childName);
		GameObject go;
		if(old != null)
		{
			go = old.gameObject;
		}
		else
		{
			go = Instantiate(prefab) as GameObject;
			go.transform.parent = transform;
			go.name = childName;
		}
		go.transform.localPosition = localPosition;
		go.transform.localScale = localScale;
		UISprite sprite = go.GetComponent(typeof(UISprite)) as UISprite;
		if(sprite != null)
		{
			sprite.spriteName = spriteName;
			sprite.depth = depth;
		}
		return sprite;
	}

	/// <summary>
	/// Makes the sprites the current type animates, once per cube.
	/// </summary>
	private void EnsureDecorations()
	{
		if(GameEngine.GetInstance() == null)
		{
			return;
		}
		float w = GameEngine.GetInstance().tileWidth;
		float h = GameEngine.GetInstance().tileHeight;
		CacheBackgroundSprite();

		if(IsWasherCube() && _washerSprite == null)
		{
			_washerSprite = MakeDecorationSprite(FruitChainPrefab, "WasherDrum", "CubeWasher_Drum", 16, new Vector3(0, 0, -1), new Vector3(w * 0.6f, h * 0.6f, 1));
			if(_washerSprite != null)
			{
				_washerOrigRotation = _washerSprite.transform.localRotation;
			}
		}

		// The 2x2 pieces draw over a square of two tiles whose centre is half a tile up and right.
		if(IsBowlingCube() && _bowlingBallSprites[0] == null)
		{
			if(_cubeBackgroundSprite != null)
			{
				_bowlingOrigPosition = _cubeBackgroundSprite.transform.localPosition;
			}
			// Ten pins in rows of 4, 3, 2 and 1.
			int index = 0;
			for(int r = 0; r < 4; r++)
			{
				for(int c = 0; c < 4 - r; c++)
				{
					float x = w / 2 + (c - (3 - r) / 2.0f) * w * 0.4f;
					float y = h / 2 + (r - 1.5f) * h * 0.4f;
					_bowlingBallSprites[index] = MakeDecorationSprite(FruitChainPrefab, "BowlingBall" + index, "CubeBowlingBall", 16, new Vector3(x, y, -1), new Vector3(w * 0.35f, h * 0.35f, 1));
					if(_bowlingBallSprites[index] == null)
					{
						return;
					}
					_bowlingBallOrigPosition[index] = _bowlingBallSprites[index].transform.localPosition;
					_bowlingBallOrigRotation = _bowlingBallSprites[index].transform.localRotation;
					index++;
				}
			}
		}

		if(IsPanCube() && _panSprites[0] == null)
		{
			if(_cubeBackgroundSprite != null)
			{
				_panOrigPosition = _cubeBackgroundSprite.transform.localPosition;
			}
			// Six balls in two rows of three.
			for(int i = 0; i < 6; i++)
			{
				float x = w / 2 + (i % 3 - 1) * w * 0.5f;
				float y = h / 2 + (i / 3 == 0 ? 0.25f : -0.25f) * h;
				_panSprites[i] = MakeDecorationSprite(FruitChainPrefab, "PanBall" + i, "CubePanBall", 16, new Vector3(x, y, -1), new Vector3(w * 0.4f, h * 0.4f, 1));
				if(_panSprites[i] == null)
				{
					return;
				}
				_panBallOrigPosition[i] = _panSprites[i].transform.localPosition;
			}
		}

		if(IsBearCube() && _bearLifeBarFg_1 == null)
		{
			if(_cubeBackgroundSprite != null)
			{
				_bearOrigPosition = _cubeBackgroundSprite.transform.localPosition;
			}
			// Four bars of ten levels each, side by side above the bear.
			UISprite[] bgs = new UISprite[4];
			UISprite[] fgs = new UISprite[4];
			for(int i = 0; i < 4; i++)
			{
				Vector3 pos = new Vector3(w / 2 + (i - 1.5f) * w * 0.45f, h * 1.6f, -1);
				Vector3 scale = new Vector3(w * 0.4f, 6, 1);
				bgs[i] = MakeDecorationSprite(FruitChainPrefab, "BearBarB" + (i + 1), "CubeBear_Bg", 16, pos, scale);
				fgs[i] = MakeDecorationSprite(SliderSpritePrefab != null ? SliderSpritePrefab : FruitChainPrefab, "BearBarF" + (i + 1), "CubeBear_Fg_" + (i + 1), 17, pos, scale);
				if(bgs[i] == null || fgs[i] == null)
				{
					return;
				}
				fgs[i].fillAmount = 1.0f;
			}
			_bearLifeBarBg_1 = bgs[0];
			_bearLifeBarBg_2 = bgs[1];
			_bearLifeBarBg_3 = bgs[2];
			_bearLifeBarBg_4 = bgs[3];
			_bearLifeBarFg_1 = fgs[0];
			_bearLifeBarFg_2 = fgs[1];
			_bearLifeBarFg_3 = fgs[2];
			_bearLifeBarFg_4 = fgs[3];
		}

		if(IsWindmillCube() && _windmillWrapperObj == null)
		{
			_windmillWrapperObj = new GameObject("WindmillWrapper");
			_windmillWrapperObj.transform.parent = transform;
			_windmillWrapperObj.transform.localPosition = new Vector3(0, 0, -1);
			_windmillWrapperObj.transform.localScale = new Vector3(1, 1, 1);
			UISprite[] secs = new UISprite[7];
			string[] names = { "1", "2", "3", "4", "5_1", "5_2", "6" };
			for(int i = 0; i < 7; i++)
			{
				secs[i] = MakeDecorationSprite(FruitChainPrefab, "WindmillSec" + names[i], "CubeWindmill_sec" + names[i], 16, new Vector3(0, 0, -1), new Vector3(w, h, 1));
				if(secs[i] == null)
				{
					return;
				}
				// Sections turn with the windmill and show once their colour has been gathered.
				secs[i].transform.parent = _windmillWrapperObj.transform;
				secs[i].alpha = 0;
			}
			_windmillSec1 = secs[0];
			_windmillSec2 = secs[1];
			_windmillSec3 = secs[2];
			_windmillSec4 = secs[3];
			_windmillSec5_1 = secs[4];
			_windmillSec5_2 = secs[5];
			_windmillSec6 = secs[6];
		}

		if(IsBallSpotCube() && _ballSpotSprite == null)
		{
			_ballSpotSprite = MakeDecorationSprite(FruitChainPrefab, "BallSpotLight", "CubeBallSpot_Light", 16, new Vector3(0, 0, -1), new Vector3(w, h, 1));
			if(_ballSpotSprite != null)
			{
				_ballSpotSprite.alpha = 0;
			}
		}

		if(IsPiggyCube() && _piggySprite == null)
		{
			_piggySprite = MakeDecorationSprite(FruitChainPrefab, "PiggyTurnplate", "CubePiggy_Turnplate", 14, new Vector3(0, 0, 1), new Vector3(w, h, 1));
		}

		if(IsSpreadIceSourceCube() && _spreadIceSourceBubbleObj == null)
		{
			// The bubble above the source shows it is full: its next step spreads ice.
			UISprite bubble = MakeDecorationSprite(FruitChainPrefab, "SpreadIceSourceBubble", "CubeSpreadIceSource_Bubble", 16, new Vector3(0, h * 0.6f, -1), new Vector3(w * 0.5f, h * 0.5f, 1));
			if(bubble != null)
			{
				_spreadIceSourceBubbleObj = bubble.gameObject;
				SpreadIceSourceLevel = _spreadIceSourceLevel;
			}
		}

		if(IsCarriageCube() && _carriageBackWSprite == null)
		{
			_carriageBackWSprite = MakeDecorationSprite(FruitChainPrefab, "CarriageBackW", "CubeCarriage_BackW", 16, new Vector3(-w * 0.25f, -h * 0.3f, -1), new Vector3(w * 0.35f, h * 0.35f, 1));
			_carriageFrontWSprite = MakeDecorationSprite(FruitChainPrefab, "CarriageFrontW", "CubeCarriage_FrontW", 16, new Vector3(w * 0.25f, -h * 0.3f, -1), new Vector3(w * 0.3f, h * 0.3f, 1));
		}
	}
}
