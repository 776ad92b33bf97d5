/*
 * Draws combo and message popups over the power panel, reports whether cubes are still in motion,
 * and searches the visible board for a swap that makes a run of three, storing it as a hint. Board
 * cells are indexed [x, y]: _dataGJ holds type codes and _cubeDataGJ the cube objects, and only
 * ten x-rows from _currentWindowStartRow are searched. CheckIfCanSwitch saves the first move it
 * finds through StoreHint into hintX, hintY and hintDirection, which ShowHint and ShowHintEx read
 * back, so those need a prior successful search. The notify methods raise pending-check flags or
 * start a column fall after single cube events.
 */
using UnityEngine;

public partial class GameEngine : MonoBehaviour
{
    /// <summary>
    /// Shows str as a two-part popup, a background sprite plus a text label, both parented to
    /// _powerPanel. Nothing happens while _gamePlaying is false. str must not be null, since Equals
    /// is called on it.
    /// </summary>
    public void ShowGameText(string str)
    {
        if(!_gamePlaying)
        {
            return;
        }

        Debug.Log("ShowGameText  enter str=" + str);

        // An empty string skips both popups. Any other text, even whitespace, is shown.
        if (!str.Equals(string.Empty))
        {
            {
                // The background uses the same prefab, sprite name, depth and timings as the
                // background layer in ShowComboText, so message banners and combo banners share
                // one backdrop.
                GameObject text = GameObject.Instantiate(victorySpritePrefab) as GameObject;
                text.transform.parent = _powerPanel.transform;
                text.transform.localScale = new Vector3(0, 0, 0);
                // Subtracting the panel's own local position places the popup at (320, 420) in the
                // space of the panel's parent, if the panel is neither scaled nor rotated. Every
                // popup in this file uses this spot and z = -10.
                text.transform.localPosition = new Vector3(320 - _powerPanel.transform.localPosition.x, 420 - _powerPanel.transform.localPosition.y, -10);
                SpriteUpInDownOut1 popup = text.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
                popup.SpriteName = "ComboTextBg";
                // The background gets depth 34, in-offset 1 and LastTime 0.4. The text below gets
                // depth 35, in-offset 80 and LastTime 0.55, so the label sits one depth step above
                // its backdrop.
                popup.Depth = 34;
                popup.InYOffsetPos = 1;
                popup.InTime = 0.4f;
                popup.LastTime = 0.4f;
            }


            {
                // The caption is the caller's string and not a named sprite, so it comes from
                // gameTextPrefab with a LabelUpInDownOut component instead of the sprite popup.
                GameObject text = GameObject.Instantiate(gameTextPrefab) as GameObject;
                text.transform.parent = _powerPanel.transform;
                text.transform.localScale = new Vector3(0, 0, 0);
                text.transform.localPosition = new Vector3(320 - _powerPanel.transform.localPosition.x, 420 - _powerPanel.transform.localPosition.y, -10);
                LabelUpInDownOut popup = text.GetComponent(typeof(LabelUpInDownOut)) as LabelUpInDownOut;
                popup.LabelText = str;
                popup.Depth = 35;
                popup.InYOffsetPos = 80;
                popup.InTime = 0.4f;
                popup.LastTime = 0.55f;
            }

        }
    }

