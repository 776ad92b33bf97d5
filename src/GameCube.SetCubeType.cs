/*
 * Picks the look of one board cube. It records the requested type, finds the UISprite on the
 * cube's child named Background, and sets that sprite's name and drawing depth. Power-up flags on
 * the cube take priority over the type and return early, so those sprites never reach the sizing
 * step at the end. Otherwise a switch over the stored type chooses the sprite, in a few cases
 * using per-cube random indices or level fields, and an unmatched type destroys the sprite
 * component. The shared GameEngine instance then supplies the sprite's scale, and the first member
 * of the static, pan and bear groups gets double tile size and a half-tile offset.
 */
using UnityEngine;

public partial class GameCube : MonoBehaviour
{
    /// <summary>
    /// The cube must have a child named Background that carries a UISprite, or the first access
    /// below throws a NullReferenceException. Calling this again on the same cube re-applies the
    /// look from the current field values, so it follows later changes to the power flags,
    /// CubeLightLevel or the drifting bottle fields.
    /// </summary>
    public void SetCubeType(int type, bool selected = false)
	{
		// Stored before any branch, so even a power-up cube that returns early keeps the requested
		// type in _typeGJ, which the switch and the final size check both read.
		_typeGJ = type;
		// Transform.Find returns null when no direct child has this name, and reading .gameObject
		// on that null throws.
		GameObject background = transform.Find ("Background").gameObject;
		// The 'as' cast gives null when the child has no UISprite, and the first property set then
		// throws.
		UISprite sp = background.GetComponent (typeof(UISprite)) as UISprite;

		// Power flags are tested in a fixed order ahead of the type: destroy-this-type or
		// destroy-all, then row, column, bomb and bomb5. Each branch returns, so a power sprite
		// skips the localScale step after the switch and keeps whatever scale its transform
		// already had.
		if (_powerDestroyThisType || _powerDestroyAll) {			
			// Both destroy flags share the one CubePowerSuper sprite.
			sp.spriteName = "CubePowerSuper";
			sp.depth = 15;
			return;
		} else if(_powerDestroyRow) {
			sp.spriteName = "CubePowerRow";
			sp.depth = 15;
			// The int overload of Random.Range excludes its upper bound, so randSpin is 1 or 2 and
			// the sprite is turned on about half of the calls.
			var randSpin = Random.Range(1,3);
			
			if (randSpin == 1)
			{
				// Rotate adds to the current rotation instead of setting it. If two calls both
				// draw 1, the sprite turns 360 degrees and ends up where it started.
				sp.transform.Rotate(new Vector3(0,0,1), 180);
			}
			return;
		}  else if(_powerDestroyColum) {
			sp.spriteName = "CubePowerColum";
			sp.depth = 15;
			// Same coin flip as the row branch: the value is 1 or 2, and about half of the calls
			// flip the column sprite end over end.
			var randSpin = Random.Range(1,3);
			
			if (randSpin == 1)
			{
				sp.transform.Rotate(new Vector3(0,0,1), 180);
			}
			return;
		}  else if(_powerBomb) {
			// Reached only when no destroy flag is set. If _powerBomb and _powerBomb5 are both
			// true, this branch wins and the Bomb5 sprite is not shown.
			sp.spriteName = "CubePowerBomb3";
			sp.depth = 15;
			return;
		} else if(_powerBomb5) {
			sp.spriteName = "CubePowerBomb5";
			sp.depth = 15;
			return;
		}
		else
		{
			// A negative value means no index has been chosen yet. Random.Range(1,6) yields 1 to
			// 5, and once set the index is reused on every later call, so the FIX1 and FIX2 foam
			// names stay the same when the look is refreshed. This runs for every non-power type,
			// not only foam.
			if(_cubeRandomIndex < 0)
			{
				_cubeRandomIndex = Random.Range(1,6);
			}
			
			// Chosen on the same terms as _cubeRandomIndex, 1 to 5, and left alone on later calls
			// once set.
			if(_cubeDiamondIndex < 0)
			{
				_cubeDiamondIndex = Random.Range(1,6);
			}
			
			// Most cases set a sprite name and put it at depth 15, and many also call
			// MakePixelPerfect. The localScale set after the switch is applied last, so it
			// replaces any transform scale that MakePixelPerfect set.
			switch (_typeGJ) 
			{

			// The seven candy types set only name and depth, with no MakePixelPerfect, so their
			// size comes only from the scale step after the switch.
			case CUBE_CANDY_1:
				sp.spriteName = "Cube1";
				sp.depth = 15;
				break;
			case CUBE_CANDY_2:
				sp.spriteName = "Cube2";
				sp.depth = 15;
				break;
			case CUBE_CANDY_3:
				sp.spriteName = "Cube3";
				sp.depth = 15;
				break;
			case CUBE_CANDY_4:
				sp.spriteName = "Cube4";
				sp.depth = 15;
				break;
			case CUBE_CANDY_5:
				sp.spriteName = "Cube5";
				sp.depth = 15;
				break;
			case CUBE_CANDY_6:
				sp.spriteName = "Cube6";
				sp.depth = 15;
				break;
			case CUBE_CANDY_7:
				sp.spriteName = "Cube7";
				sp.depth = 15;
				break;

		        case CUBE_BUG:
				sp.spriteName = "CubeBug";
				sp.depth = 15;
			        sp.MakePixelPerfect();
				break;
		case CUBE_PIG:
			sp.spriteName = "CubePig";
			sp.depth = 15;
			sp.MakePixelPerfect();
			break;
		        case CUBE_ENEMY_3:
				sp.spriteName = "CubeEnemy3";
				sp.depth = 15;
			        sp.MakePixelPerfect();
				break;
		        case CUBE_ENEMY_2:
				sp.spriteName = "CubeEnemy2";
				sp.depth = 15;
			        sp.MakePixelPerfect();
				break;
		        case CUBE_ENEMY_1:
				sp.spriteName = "CubeEnemy1";
				sp.depth = 15;
			        sp.MakePixelPerfect();
				break;

		        // Sprite names are looked up by their exact text, so the lowercase prefixes used
		        // by the egg, pumpkin and flower groups must stay as written.
		        case CUBE_EGG_1:
				sp.spriteName = "cubeEgg1";
				sp.depth = 15;
			        sp.MakePixelPerfect();
				break;
		        case CUBE_EGG_2:
				sp.spriteName = "cubeEgg2";
				sp.depth = 15;
			        sp.MakePixelPerfect();
				break;
		        case CUBE_EGG_3:
				sp.spriteName = "cubeEgg3";
				sp.depth = 15;
			        sp.MakePixelPerfect();
				break;
		        case CUBE_EGG_4:
				sp.spriteName = "cubeEgg4";
				sp.depth = 15;
			        sp.MakePixelPerfect();
				break;
		        
		        case CUBE_BOMB:
				sp.spriteName = "CubeBomb1";
				sp.depth = 15;
			        sp.MakePixelPerfect();
				break;
		        case CUBE_BOMB_2:
				sp.spriteName = "CubeBomb2";
				sp.depth = 15;
			        sp.MakePixelPerfect();
				break;
		        case CUBE_BOMB_3:
				sp.spriteName = "CubeBomb3";
				sp.depth = 15;
			        sp.MakePixelPerfect();
				break;
		        case CUBE_BOMB_5:
				sp.spriteName = "CubeBomb5";
				sp.depth = 15;
			        sp.MakePixelPerfect();
				break;

		        case CUBE_PUMPKIN_1:
				sp.spriteName = "cubePumpkin1";
				sp.depth = 15;
			        sp.MakePixelPerfect();
				break;
		        case CUBE_PUMPKIN_2:
				sp.spriteName = "cubePumpkin2";
				sp.depth = 15;
			        sp.MakePixelPerfect();
				break;
		        case CUBE_PUMPKIN_3:
				sp.spriteName = "cubePumpkin3";
				sp.depth = 15;
			        sp.MakePixelPerfect();
				break;
		        case CUBE_PUMPKIN_4:
				sp.spriteName = "cubePumpkin4";
				sp.depth = 15;
			        sp.MakePixelPerfect();
				break;

		        case CUBE_HONEY_POT_1:
				sp.spriteName = "CubeHoneyPot1";
				sp.depth = 15;
			        sp.MakePixelPerfect();
				break;
		        case CUBE_HONEY_POT_2:
				sp.spriteName = "CubeHoneyPot2";
				sp.depth = 15;
			        sp.MakePixelPerfect();
				break;
		        case CUBE_HONEY_POT_3:
				sp.spriteName = "CubeHoneyPot3";
				sp.depth = 15;
			        sp.MakePixelPerfect();
				break;

		        case CUBE_CLOUD_WALL_1:
				sp.spriteName = "CloudWall1";
				sp.depth = 15;
			        sp.MakePixelPerfect();
				break;
		        case CUBE_CLOUD_WALL_2:
				sp.spriteName = "CloudWall2";
				sp.depth = 15;
			        sp.MakePixelPerfect();
				break;
		        case CUBE_CLOUD_WALL_3:
				sp.spriteName = "CloudWall3";
				sp.depth = 15;
			        sp.MakePixelPerfect();
				break;

		        case CUBE_MUSHROOM_1:
				sp.spriteName = "CubeMushroom1";
				sp.depth = 15;
			        sp.MakePixelPerfect();
				break;
		        case CUBE_MUSHROOM_2:
				sp.spriteName = "CubeMushroom2";
				sp.depth = 15;
			        sp.MakePixelPerfect();
				break;
		        case CUBE_MUSHROOM_3:
				sp.spriteName = "CubeMushroom3";
				sp.depth = 15;
			        sp.MakePixelPerfect();
				break;
		        case CUBE_MUSHROOM_4:
				sp.spriteName = "CubeMushroom4";
				sp.depth = 15;
			        sp.MakePixelPerfect();
				break;
		        case CUBE_MUSHROOM_5:
				sp.spriteName = "CubeMushroom5";
				sp.depth = 15;
			        sp.MakePixelPerfect();
				break;

		        case CUBE_FLOWER_1:
				sp.spriteName = "cubeFlower1";
				sp.depth = 15;
			        sp.MakePixelPerfect();
				break;
		        case CUBE_FLOWER_2:
				sp.spriteName = "cubeFlower2";
				sp.depth = 15;
			        sp.MakePixelPerfect();
				break;
		        case CUBE_FLOWER_3:
				sp.spriteName = "cubeFlower3";
				sp.depth = 15;
			        sp.MakePixelPerfect();
				break;
			// The lock type sets only the sprite name. Depth stays at whatever the sprite had
			// before, and MakePixelPerfect is not called.
			case CUBE_LOCK:
				sp.spriteName = "CubeDiamond";
				break;
		        case CUBE_CHAIN:
				sp.spriteName = "ChainKey";
				sp.depth = 15;
			    sp.MakePixelPerfect();
				break;
			
			// STATIC_1 is the only visible member of its group. It is also one of the three types
			// that the end of the method redraws at twice the tile size and moves by half a tile.
			case CUBE_STATIC_1:
				sp.spriteName = "CubeBowling";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			// Types 2 to 4 share the STATIC_1 sprite but are hidden with alpha 0. No branch in
			// this method sets alpha back, so a sprite hidden here stays invisible if a later call
			// gives the cube another type.
			case CUBE_STATIC_2:
				sp.spriteName = "CubeBowling";
				sp.depth = 15;
				sp.MakePixelPerfect();
				sp.alpha = 0;
				break;
			case CUBE_STATIC_3:
				sp.spriteName = "CubeBowling";
				sp.depth = 15;
				sp.MakePixelPerfect();
				sp.alpha = 0;
				break;
			case CUBE_STATIC_4:
				sp.spriteName = "CubeBowling";
				sp.depth = 15;
				sp.MakePixelPerfect();
				sp.alpha = 0;
				break;
			// PAN_1 is the visible, double-size member of this group, and types 2 to 4 are hidden
			// with alpha 0, as with the static group.
			case CUBE_PAN_1:
				sp.spriteName = "CubePanBase";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_PAN_2:
				sp.spriteName = "CubePanBase";
				sp.depth = 15;
				sp.MakePixelPerfect();
				sp.alpha = 0;
				break;
			case CUBE_PAN_3:
				sp.spriteName = "CubePanBase";
				sp.depth = 15;
				sp.MakePixelPerfect();
				sp.alpha = 0;
				break;
			case CUBE_PAN_4:
				sp.spriteName = "CubePanBase";
				sp.depth = 15;
				sp.MakePixelPerfect();
				sp.alpha = 0;
				break;
			// BEAR_1 is the visible, double-size member here too, and types 2 to 4 reuse the
			// sprite at alpha 0.
			case CUBE_BEAR_1:
				sp.spriteName = "CubeBear";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_BEAR_2:
				sp.spriteName = "CubeBear";
				sp.depth = 15;
				sp.MakePixelPerfect();
				sp.alpha = 0;
				break;
			case CUBE_BEAR_3:
				sp.spriteName = "CubeBear";
				sp.depth = 15;
				sp.MakePixelPerfect();
				sp.alpha = 0;
				break;
			case CUBE_BEAR_4:
				sp.spriteName = "CubeBear";
				sp.depth = 15;
				sp.MakePixelPerfect();
				sp.alpha = 0;
				break;

			case CUBE_EGGYPOT:
				sp.spriteName = "CubeEggyPot";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;

			case CUBE_EGGY_1:
				sp.spriteName = "CubeEggy-1";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_EGGY_2:
				sp.spriteName = "CubeEggy-2";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_EGGY_3:
				sp.spriteName = "CubeEggy-3";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			// The literal 790 falls through to the windmill case and gets the same empty windmill
			// sprite.
			case 790:
			case CUBE_WINDMILL:
				sp.spriteName = "CubeWindmill-empty";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			// CUBE_HATS uses the universal hat sprite, and HATS1 to HATS6 each map to their own
			// numbered sprite.
			case CUBE_HATS:
				sp.spriteName = "CubeHat_universal";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_HATS1:
				sp.spriteName = "CubeHat_1";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_HATS2:
				sp.spriteName = "CubeHat_2";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_HATS3:
				sp.spriteName = "CubeHat_3";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_HATS4:
				sp.spriteName = "CubeHat_4";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_HATS5:
				sp.spriteName = "CubeHat_5";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_HATS6:
				sp.spriteName = "CubeHat_6";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_UFO_1:
				sp.spriteName = "CubeUFO_1";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_UFO_2:
				sp.spriteName = "CubeUFO_2";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;

			case CUBE_PIGGY_1:
				sp.spriteName = "CubePiggy1";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_PIGGY_2:
				sp.spriteName = "CubePiggy2";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_PIGGY_3:
				sp.spriteName = "CubePiggy3";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_BALL_SPOT:
				sp.spriteName = "CubeBallSpot";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_BALL:
				sp.spriteName = "CubeBall";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_CANDYBOX_1:
				sp.spriteName = "CubeCandyBox1";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_CANDYBOX_2:
				sp.spriteName = "CubeCandyBox2";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_CANDYBOX_3:
				sp.spriteName = "CubeCandyBox3";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_CANDYBOX_4:
				sp.spriteName = "CubeCandyBox4";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			// Candy pot names take the two digits of the constant's suffix. For example,
			// CUBE_CANDYPOT_23 gives CubeCandyPot_2_3.
			case CUBE_CANDYPOT_11:
				sp.spriteName = "CubeCandyPot_1_1";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_CANDYPOT_12:
				sp.spriteName = "CubeCandyPot_1_2";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_CANDYPOT_13:
				sp.spriteName = "CubeCandyPot_1_3";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_CANDYPOT_14:
				sp.spriteName = "CubeCandyPot_1_4";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_CANDYPOT_21:
				sp.spriteName = "CubeCandyPot_2_1";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_CANDYPOT_22:
				sp.spriteName = "CubeCandyPot_2_2";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_CANDYPOT_23:
				sp.spriteName = "CubeCandyPot_2_3";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_CANDYPOT_24:
				sp.spriteName = "CubeCandyPot_2_4";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_CANDYPOT_31:
				sp.spriteName = "CubeCandyPot_3_1";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_CANDYPOT_32:
				sp.spriteName = "CubeCandyPot_3_2";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_CANDYPOT_33:
				sp.spriteName = "CubeCandyPot_3_3";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_CANDYPOT_34:
				sp.spriteName = "CubeCandyPot_3_4";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_CANDYPOT_41:
				sp.spriteName = "CubeCandyPot_4_1";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_CANDYPOT_42:
				sp.spriteName = "CubeCandyPot_4_2";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_CANDYPOT_43:
				sp.spriteName = "CubeCandyPot_4_3";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_CANDYPOT_44:
				sp.spriteName = "CubeCandyPot_4_4";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_CANDYPOT_51:
				sp.spriteName = "CubeCandyPot_5_1";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_CANDYPOT_52:
				sp.spriteName = "CubeCandyPot_5_2";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_CANDYPOT_53:
				sp.spriteName = "CubeCandyPot_5_3";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_CANDYPOT_54:
				sp.spriteName = "CubeCandyPot_5_4";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_CANDYPOT_61:
				sp.spriteName = "CubeCandyPot_6_1";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_CANDYPOT_62:
				sp.spriteName = "CubeCandyPot_6_2";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_CANDYPOT_63:
				sp.spriteName = "CubeCandyPot_6_3";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_CANDYPOT_64:
				sp.spriteName = "CubeCandyPot_6_4";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_SOAP:
				sp.spriteName = "CubeSoap";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			// All four fire holder types use the single CubeFire1 sprite, so the look does not
			// change between them.
			case CUBE_FIREHOLDER1:
				sp.spriteName = "CubeFire1";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_FIREHOLDER2:
				sp.spriteName = "CubeFire1";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_FIREHOLDER3:
				sp.spriteName = "CubeFire1";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_FIREHOLDER4:
				sp.spriteName = "CubeFire1";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_WASHER:
				sp.spriteName = "CubeWasher";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_FOAM_NORMAL1:
				sp.spriteName = "CubeFoam_normal_1";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_FOAM_NORMAL2:
				sp.spriteName = "CubeFoam_normal_2";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_FOAM_NORMAL3:
				sp.spriteName = "CubeFoam_normal_3";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_FOAM_NORMAL4:
				sp.spriteName = "CubeFoam_normal_4";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_FOAM_NORMAL5:
				sp.spriteName = "CubeFoam_normal_5";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_FOAM_NORMAL6:
				sp.spriteName = "CubeFoam_normal_6";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			// The foam grid follows the same naming rule as the candy pots. For example,
			// CUBE_FOAM_4_2 gives CubeFoam_4_2.
			case CUBE_FOAM_1_1:
				sp.spriteName = "CubeFoam_1_1";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_FOAM_1_2:
				sp.spriteName = "CubeFoam_1_2";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_FOAM_1_3:
				sp.spriteName = "CubeFoam_1_3";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_FOAM_1_4:
				sp.spriteName = "CubeFoam_1_4";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_FOAM_1_5:
				sp.spriteName = "CubeFoam_1_5";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_FOAM_1_6:
				sp.spriteName = "CubeFoam_1_6";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_FOAM_2_1:
				sp.spriteName = "CubeFoam_2_1";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_FOAM_2_2:
				sp.spriteName = "CubeFoam_2_2";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_FOAM_2_3:
				sp.spriteName = "CubeFoam_2_3";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_FOAM_2_4:
				sp.spriteName = "CubeFoam_2_4";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_FOAM_2_5:
				sp.spriteName = "CubeFoam_2_5";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_FOAM_2_6:
				sp.spriteName = "CubeFoam_2_6";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_FOAM_3_1:
				sp.spriteName = "CubeFoam_3_1";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_FOAM_3_2:
				sp.spriteName = "CubeFoam_3_2";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_FOAM_3_3:
				sp.spriteName = "CubeFoam_3_3";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_FOAM_3_4:
				sp.spriteName = "CubeFoam_3_4";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_FOAM_3_5:
				sp.spriteName = "CubeFoam_3_5";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_FOAM_3_6:
				sp.spriteName = "CubeFoam_3_6";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_FOAM_4_1:
				sp.spriteName = "CubeFoam_4_1";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_FOAM_4_2:
				sp.spriteName = "CubeFoam_4_2";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_FOAM_4_3:
				sp.spriteName = "CubeFoam_4_3";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_FOAM_4_4:
				sp.spriteName = "CubeFoam_4_4";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_FOAM_4_5:
				sp.spriteName = "CubeFoam_4_5";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_FOAM_4_6:
				sp.spriteName = "CubeFoam_4_6";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_FOAM_5_1:
				sp.spriteName = "CubeFoam_5_1";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_FOAM_5_2:
				sp.spriteName = "CubeFoam_5_2";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_FOAM_5_3:
				sp.spriteName = "CubeFoam_5_3";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_FOAM_5_4:
				sp.spriteName = "CubeFoam_5_4";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_FOAM_5_5:
				sp.spriteName = "CubeFoam_5_5";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_FOAM_5_6:
				sp.spriteName = "CubeFoam_5_6";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_FOAM_6_1:
				sp.spriteName = "CubeFoam_6_1";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_FOAM_6_2:
				sp.spriteName = "CubeFoam_6_2";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_FOAM_6_3:
				sp.spriteName = "CubeFoam_6_3";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_FOAM_6_4:
				sp.spriteName = "CubeFoam_6_4";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_FOAM_6_5:
				sp.spriteName = "CubeFoam_6_5";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_FOAM_6_6:
				sp.spriteName = "CubeFoam_6_6";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			// Only FIX1 and FIX2 append the per-cube random index. For example, an index of 3
			// gives CubeFoam_Fix_3 here and CubeFoam_Fix2_3 for FIX2, the same names that FIX3 and
			// FIX2_3 use directly.
			case CUBE_FOAM_FIX1:
				sp.spriteName = "CubeFoam_Fix_"+_cubeRandomIndex;
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_FOAM_FIX2:
				sp.spriteName = "CubeFoam_Fix2_"+_cubeRandomIndex;
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			// FIX3 to FIX6 use fixed names and do not read the random index.
			case CUBE_FOAM_FIX3:
				sp.spriteName = "CubeFoam_Fix_3";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_FOAM_FIX4:
				sp.spriteName = "CubeFoam_Fix_4";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_FOAM_FIX5:
				sp.spriteName = "CubeFoam_Fix_5";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_FOAM_FIX6:
				sp.spriteName = "CubeFoam_Fix_6";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_FOAM_FIX2_1:
				sp.spriteName = "CubeFoam_Fix2_1";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_FOAM_FIX2_2:
				sp.spriteName = "CubeFoam_Fix2_2";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_FOAM_FIX2_3:
				sp.spriteName = "CubeFoam_Fix2_3";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_FOAM_FIX2_4:
				sp.spriteName = "CubeFoam_Fix2_4";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_FOAM_FIX2_5:
				sp.spriteName = "CubeFoam_Fix2_5";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;
			case CUBE_FOAM_FIX2_6:
				sp.spriteName = "CubeFoam_Fix2_6";
				sp.depth = 15;
				sp.MakePixelPerfect();
				break;

			// From the jewel cases onward, cases set only name and depth and do not call
			// MakePixelPerfect.
			case CUBE_CASE_JEWEL_1:
				sp.spriteName = "caseJewel_1";
				sp.depth = 15;
				break;
			case CUBE_CASE_JEWEL_2:
				sp.spriteName = "caseJewel_2";
				sp.depth = 15;
				break;
			case CUBE_CASE_JEWEL_4:
				sp.spriteName = "caseJewel_4";
				sp.depth = 15;
				break;
			case CUBE_CASE_JEWEL_5:
				sp.spriteName = "caseJewel_5";
				sp.depth = 15;
				break;
			case CUBE_CASE_JEWEL_6:
				sp.spriteName = "caseJewel_6";
				sp.depth = 15;
				break;
			case CUBE_CASE_JEWEL_0:
				sp.spriteName = "caseFull";
				sp.depth = 15;
				break;
			case CUBE_CASE_JEWEL_01:
				sp.spriteName = "caseFull_1";
				sp.depth = 15;
				break;
			case CUBE_CASE_JEWEL_02:
				sp.spriteName = "caseFull_2";
				sp.depth = 15;
				break;
			case CUBE_CASE_JEWEL_04:
				sp.spriteName = "caseFull_4";
				sp.depth = 15;
				break;
			case CUBE_CASE_JEWEL_05:
				sp.spriteName = "caseFull_5";
				sp.depth = 15;
				break;
			case CUBE_CASE_JEWEL_06:
				sp.spriteName = "caseFull_6";
				sp.depth = 15;
				break;
			// The open black hole has a plain sprite and numbered variants 1 to 6, matched by the
			// closed variants that follow.
			case CUBE_BLACK_HOLE:
				sp.spriteName = "blackHole";
				sp.depth = 15;
				break;
			case CUBE_BLACK_HOLE_1:
				sp.spriteName = "blackHole_1";
				sp.depth = 15;
				break;
			case CUBE_BLACK_HOLE_2:
				sp.spriteName = "blackHole_2";
				sp.depth = 15;
				break;
			case CUBE_BLACK_HOLE_3:
				sp.spriteName = "blackHole_3";
				sp.depth = 15;
				break;
			case CUBE_BLACK_HOLE_4:
				sp.spriteName = "blackHole_4";
				sp.depth = 15;
				break;
			case CUBE_BLACK_HOLE_5:
				sp.spriteName = "blackHole_5";
				sp.depth = 15;
				break;
			case CUBE_BLACK_HOLE_6:
				sp.spriteName = "blackHole_6";
				sp.depth = 15;
				break;
			case CUBE_BLACK_HOLE_CLOSE:
				sp.spriteName = "blackHoleClose";
				sp.depth = 15;
				break;
			case CUBE_BLACK_HOLE_CLOSE_1:
				sp.spriteName = "blackHoleClose_1";
				sp.depth = 15;
				break;
			case CUBE_BLACK_HOLE_CLOSE_2:
				sp.spriteName = "blackHoleClose_2";
				sp.depth = 15;
				break;
			case CUBE_BLACK_HOLE_CLOSE_3:
				sp.spriteName = "blackHoleClose_3";
				sp.depth = 15;
				break;
			case CUBE_BLACK_HOLE_CLOSE_4:
				sp.spriteName = "blackHoleClose_4";
				sp.depth = 15;
				break;
			case CUBE_BLACK_HOLE_CLOSE_5:
				sp.spriteName = "blackHoleClose_5";
				sp.depth = 15;
				break;
			case CUBE_BLACK_HOLE_CLOSE_6:
				sp.spriteName = "blackHoleClose_6";
				sp.depth = 15;
				break;
			case CUBE_MINE1:
				sp.spriteName = "mine1";
				sp.depth = 15;
				break;
			case CUBE_MINE2:
				sp.spriteName = "mine2";
				sp.depth = 15;
				break;
			case CUBE_MINE3:
				sp.spriteName = "mine3";
				sp.depth = 15;
				break;
			case CUBE_LIGHT:
				// CubeLightLevel values 0, 1 and 2 pick the off, middle and on sprites. Any other
				// value leaves the previous sprite name in place, though depth is still set to 15.
				if(CubeLightLevel == 0)
                {
                    sp.spriteName = "CubeLightOff";
                }else if(CubeLightLevel == 1)
                {
                    sp.spriteName = "CubeLight1";
                }else if(CubeLightLevel == 2)
                {
                    sp.spriteName = "CubeLightOn";
                }
				sp.depth = 15;
				break;
			case CUBE_SAILBOAT:
				sp.spriteName = "CubeSailBoat";
				sp.depth = 15;
				break;
			case CUBE_DODGE_DARTS:
				sp.spriteName = "CubeDarts";
				sp.depth = 15;
				break;
			case CUBE_DODGE_CROSSBOW:
				sp.spriteName = "CubeCrossBow";
				sp.depth = 15;
				break;
			// The ready crossbow has its own sprite, separate from the plain crossbow case above.
			case CUBE_DODGE_CROSSBOW_READY:
				sp.spriteName = "CubeCrossBowReady";
				sp.depth = 15;
				break;
			case CUBE_DODGE_CARRIAGE:
				sp.spriteName = "CubeCarriage";
				sp.depth = 15;
				break;
			case CUBE_DODGE_ICE_SOURCE:
				sp.spriteName = "CubeSpreadIceSource";
				sp.depth = 15;
				break;
			case CUBE_DODGE_ICE_HEART1:
				sp.spriteName = "CubeIceHeart1";
				sp.depth = 15;
				break;
			case CUBE_DODGE_ICE_HEART2:
				sp.spriteName = "CubeIceHeart2";
				sp.depth = 15;
				break;
			case CUBE_DODGE_ICE_HEART3:
				sp.spriteName = "CubeIceHeart3";
				sp.depth = 15;
				break;
			case CUBE_DODGE_AX:
				sp.spriteName = "CubeAX";
				sp.depth = 15;
				break;
			case CUBE_DRIFTING_BOTTLE:
				// The empty level uses one shared sprite. Half and full splice _driftingBottleType
				// into the name, so a type of 2 gives CubeDriftingBottle_2_Half or
				// CubeDriftingBottle_2_Full. Any level other than empty or half is drawn as full.
				if(_driftingBottleLevel == DRIFTING_BOTTLE_LEVEL_EMPTY)
                {
                    sp.spriteName = "CubeDriftingBottle_Empty";
                }else if(_driftingBottleLevel == DRIFTING_BOTTLE_LEVEL_HALF)
                {
                    sp.spriteName = "CubeDriftingBottle_"+_driftingBottleType+"_Half";
                }else
                {
                    sp.spriteName = "CubeDriftingBottle_"+_driftingBottleType+"_Full";
                }
				sp.depth = 15;
				break;
			case CUBE_DODGE_SNOW_MONSTER1:
				sp.spriteName = "CubeSnowMonster1";
				sp.depth = 15;
				break;
			case CUBE_DODGE_SNOW_MONSTER2:
				sp.spriteName = "CubeSnowMonster2";
				sp.depth = 15;
				break;
			case CUBE_DODGE_SNOW_MONSTER3:
				sp.spriteName = "CubeSnowMonster3";
				sp.depth = 15;
				break;
			// An unmatched type removes the UISprite component. Unity's Destroy takes effect at
			// the end of the frame, so the scale step below still reaches sp.transform in this
			// call.
			default:
				Destroy(sp);
				break;
			}
		}

		// Every non-power type ends here. The sprite is scaled to the engine-wide cube sprite
		// size, replacing any scale from MakePixelPerfect or from earlier calls.
		sp.transform.localScale = new Vector3(GameEngine.GetInstance().GetCubeSpriteWidth(),GameEngine.GetInstance().GetCubeSpriteHeight(),1);
		// Only the first member of the static, pan and bear groups passes this check. Types 2 to 4
		// of those groups keep the normal cube size and stay hidden by alpha.
		if(_typeGJ == CUBE_STATIC_1 || _typeGJ == CUBE_PAN_1 || _typeGJ == CUBE_BEAR_1)
		{
			// Twice the tile width and height replace the cube sprite size set just above. For
			// example, 80-unit tiles give a scale of 160 by 160.
			sp.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth*2,GameEngine.GetInstance().tileHeight*2,1);
			// Places the sprite half a tile along x and y from the cell, for example 40 units each
			// way with 80-unit tiles, so a later call leaves it where it is.
			sp.transform.localPosition = new Vector3(GameEngine.GetInstance().tileWidth/2,GameEngine.GetInstance().tileHeight/2,sp.transform.localPosition.z);
		}
	}

}