    /// <summary>
    /// Picks a sound and a caption sprite from matchCombo, shows them as a background plus caption
    /// popup, then resets matchCombo to 0. Counts 2 to 5 map to Good, Great, Excellent and Amazing.
    /// A count of 6 and every count above it use the Cute sound with the ComboTextUnblievable
    /// sprite. Example: matchCombo = 4 plays Stage_SE_Excellent, shows ComboTextExcellent and
    /// leaves the count at 0.
    /// </summary>
    public void ShowComboText()
    {
        if (!_gamePlaying)
        {
            return;
        }
        // Counts above 6 are handled before the switch because no case covers them. This branch
        // gives the same output as case 6, then resets and returns.
        if (matchCombo > 6)
        {

            MusicManager.GetInstance().PlaySE((int)MusicManager.Stage_SE_Music.Stage_SE_Cute,100,2);

            {
                GameObject text = GameObject.Instantiate(victorySpritePrefab) as GameObject;
                text.transform.parent = _powerPanel.transform;
                text.transform.localScale = new Vector3(0, 0, 0);
                text.transform.localPosition = new Vector3(320 - _powerPanel.transform.localPosition.x, 420 - _powerPanel.transform.localPosition.y, -10);
                SpriteUpInDownOut1 popup = text.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
                popup.SpriteName = "ComboTextBg";
                popup.Depth = 34;
                popup.InYOffsetPos = 1;
                popup.InTime = 0.4f;
                popup.LastTime = 0.4f;
            }

            {
                // Both layers come from victorySpritePrefab. Only the sprite name, depth 35,
                // in-offset 80 and the longer LastTime set the caption apart from the background.
                GameObject text = GameObject.Instantiate(victorySpritePrefab) as GameObject;
                text.transform.parent = _powerPanel.transform;
                text.transform.localScale = new Vector3(0, 0, 0);
                text.transform.localPosition = new Vector3(320 - _powerPanel.transform.localPosition.x, 420 - _powerPanel.transform.localPosition.y, -10);
                SpriteUpInDownOut1 popup = text.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
                popup.SpriteName = "ComboTextUnblievable";
                popup.Depth = 35;
                popup.InYOffsetPos = 80;
                popup.InTime = 0.4f;
                popup.LastTime = 0.55f;
            }
            matchCombo = 0;
            return;
        }
        switch (matchCombo)
        {
            // A count of 1 shows nothing and does not reset matchCombo, so the next call still
            // sees at least 1. Zero and negative values go to default and are likewise left
            // unchanged.
            case 1:

                break;
            case 2:

                MusicManager.GetInstance().PlaySE((int)MusicManager.Stage_SE_Music.Stage_SE_Good,100,2);
                {
                    GameObject text = GameObject.Instantiate(victorySpritePrefab) as GameObject;
                    text.transform.parent = _powerPanel.transform;
                    text.transform.localScale = new Vector3(0, 0, 0);
                    text.transform.localPosition = new Vector3(320 - _powerPanel.transform.localPosition.x, 420 - _powerPanel.transform.localPosition.y, -10);
                    SpriteUpInDownOut1 popup = text.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
                    popup.SpriteName = "ComboTextBg";
                    popup.Depth = 34;
                    popup.InYOffsetPos = 1;
                    popup.InTime = 0.4f;
                    popup.LastTime = 0.4f;
                }

                {
                    GameObject text = GameObject.Instantiate(victorySpritePrefab) as GameObject;
                    text.transform.parent = _powerPanel.transform;
                    text.transform.localScale = new Vector3(0, 0, 0);
                    text.transform.localPosition = new Vector3(320 - _powerPanel.transform.localPosition.x, 420 - _powerPanel.transform.localPosition.y, -10);
                    SpriteUpInDownOut1 popup = text.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
                    popup.SpriteName = "ComboTextGood";
                    popup.Depth = 35;
                    popup.InYOffsetPos = 80;
                    popup.InTime = 0.4f;
                    popup.LastTime = 0.55f;
                }
                // Every case that shows a popup clears matchCombo afterwards, so one count is
                // never shown twice.
                matchCombo = 0;
                break;
            case 3:

                MusicManager.GetInstance().PlaySE((int)MusicManager.Stage_SE_Music.Stage_SE_greaty,100,2);
                {
                    GameObject text = GameObject.Instantiate(victorySpritePrefab) as GameObject;
                    text.transform.parent = _powerPanel.transform;
                    text.transform.localScale = new Vector3(0, 0, 0);
                    text.transform.localPosition = new Vector3(320 - _powerPanel.transform.localPosition.x, 420 - _powerPanel.transform.localPosition.y, -10);
                    SpriteUpInDownOut1 popup = text.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
                    popup.SpriteName = "ComboTextBg";
                    popup.Depth = 34;
                    popup.InYOffsetPos = 1;
                    popup.InTime = 0.4f;
                    popup.LastTime = 0.4f;
                }

                {
                    GameObject text = GameObject.Instantiate(victorySpritePrefab) as GameObject;
                    text.transform.parent = _powerPanel.transform;
                    text.transform.localScale = new Vector3(0, 0, 0);
                    text.transform.localPosition = new Vector3(320 - _powerPanel.transform.localPosition.x, 420 - _powerPanel.transform.localPosition.y, -10);
                    SpriteUpInDownOut1 popup = text.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
                    popup.SpriteName = "ComboTextGreat";
                    popup.Depth = 35;
                    popup.InYOffsetPos = 80;
                    popup.InTime = 0.4f;
                    popup.LastTime = 0.55f;
                }
                matchCombo = 0;
                break;
            case 4:

                MusicManager.GetInstance().PlaySE((int)MusicManager.Stage_SE_Music.Stage_SE_Excellent,100,2);
                {
                    GameObject text = GameObject.Instantiate(victorySpritePrefab) as GameObject;
                    text.transform.parent = _powerPanel.transform;
                    text.transform.localScale = new Vector3(0, 0, 0);
                    text.transform.localPosition = new Vector3(320 - _powerPanel.transform.localPosition.x, 420 - _powerPanel.transform.localPosition.y, -10);
                    SpriteUpInDownOut1 popup = text.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
                    popup.SpriteName = "ComboTextBg";
                    popup.Depth = 34;
                    popup.InYOffsetPos = 1;
                    popup.InTime = 0.4f;
                    popup.LastTime = 0.4f;
                }

                {
                    GameObject text = GameObject.Instantiate(victorySpritePrefab) as GameObject;
                    text.transform.parent = _powerPanel.transform;
                    text.transform.localScale = new Vector3(0, 0, 0);
                    text.transform.localPosition = new Vector3(320 - _powerPanel.transform.localPosition.x, 420 - _powerPanel.transform.localPosition.y, -10);
                    SpriteUpInDownOut1 popup = text.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
                    popup.SpriteName = "ComboTextExcellent";
                    popup.Depth = 35;
                    popup.InYOffsetPos = 80;
                    popup.InTime = 0.4f;
                    popup.LastTime = 0.55f;
                }
                matchCombo = 0;
                break;
            case 5:

                MusicManager.GetInstance().PlaySE((int)MusicManager.Stage_SE_Music.Stage_SE_Amazing,100,2);
                {
                    GameObject text = GameObject.Instantiate(victorySpritePrefab) as GameObject;
                    text.transform.parent = _powerPanel.transform;
                    text.transform.localScale = new Vector3(0, 0, 0);
                    text.transform.localPosition = new Vector3(320 - _powerPanel.transform.localPosition.x, 420 - _powerPanel.transform.localPosition.y, -10);
                    SpriteUpInDownOut1 popup = text.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
                    popup.SpriteName = "ComboTextBg";
                    popup.Depth = 34;
                    popup.InYOffsetPos = 1;
                    popup.InTime = 0.4f;
                    popup.LastTime = 0.4f;
                }

                {
                    GameObject text = GameObject.Instantiate(victorySpritePrefab) as GameObject;
                    text.transform.parent = _powerPanel.transform;
                    text.transform.localScale = new Vector3(0, 0, 0);
                    text.transform.localPosition = new Vector3(320 - _powerPanel.transform.localPosition.x, 420 - _powerPanel.transform.localPosition.y, -10);
                    SpriteUpInDownOut1 popup = text.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
                    popup.SpriteName = "ComboTextAmazing";
                    popup.Depth = 35;
                    popup.InYOffsetPos = 80;
                    popup.InTime = 0.4f;
                    popup.LastTime = 0.55f;
                }
                matchCombo = 0;
                break;
            case 6:

                MusicManager.GetInstance().PlaySE((int)MusicManager.Stage_SE_Music.Stage_SE_Cute,100,2);
                {
                    GameObject text = GameObject.Instantiate(victorySpritePrefab) as GameObject;
                    text.transform.parent = _powerPanel.transform;
                    text.transform.localScale = new Vector3(0, 0, 0);
                    text.transform.localPosition = new Vector3(320 - _powerPanel.transform.localPosition.x, 420 - _powerPanel.transform.localPosition.y, -10);
                    SpriteUpInDownOut1 popup = text.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
                    popup.SpriteName = "ComboTextBg";
                    popup.Depth = 34;
                    popup.InYOffsetPos = 1;
                    popup.InTime = 0.4f;
                    popup.LastTime = 0.4f;
                }

                {
                    GameObject text = GameObject.Instantiate(victorySpritePrefab) as GameObject;
                    text.transform.parent = _powerPanel.transform;
                    text.transform.localScale = new Vector3(0, 0, 0);
                    text.transform.localPosition = new Vector3(320 - _powerPanel.transform.localPosition.x, 420 - _powerPanel.transform.localPosition.y, -10);
                    SpriteUpInDownOut1 popup = text.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
                    popup.SpriteName = "ComboTextUnblievable";
                    popup.Depth = 35;
                    popup.InYOffsetPos = 80;
                    popup.InTime = 0.4f;
                    popup.LastTime = 0.55f;
                }
                matchCombo = 0;
                break;
            default:

                break;
        }


    }

    /// <summary>
    /// Calls TrappedRefill on each cube in allCubes whose Trapped flag is set. Untrapped cubes are
    /// not touched. Every entry in allCubes is expected to carry a GameCube, since the GetComponent
    /// result is used directly.
    /// </summary>
    public void ResetCubesOutputNums()
    {
        foreach (GameObject cube in allCubes)
        {
            GameCube cubeScript = cube.GetComponent(typeof(GameCube)) as GameCube;
            if (cubeScript.Trapped)
            {
                cubeScript.TrappedRefill();
            }
        }
    }

    /// <summary>
    /// Plain accessor for the flyingBossBullet counter. BossAttacking below is derived from it.
    /// </summary>
    public int FlyingBossBullet
    {
        get { return flyingBossBullet; }
        set { flyingBossBullet = value; }
    }

    /// <summary>
    /// True only while flyingBossBullet is positive. Zero or a negative count both read as not
    /// attacking.
    /// </summary>
    public bool BossAttacking
    {
        get
        {
            return flyingBossBullet > 0;
        }
    }

    /// <summary>
    /// Tests whether a cube of the given type placed at (xCo, yCo) would complete a run of three or
    /// more along x or along y. The cell itself always counts as 1 whatever it holds, and each
    /// direction adds the unbroken matching cells next to it, as reported by IsCubeOfType. The x
    /// scans are bounded by the ten-row window and the y scans by colum. A cell outside either
    /// range returns false at once.
    /// </summary>
    private bool CheckIfCanSwitchSingleEx(int xCo, int yCo, int type, GameObject cube)
    {
        int runLength;
        int l;
        bool res = false;

        if (xCo < _currentWindowStartRow || xCo >= _currentWindowStartRow + 10)
        {
            return res;
        }
        if (yCo < 0 || yCo >= colum)
        {
            return res;
        }

        // Example: with (5, 3) and (6, 3) of the type, and (3, 3) and (7, 3) not, checking (4, 3)
        // starts at 1, adds 0 from the lower scan and 2 from the upper scan, reaches 3, and so
        // sets res to true.
        runLength = 1;
        for (l = xCo - 1; l >= _currentWindowStartRow; l--)
        {
            if (IsCubeOfType(l, yCo, type))
            {
                runLength++;
            }
            else
            {
                // Setting l to -1 ends the lower scan at the first non-matching cell, because
                // after the decrement l is below any start row of 0 or more.
                l = -1;
            }
        }

        for (l = xCo + 1; l < _currentWindowStartRow + 10; l++)
        {
            if (IsCubeOfType(l, yCo, type))
            {
                runLength++;
            }
            else
            {
                // Setting l to 100 ends the upper scan, because after the increment 101 is past
                // the bound as long as _currentWindowStartRow + 10 is at most 101.
                l = 100;
            }
        }

        //消除  三个除以上
        if (runLength >= 3)
        {
            res = true;
        }

        // The y count starts over at 1 and is never added to the x count. An L shape of two cells
        // plus two cells therefore does not make a match.
        runLength = 1;
        for (l = yCo - 1; l >= 0; l--)
        {
            if (IsCubeOfType(xCo, l, type))
            {
                runLength++;
            }
            else
            {
                l = -1;
            }
        }

        for (l = yCo + 1; l < colum; l++)
        {
            if (IsCubeOfType(xCo, l, type))
            {
                runLength++;
            }
            else
            {
                // The same sentinel exit as above, which holds while colum is at most 101.
                l = 100;
            }
        }

        // Either direction reaching three is enough, and once res is true nothing sets it back to
        // false.
        if (runLength >= 3)
        {
            res = true;
        }

        return res;
    }

    /// <summary>
    /// Same run test as CheckIfCanSwitchSingleEx, but it uses IsCubeOfType2. It also rejects an
    /// empty cell, a non-draggable cube, a diamond cube and a key cube at (xCo, yCo) before
    /// counting.
    /// </summary>
    private bool CheckIfCanSwitchSingle(int xCo, int yCo, int type)
    {
        // CheckIfCanSwitch calls this with the neighbour's coordinates and the moving cube's code,
        // while _dataGJ already holds the simulated swap. So (xCo, yCo) is the cell the moving
        // cube would land in, and the cube checks below apply to the neighbour it would displace.
        int runLength;
        int l;
        bool res = false;
        // debug is a local constant false, so none of the Debug.Log calls in this method run. Set
        // it to true to trace each of the four scans.
        bool debug = false;

        if (debug)
        {
            Debug.Log("CheckIfCanSwitchSingle  [" + xCo + "," + yCo + "] type=" + type);
        }

        // Codes 111, 136, 161 and 186 are folded to 1, 2, 3 and 5 before any comparison. Every
        // other type is compared exactly as passed in.
        if (type == 111)
        {
            type = 1;
        }
        if (type == 136)
        {
            type = 2;
        }
        if (type == 161)
        {
            type = 3;
        }
        if (type == 186)
        {
            type = 5;
        }

        if (debug)
        {
            Debug.Log("CheckIfCanSwitchSingle  [" + xCo + "," + yCo + "] after type=" + type);
        }

        // These are the same window and column bounds as in CheckIfCanSwitchSingleEx. A landing
        // cell outside the ten visible rows never counts, so the x+1 test for the top window row
        // in CheckIfCanSwitch always fails.
        if (xCo < _currentWindowStartRow || xCo >= _currentWindowStartRow + 10)
        {
            if (debug)
            {
                Debug.Log("CheckIfCanSwitchSingle  [" + xCo + "," + yCo + "]  x out window");
            }
            return res;
        }

        if (yCo < 0 || yCo >= colum)
        {
            if (debug)
            {
                Debug.Log("CheckIfCanSwitchSingle  [" + xCo + "," + yCo + "]  y out window");
            }
            return res;
        }

        // With no cube object in the landing cell there is nothing to swap with, so no match is
        // reported.
        if (_cubeDataGJ[xCo, yCo] == null)
        {
            return res;
        }

        GameCube cubeScript = _cubeDataGJ[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;

        // A non-draggable, diamond or key cube in the landing cell rules the move out before any
        // run is counted.
        if (cubeScript.IsNonDraggableCube())
        {
            return res;
        }

        {
            if (cubeScript.IsDiamondCube())
            {
                return res;
            }

            if (cubeScript.IsKeyCube())
            {
                return res;
            }

        }

        // From here the four scans work like those in CheckIfCanSwitchSingleEx, but they compare
        // through IsCubeOfType2. The -1 and 100 sentinels end each loop in the same way.
        runLength = 1;
        for (l = xCo - 1; l >= _currentWindowStartRow; l--)
        {
            if (IsCubeOfType2(l, yCo, type))
            {
                if (debug)
                {
                    Debug.Log("CheckIfCanSwitchSingle  1  [" + l + "," + yCo + "].type=" + _dataGJ[l, yCo]);
                }
                runLength++;
            }
            else
            {
                l = -1;
            }
        }

        for (l = xCo + 1; l < _currentWindowStartRow + 10; l++)
        {
            if (IsCubeOfType2(l, yCo, type))
            {
                if (debug)
                {
                    Debug.Log("CheckIfCanSwitchSingle  2  [" + l + "," + yCo + "].type=" + _dataGJ[l, yCo]);
                }
                runLength++;
            }
            else
            {
                l = 100;
            }
        }

        //消除  三个除以上
        if (runLength >= 3)
        {
            res = true;
        }

        // The y scans cover the whole column range from 0 to colum - 1, not a window.
        runLength = 1;
        for (l = yCo - 1; l >= 0; l--)
        {
            if (IsCubeOfType2(xCo, l, type))
            {
                if (debug)
                {
                    Debug.Log("CheckIfCanSwitchSingle  3  [" + xCo + "," + l + "].type=" + _dataGJ[xCo, l]);
                }
                runLength++;
            }
            else
            {
                l = -1;
            }
        }

        for (l = yCo + 1; l < colum; l++)
        {
            if (IsCubeOfType2(xCo, l, type))
            {
                if (debug)
                {
                    Debug.Log("CheckIfCanSwitchSingle   4 [" + xCo + "," + l + "].type=" + _dataGJ[xCo, l]);
                }
                runLength++;
            }
            else
            {
                l = 100;
            }
        }

        if (runLength >= 3)
        {
            res = true;
        }

        return res;
    }

    /// <summary>
    /// True while _powerFlyNum is above zero.
    /// </summary>
    private bool HavePowerSplashing()
    {
        return _powerFlyNum > 0;
    }

    /// <summary>
    /// Works like HaveMovingCubesEx, except that a bug cube that is moving, being destroyed or
    /// falling is ignored. Only other cubes, or the destroying and reinit states, make this true.
    /// </summary>
    public bool HaveMovingCubesExBug()
    {
        if (DestroyingCubes)
        {
            return true;
        }

        if (IsGameReiniting())
        {
            return true;
        }

        {
            int i, j;
            // Rows run from _currentWindowStartRow to row - 1, so cells past the ten-row window
            // are included. Rows before the window start are not checked.
            for (i = _currentWindowStartRow; i < row; i++)
                for (j = 0; j < colum; j++)
                {
                    if (cubesTypeReflection[i, j] > 0)
                    {

                        if (cubesScriptReflection[i, j] != null && (cubesScriptReflection[i, j].IsMoving() || cubesScriptReflection[i, j].IsDestroying() || cubesScriptReflection[i, j].IsFalling()))
                        {
                            if (!cubesScriptReflection[i, j].IsBugCube())
                            {
                                return true;
                            }
                        }
                    }
                }
        }

        return false;
    }

    /// <summary>
    /// True while cubes are being destroyed, while the game is reinitialising, or while any cell
    /// with a positive code in cubesTypeReflection has a script reporting moving, destroying or
    /// falling. A cell whose script entry is null counts as still.
    /// </summary>
    public bool HaveMovingCubesEx()
    {
        if (DestroyingCubes)
        {
            return true;
        }

        if (IsGameReiniting())
        {
            return true;
        }

        {
            int i, j;
            for (i = _currentWindowStartRow; i < row; i++)
                for (j = 0; j < colum; j++)
                {
                    if (cubesTypeReflection[i, j] > 0)
                    {

                        if (cubesScriptReflection[i, j] != null && (cubesScriptReflection[i, j].IsMoving() || cubesScriptReflection[i, j].IsDestroying() || cubesScriptReflection[i, j].IsFalling()))
                        {
                            return true;
                        }
                    }
                }
        }

        return false;
    }

    /// <summary>
    /// Gives the same result as HaveMovingCubesEx. The local debugFlag, left false, would only add
    /// logs naming which state made the result true. CheckIfCanSwitch uses this version.
    /// </summary>
    public bool HaveMovingCubes()
    {
        bool debugFlag = false;

        if (DestroyingCubes)
        {
            if (debugFlag)
            {
                Debug.Log("HaveMovingCubes  DestroyingCubes  ");
            }
            return true;
        }

        if (IsGameReiniting())
        {
            if (debugFlag)
            {
                Debug.Log("HaveMovingCubes  IsGameReiniting  ");
            }
            return true;
        }

        {
            int i, j;
            for (i = _currentWindowStartRow; i < row; i++)
                for (j = 0; j < colum; j++)
                {
                    if (cubesTypeReflection[i, j] > 0)
                    {

                        if (cubesScriptReflection[i, j] != null && (cubesScriptReflection[i, j].IsMoving() || cubesScriptReflection[i, j].IsDestroying() || cubesScriptReflection[i, j].IsFalling()))
                        {
                            if (debugFlag)
                            {
                                if (cubesScriptReflection[i, j].IsMoving())
                                {
                                    Debug.Log("HaveMovingCubes   [" + i + "," + j + "] is moving");
                                }
                                if (cubesScriptReflection[i, j].IsDestroying())
                                {
                                    Debug.Log("HaveMovingCubes   [" + i + "," + j + "]  IsDestroying");
                                }
                                if (cubesScriptReflection[i, j].IsFalling())
                                {
                                    Debug.Log("HaveMovingCubes   [" + i + "," + j + "] is IsFalling");
                                }
                            }
                            return true;
                        }
                    }
                }
        }

        return false;
    }

    /// <summary>
    /// Shows the stored hint through HintWithDirection on the origin cube and returns true. It
    /// returns false when hintX or hintY is off the board, when that cell's code in
    /// cubesTypeReflection is not positive, or when the direction points off the board. All bounds
    /// here are the whole grid, not the visible window.
    /// </summary>
    public bool ShowHintEx()
    {
        if (hintX < 0 || hintX >= row)
        {
            return false;
        }
        if (hintY < 0 || hintY >= colum)
        {
            return false;
        }
        if (cubesTypeReflection[hintX, hintY] <= 0)
        {
            return false;
        }
        // Any direction other than 1 to 4 falls back to the y+1 neighbour, the same as direction
        // 2. Example: hintX = 0 with direction 4 gives newX = -1, so the method returns false and
        // shows nothing.
        int newX = hintX, newY = hintY + 1;
        switch (hintDirection)
        {
            case 4:
                newX = hintX - 1;
                newY = hintY;
                break;
            case 3:
                newX = hintX + 1;
                newY = hintY;
                break;
            case 1:
                newX = hintX;
                newY = hintY - 1;
                break;
            case 2:
                newX = hintX;
                newY = hintY + 1;
                break;
        }
        if (newX < 0 || newX >= row)
        {
            return false;
        }
        if (newY < 0 || newY >= colum)
        {
            return false;
        }

        // Only the origin cube is told. The neighbour was computed just for the bounds check.
        cubesScriptReflection[hintX, hintY].HintWithDirection(hintDirection);
        return true;
    }

    /// <summary>
    /// Hands both cells of the stored hint to GameHint as {hintX, hintY, newX, newY}, using the
    /// same direction mapping as ShowHintEx. Nothing is checked here, so it relies on hint fields
    /// set by a successful CheckIfCanSwitch. Example: hint (4, 2) with direction 3 sends {4, 2, 5,
    /// 2}.
    /// </summary>
    public void ShowHint()
    {
        int newX = hintX, newY = hintY + 1;
        switch (hintDirection)
        {
            case 4:
                newX = hintX - 1;
                newY = hintY;
                break;
            case 3:
                newX = hintX + 1;
                newY = hintY;
                break;
            case 1:
                newX = hintX;
                newY = hintY - 1;
                break;
            case 2:
                newX = hintX;
                newY = hintY + 1;
                break;
        }
        int[] hintCubes = { hintX, hintY, newX, newY };
        GameHint.GetInstance().Show(hintCubes);
    }

    /// <summary>
    /// Overwrites all three hint fields together. _hintValid is set by each caller in
    /// CheckIfCanSwitch, not here.
    /// </summary>
    private void StoreHint(int x, int y, int direction)
    {
        hintX = x;
        hintY = y;
        hintDirection = direction;
    }

    /// <summary>
    /// True only for an in-bounds cell that has a positive code in _dataGJ and a cube object, and
    /// whose cube is neither trapped nor chained. The bounds are the whole grid, not the visible
    /// window.
    /// </summary>
    private bool CanMovingCube(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row)
        {
            return false;
        }
        if (yCo < 0 || yCo >= colum)
        {
            return false;
        }

        if (_dataGJ[xCo, yCo] <= 0)
        {
            return false;
        }

        if (_cubeDataGJ[xCo, yCo] == null)
        {
            return false;
        }

        GameCube cubeScript = _cubeDataGJ[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;

        if (cubeScript.Trapped)
            return false;

        if (IsCubeChained(xCo, yCo))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Searches the visible window for the first swap of a cube with one of its four neighbours
    /// that makes a run of three. It stores that swap with StoreHint, sets _hintValid and returns
    /// true. While the board is busy (splashing, still initialising, scrolling, time stopped, cubes
    /// being destroyed or in motion) it returns true without searching. False therefore comes only
    /// from a full scan of a settled board that found no move.
    /// </summary>
    private bool CheckIfCanSwitch()
    {
        int i, j, temp;
        bool debugFlag = false;

        if (debugFlag)
        {
            Debug.Log("CheckIfCanSwitch  enter");
        }

        if (Splashing)
        {
            if (debugFlag)
            {
                Debug.Log("CheckIfCanSwitch  splashing");
            }
            return true;
        }

        if (!gameInitFinished)
        {
            if (debugFlag)
            {
                Debug.Log("CheckIfCanSwitch  !gameInitFinished");
            }
            return true;
        }

        if (InState(GAME_STATE_INIT))
        {
            if (debugFlag)
            {
                Debug.Log("CheckIfCanSwitch  GAME_STATE_INIT");
            }
            return true;
        }

        if (IsViewWindowMoving())
        {
            if (debugFlag)
            {
                Debug.Log("CheckIfCanSwitch  IsViewWindowMoving");
            }
            return true;
        }

        if (!GameTimePlaying())
        {
            if (debugFlag)
            {
                Debug.Log("CheckIfCanSwitch  !GameTimePlaying");
            }
            return true;
        }

        if (destroyingCubesFlag)
        {
            if (debugFlag)
            {
                Debug.Log("CheckIfCanSwitch  DestroyingCubes");
            }
            return true;
        }

        if (IsViewWindowMoving())
        {
            if (debugFlag)
            {
                Debug.Log("CheckIfCanSwitch  IsViewWindowMoving");
            }
            return true;
        }

        if (HaveMovingCubes())
        {
            if (debugFlag)
            {
                Debug.Log("CheckIfCanSwitch  have moving cubes");
            }
            return true;
        }

        // Cells are tried by x, then by y. Neighbours are tried in the order x-1, x+1, y-1, y+1,
        // so the stored hint is the first hit in that order.
        for (i = _currentWindowStartRow; i < _currentWindowStartRow + 10 && i < row; i++)
        {
            for (j = 0; j < colum; j++)
            {

                if (debugFlag)
                {
                    Debug.Log("[" + i + "," + j + "] loop once");
                }

                // Walls, blank cells and mushroom, foam, fixed-foam and hat cubes are never tried
                // as the moving cube.
                if (
                        StageManager.GetInstance().BackgroundBlockWall(i, j)
                        || StageManager.GetInstance().BackgroundBlockBlankNoCube(i, j)
                        || IsCubeMushroom(i, j)
                        || IsCubeFoam(i, j)
                        || IsCubeFoamFix(i, j)
                        || IsCubeHat(i, j)
                   )
                {
                    continue;
                }

                if (_cubeDataGJ[i, j] == null)
                {
                    continue;
                }

                GameCube cubeScript = _cubeDataGJ[i, j].GetComponent(typeof(GameCube)) as GameCube;

                if (cubeScript.IsNonClickableCube())
                {
                    continue;
                }

                if (cubeScript.IsChained())
                {
                    continue;
                }

                int tempType = cubeScript.GetCubeType();

                if (debugFlag)
                {
                    Debug.Log("CheckIfCanSwitch  temp=" + _dataGJ[i, j]);
                }

                // temp keeps the moving cube's code. Each test below writes a neighbour's code
                // into (i, j) to simulate the swap and writes temp back before the next test or
                // any return, so _dataGJ is left unchanged on every exit.
                temp = _dataGJ[i, j];

                // The x-1 neighbour must still lie inside the window. With that neighbour's code
                // now in (i, j), CheckIfCanSwitchSingle asks whether temp at (i-1, j) would make a
                // run, so any scan that reads _dataGJ through (i, j) sees the swapped value. Only
                // the moving cube's side of the swap is tested. The other side is tested when the
                // loop reaches the neighbour as the moving cube, if that cell passes the skip
                // tests.
                if (i >= 1 + _currentWindowStartRow)
                {
                    _dataGJ[i, j] = _dataGJ[i - 1, j];
                    if (debugFlag)
                    {
                        Debug.Log("CheckIfCanSwitch 1  _dataGJ[i,j]=" + _dataGJ[i, j]);
                    }
                    if (!IsCubeChained(i - 1, j)
                            &&
                            !StageManager.GetInstance().BackgroundBlockWall(i - 1, j)
                             && !IsCubeMushroom(i - 1, j)
                            && _cubeDataGJ[i - 1, j] != null
                            &&
                            CheckIfCanSwitchSingle(i - 1, j, temp))
                    {
                        if (debugFlag)
                        {
                            Debug.Log("CheckIfCanSwitch 1  i=" + i + ",j=" + j + " - DOWN");
                        }
                        _dataGJ[i, j] = temp;
                        // Direction 4 marks the x-1 neighbour. ShowHint and ShowHintEx map 4, 3, 1
                        // and 2 back to x-1, x+1, y-1 and y+1.
                        StoreHint(i, j, 4);
                        _hintValid = true;
                        return true;
                    }
                }
                _dataGJ[i, j] = temp;

                // The x+1 test bounds i only by row. For the top window row the landing cell lies
                // outside the window, and CheckIfCanSwitchSingle rejects it.
                if (i < row - 1)
                {
                    _dataGJ[i, j] = _dataGJ[i + 1, j];
                    if (debugFlag)
                    {
                        Debug.Log("CheckIfCanSwitch  3  _dataGJ[i,j]=" + _dataGJ[i, j]);
                    }
                    if (!IsCubeChained(i + 1, j)
                            &&
                            !StageManager.GetInstance().BackgroundBlockWall(i + 1, j)
                             && !IsCubeMushroom(i + 1, j)
                            && _cubeDataGJ[i + 1, j] != null
                            &&
                            CheckIfCanSwitchSingle(i + 1, j, temp))
                    {
                        if (debugFlag)
                        {
                            Debug.Log("CheckIfCanSwitch 3  i=" + i + ",j=" + j + " - UP");
                        }
                        _dataGJ[i, j] = temp;
                        StoreHint(i, j, 3);
                        _hintValid = true;
                        return true;
                    }
                }
                _dataGJ[i, j] = temp;

                // The y-1 test needs only j >= 1, since the y range is the whole column span.
                if (j >= 1)
                {
                    _dataGJ[i, j] = _dataGJ[i, j - 1];
                    if (debugFlag)
                    {
                        Debug.Log("CheckIfCanSwitch  5  _dataGJ[i,j]=" + _dataGJ[i, j]);
                    }
                    if (!IsCubeChained(i, j - 1)
                            &&
                            !StageManager.GetInstance().BackgroundBlockWall(i, j - 1)
                             && !IsCubeMushroom(i, j - 1)
                            && _cubeDataGJ[i, j - 1] != null
                            &&
                            CheckIfCanSwitchSingle(i, j - 1, temp))
                    {
                        if (debugFlag)
                        {
                            Debug.Log("CheckIfCanSwitch 5  i=" + i + ",j=" + j + " - LEFT");
                        }
                        _dataGJ[i, j] = temp;
                        StoreHint(i, j, 1);
                        _hintValid = true;
                        return true;
                    }
                }
                // A cube next to an empty (code 0), non-wall cell at y-1 also counts as having a
                // move, so this returns a hint even though no run is formed.
                if (j >= 1 && _dataGJ[i, j - 1] == 0 && !StageManager.GetInstance().BackgroundBlockWall(i, j - 1))
                {
                    _dataGJ[i, j] = temp;
                    StoreHint(i, j, 1);
                    _hintValid = true;
                    return true;
                }
                _dataGJ[i, j] = temp;

                if (j < colum - 1)
                {
                    _dataGJ[i, j] = _dataGJ[i, j + 1];
                    if (debugFlag)
                    {
                        Debug.Log("CheckIfCanSwitch  7  _dataGJ[i,j]=" + _dataGJ[i, j]);
                    }
                    if (!IsCubeChained(i, j + 1)
                            &&
                            !StageManager.GetInstance().BackgroundBlockWall(i, j + 1)
                             && !IsCubeMushroom(i, j + 1)
                            && _cubeDataGJ[i, j + 1] != null
                            &&
                            CheckIfCanSwitchSingle(i, j + 1, temp))
                    {
                        if (debugFlag)
                        {
                            Debug.Log("CheckIfCanSwitch 7  i=" + i + ",j=" + j + " - RIGHT  ");
                        }
                        _dataGJ[i, j] = temp;
                        StoreHint(i, j, 2);
                        _hintValid = true;
                        return true;
                    }
                }
                // Same sideways rule for the right-hand side.
                if (j < colum - 1 && _dataGJ[i, j + 1] == 0 && !StageManager.GetInstance().BackgroundBlockWall(i, j + 1))
                {
                    _dataGJ[i, j] = temp;
                    StoreHint(i, j, 2);
                    _hintValid = true;
                    return true;
                }
                _dataGJ[i, j] = temp;

            }
        }
        // No cell in the window offered a matching swap or a sideways move into an empty cell. The
        // hint fields and _hintValid are left as they were.
        return false;
    }

    /// <summary>
    /// Logs the code and the cube object of every row in column c, so one column can be traced by
    /// hand.
    /// </summary>
    private void DebugColum(int c)
    {
        int i;
        for (i = 0; i < row; i++)
        {
            Debug.Log("_dataGJ[" + i + "," + c + "]=" + _dataGJ[i, c]);
            Debug.Log("_cubeDataGJ[" + i + "," + c + "]=" + _cubeDataGJ[i, c]);
        }
    }

    /// <summary>
    /// Only raises _pendingCheckEmpty and restarts its frame counter at 0. The empty-cell check
    /// itself is deferred, not run here.
    /// </summary>
    public void NotifyCubeArrowMoveFinish(int xCo, int yCo, GameCube cubeScript)
    {
        _pendingCheckEmpty = true;
        _pendingCheckEmptyFrameIndex = 0;
    }

    /// <summary>
    /// Reacts to an event on the cube at (xCo, yCo). A fixed cube only sets
    /// _pendingCheckIfCanSwitch and restarts its frame counter. Otherwise the cube's own cell is
    /// cleared and a fall is started, but only if the x-1 cell inside the window has code 0, is not
    /// a wall, is not fixed and is not reported by HaveCubeWithTarget. In every other case
    /// CheckEmptyCubeSlide handles the gaps.
    /// </summary>
    public void NotifyCubeNMusked(int xCo, int yCo, GameCube cubeScript)
    {
        if (cubeScript.IsFixedCube())
        {
            _pendingCheckIfCanSwitch = true;
            _pendingCheckFrameIndex = 0;
            return;
        }

        // xCo must be greater than the window start so that xCo - 1 is still inside the window. A
        // cube on the first window row never takes this branch.
        if (xCo > _currentWindowStartRow && !StageManager.GetInstance().BackgroundBlockWall(xCo - 1, yCo) && !IsCubeFixed(xCo - 1, yCo) && !HaveCubeWithTarget(xCo - 1, yCo) && _dataGJ[xCo - 1, yCo] == 0)
        {
            // The cube's own cell is marked empty in _dataGJ before the fall pass, so the data
            // grid no longer holds it at xCo.
            _dataGJ[xCo, yCo] = 0;
            // down check
            int downLevel = 0;
            // Walks from xCo - 1 toward the window start and calls FallOneLevel for each
            // consecutive free cell. It stops at the first cell that is filled, a wall, fixed or
            // reported by HaveCubeWithTarget. Example: with the window at 0 and xCo = 5, if cells
            // 4 and 3 are free and cell 2 is filled, FallOneLevel runs for 4 and then 3.
            for (int i = xCo - 1; i >= _currentWindowStartRow; i--)
            {
                if (_dataGJ[i, yCo] == 0 && !StageManager.GetInstance().BackgroundBlockWall(i, yCo) && !IsCubeFixed(i, yCo) && !HaveCubeWithTarget(i, yCo))
                {
                    downLevel++;
                    FallOneLevel(i, yCo);
                }
                else
                {
                    break;
                }
            }
        }
        else
        {
            // Reached when xCo is the first window row or the x-1 cell is not free. The empty-cell
            // slide check takes over from there.
            CheckEmptyCubeSlide();
        }
    }
}
