/*
 * Drives one grid cube frame by frame. Update first runs cosmetic animations, the colour-swap fade
 * and the bomb-counter fade. It then passes a series of engine-wide busy checks that return early,
 * and only after those does it run queued destroy, slide and fall steps, the re-init flight and
 * movement toward the cube's grid cell. The Sniff* starters each stop any running squash
 * animation, store a numeric code in _sniff and reset their own counters; CheckSniff runs at the
 * end of Update or on the early returns that call it. Progress is reported to the GameEngine
 * singleton through notify calls and by decrementing shared counters such as CubeColorChangingNum
 * and CubeArrowMovingNum.
 */
using UnityEngine;
/// <summary>
/// 游戏方块脚本
/// </summary>
public partial class GameCube : MonoBehaviour
{
    /// <summary>
    /// Order matters here: everything above the pause check, including the animation updates, the
    /// colour fade, the bomb label and _powerFrameIndex, runs even while the game is paused or the
    /// engine is busy. Movement and destroy logic only run once every gate below has been passed.
    /// </summary>
    void Update()
    {
        // Rotation speed grows with BlackHoleSize in degrees per second; for example, a size of 2
        // gives 30 degrees per second around the z axis.
        if(IsBlackHole() && BlackHoleSize > 0)
        {
            _cubeBackgroundSprite.transform.Rotate(new Vector3(0, 0, 1), 15 * BlackHoleSize * Time.deltaTime);
        }

        if (testCube && testLabel != null)
        {
            // Debug text for test cubes: the grid coordinates in brackets, followed by the _moving
            // flag.
            testLabel.text = "[" +gridX + "," + gridY + "]" + _moving;
        }

        // These per-type animation updates are called unconditionally every frame, before any
        // pause or busy gate.
        UpdateSpreadIceAnim();
        UpdateWasherAnim();
        UpdateBowlingAnim();
        UpdateBearAnim();
        UpdateSpiderAnim(); //蜘蛛指向动画 
        UpdatePanAnim();
        UpdateUFO2Anim();
        UpdateEggyPotAnim();
        UpdateWindmillAnim();
        UpdatePiggyAnim();
        UpdateCarriageAnim();
        UpdateBallSpotAnim();

        UpdateHintSniff();

        UpdateDragHighlightScale();

        UpdateMuskMove();

        UpdateFlowerRotate();
        
        //收集砖头板块的换色板块
        if (_colorTypeChanging)
        {
            // Two-phase swap. Alpha drops by 0.1 per frame, so it takes about ten frames from 1 to
            // 0. The type is swapped at zero and alpha then climbs back by 0.1 per frame. The
            // steps are per frame, not per second.
            if (_colorTypeChangingDownFlag)
            {
                _cubeBackgroundSprite.alpha = _cubeBackgroundSprite.alpha -  0.1f;
                if (_cubeBackgroundSprite.alpha <= 0f)
                {
                    // A new colour is chosen only while the type lies in the plain colour range.
                    // The int overload of Random.Range excludes its maximum, so the +1 makes the
                    // range 1.._cubeTypeCount inclusive (a count of 5 gives 1..5). The new colour
                    // may equal the old one.
                    if (_typeGJ <= GameEngine.GetInstance()._cubeTypeCount)
                    {
                        _typeGJ = Random.Range(1, GameEngine.GetInstance()._cubeTypeCount + 1);
                        _colorTypeChangedFlag = true;
                        SetCubeType(_typeGJ, false);
                    }
                    // Clearing the down flag switches the next frames to the fade-in branch,
                    // whether or not the type was swapped.
                    _colorTypeChangingDownFlag = false;
                }
            }
            else
            {
                _cubeBackgroundSprite.alpha = _cubeBackgroundSprite.alpha + 0.1f;
                if (_cubeBackgroundSprite.alpha >= 1f)
                {
                    // CubeColorChangingNum drops once for every finished fade.
                    // CubeColorTypeChangingNum drops only when a type was actually swapped, and
                    // that is also the moment the engine is told the new type and asked to recheck
                    // possible switches.
                    _colorTypeChanging = false;
                    GameEngine.GetInstance().CubeColorChangingNum = GameEngine.GetInstance().CubeColorChangingNum -1;
                    _colorTypeChangingDownFlag = false;
                    if (_colorTypeChangedFlag)
                    {
                        GameEngine.GetInstance().NotifyCubeTypeChanged(gridX, gridY, _typeGJ, this);
                        GameEngine.GetInstance().NotifyPendingCheckIfCanSwitch();
                        _colorTypeChangedFlag = false;
                        //完毕了 可以继续交换
                        GameEngine.GetInstance().CubeColorTypeChangingNum = GameEngine.GetInstance().CubeColorTypeChangingNum - 1;
                    }
                }
            }
        }

        // && binds tighter than ||, so this reads as trapped AND (chocolate bucket OR black
        // bucket).
        if (_trapped && _trappedType == (int)BlockType.EggType_Bucket_Chocolate
            || _trapped && _trappedType == (int)BlockType.EggType_Bucket_Black)
        {
            CheckTrappedShakeSniff();
        }


        if (IsChainHoney())
        {
            // Both shake methods share shakeSniffIndex, so a cube that meets both conditions
            // advances that counter twice in the same frame.
            CheckHoneyShakeSniff();
        }

        //设置炸弹上的数字
        if (_bombLabelDownFlag)
        {
            // The label fades out step by step. At zero alpha its text becomes the current
            // _bombCounter and the up phase begins. Once it is fully visible again, a counter at
            // or below 0 destroys the bomb.
            _bombCounterLabel.alpha = _bombCounterLabel.alpha - BOMB_LABEL_ALPHA_STEP;
            if(_bombCounterLabel.alpha <= 0.0f){
                _bombLabelDownFlag = false;
                _bombLabelUpFlag = true;
                _bombCounterLabel.text = _bombCounter.ToString();
            }
        }

        if (_bombLabelUpFlag)
        {
            _bombCounterLabel.alpha = _bombCounterLabel.alpha + BOMB_LABEL_ALPHA_STEP;
            if (_bombCounterLabel.alpha >= 1.0f)
            {
                _bombLabelUpFlag = false;
                if (_bombCounter <= 0)
                {
                    DestroyMeBomb(false);
                }
            }
        }

        // This counter is incremented before the pause gate, so it advances on every frame.
        _powerFrameIndex++;

        // A cube with _fallingClear keeps running through a pause, so it can finish falling off
        // the board.
        if (GameEngine.GetInstance().IsGamePause() && !_fallingClear)
        {
            return;
        }

        // While the view window moves, only the sniff animation advances; all grid logic waits.
        if(GameEngine.GetInstance().IsViewWindowMoving())
        {
            CheckSniff();
            return;
        }

        if (GameEngine.GetInstance().HaveMuskMoving())
        {
            return;
        }

        //表头类型不再继续做其他操作
        if(gridX < 0 || gridY < 0)
        {
            // Cells with negative coordinates return here, which also skips the CheckSniff call at
            // the end of Update.
            return;
        }

        //以下协程转为帧同步的方法来获取
        if (_pendingDiamondGather)
        {
            // Frame counting replaces a delay: the gather fires on the first frame the counter
            // exceeds 12, and clearing the flag stops it from firing again.
            _pendingDiamondFrameIndex++;
            if(_pendingDiamondFrameIndex > 12)
            {
                DiamondGather();
                _pendingDiamondGather = false;
            }
        }

        //延时slide协销毁恢复调用
        if (_pendingSlide)
        {
            _pendingSlideFrameIndex++;
            // This is an equality test, so the counter must sit below 8 + _delayFrames when the
            // slide is queued. The engine is told about the destruction at the old coordinates
            // before gridX/gridY are overwritten with the slide target, and only then does
            // StartMove begin the move.
            if (_pendingSlideFrameIndex == 8 + _delayFrames)
            {
                _pendingSlide = false;
                GameEngine.GetInstance().NotifyCubeDestroyed(gridX, gridY, this.gameObject, gridX, gridY, false);
                gridX = _pendingSlideX;
                gridY = _pendingSlideY;
                StartMove(1.0f);
            }
        }

        if (_pendingDestroy)
        {
            bool chainFlag = false;
            _pendingDestroyFrameCount++;

            // The effect frame is 3 + _delayFrames and removal is notified at 8 + _delayFrames.
            // With _delayFrames = 0, that is frame 3 for the effect and frame 8 for the
            // notification.
            if (_pendingDestroyFrameCount == (5 + _delayFrames)-2) //显示动画移动到预定位置后的后的4个帧出销毁动画
            {
                //cheese bullet的销毁
                if (_typeGJ == (int)BlockType.EggType_Cheese
                    || _typeGJ == (int)BlockType.EggType_Skyfish
                    || _typeGJ == (int)BlockType.EggType_Apple
                    || _typeGJ == (int)BlockType.EggType_Candy)
                {
                    // These collectible types do not play the normal effect while an egg target
                    // exists. The egg's own object grows and is reported as a trapped destruction.
                    // Any other cube is reported destroyed and replaced by a bullet that flies to
                    // the egg, and the egg's EggBulletNum goes up by one.
                    if (LastEggScript != null)
                    {
                        if (LastEggScript.gameObject.Equals(this.gameObject))
                        {
                            _eggGrowFlag = true;
                            GameEngine.GetInstance().NotifyTrappedCubeDestroyed(gridX, gridY, this, _lastCOX, _lastCOY);
                            _pendingDestroy = false;
                        }
                        else
                        {
                            GameEngine.GetInstance().NotifyCubeDestroyed(gridX, gridY, this.gameObject,  _lastCOX, _lastCOY, true);
                            // Unity's Destroy is deferred to the end of the frame, so the
                            // transform is still readable for placing the bullet below.
                            Destroy(this.gameObject);
                            GameObject eggBulletDom = (GameObject)Instantiate(EggBulletPrefab);
                            eggBulletDom.transform.parent = transform.parent;
                            eggBulletDom.name = "eggBullet";
                            eggBulletDom.transform.localPosition = this.transform.localPosition;
                            EggBulletScript eggBullet = eggBulletDom.GetComponent(typeof(EggBulletScript)) as EggBulletScript;
                            eggBullet.FlyTo(LastEggScript);
                            eggBullet.SetType(_typeGJ);
                            LastEggScript.EggBulletNum = LastEggScript.EggBulletNum + 1;
                            GameEngine.GetInstance().StartPowerLastForSeconds(0.05f);
                            
                            MusicManager.GetInstance().PlaySE((int)SoundID.SoundSE_Shrinking, 100, 3);
                        }
                        // Returning here skips the shake and the removal countdown for this frame,
                        // whichever branch ran.
                        return;
                    }
                }
                // chainFlag is reset to false every frame, so it can only become true on the
                // effect frame. When it does, destruction is cancelled: the counter is zeroed and
                // the cube snaps back to lastPosition.
                chainFlag = InvokeDestroyEffect(true);
                MusicManager.GetInstance().PlaySE((int)SoundID.SoundSE_CubeDisappear, 100, 1);
                // A second disappear sound plays on another channel for every type except Bomb3.
                if (_typeGJ != (int)BlockType.EggType_Bomb3)
                {
                    MusicManager.GetInstance().PlaySE((int)SoundID.SoundSE_CubeDisappear, 100, 3);
                }
            }

            if (chainFlag)
            {
                _pendingDestroy = false;
                _pendingDestroyFrameCount = 0;
                this.transform.localPosition = lastPosition;

                return;
            }

            if (_pendingDestroyFrameCount == 8 + _delayFrames)
            {
                //销毁监听，外层可等待，处理后续视觉效果
                //同一个块销毁监听可能收到多次，外围需排除
                if(!NotifyDestroyed(false))
                {
                    // When NotifyDestroyed returns false, stepping the counter back means next
                    // frame's increment lands on 8 + _delayFrames again, so the notification is
                    // retried every frame until it succeeds.
                    _pendingDestroyFrameCount--;
                }
            }

            //晃动动画，该动画可能在一个块已经开始除去后还继续晃动.
            this.transform.localPosition = new Vector3(lastPosition.x + Random.Range(-4, 4) * destroyingShakeFactor,
                                                        lastPosition.y + Random.Range(-4, 4) * destroyingShakeFactor,
                                                        lastPosition.z);
            CheckDestroySniff();
            
            // Returning keeps a destroying cube out of the fall and move logic. The shake above is
            // re-rolled every frame from lastPosition; the int Random.Range gives offsets from -4
            // to 3, multiplied by destroyingShakeFactor.
            return;
        }

        if (_pendingFall)
        {
            _pendingFallFrameCount++;
            // The fall starts on exactly the sixth counted frame, and clearing the flag stops it
            // from restarting.
            if (_pendingFallFrameCount == 6)
            {
                StartFall();
                _pendingFall = false;
            }
        }

        //其他道具使用中
        if (GameEngine.GetInstance().HavePropsFlying())
        {
            // Each busy gate below freezes grid movement while the engine is busy. Most of them
            // still let the current sniff animation advance.
            CheckSniff();
            return;
        }

        //提升器中 
        if (GameEngine.GetInstance().IsElevatorFlying())
        {   
            // The elevator gate is the one busy case here that returns without calling CheckSniff.
            return;
        }

        // Together with the next check, any flying power ends in CheckSniff and a return, whether
        // or not Splashing is set.
        if (GameEngine.GetInstance().HavePowerFlying() && !GameEngine.GetInstance().Splashing)
        {
            //公用的形态改变，一直到结束
            CheckSniff();
            return;
        }
        
        if (GameEngine.GetInstance().HavePowerFlying())
        {
            //公用的形态改变，一直到结束
            CheckSniff();
            return;
        }

        
        if (GameEngine.GetInstance().HaveEggFlying())
        {
            CheckSniff();
            return;
        }

        if (GameEngine.GetInstance().PowerAnimingFlag)
        {
            CheckSniff();
            return;
        }

        if (GameEngine.GetInstance().HaveBeansFlying())
        {
            CheckSniff();
            return;
        }

        if(GameEngine.GetInstance().SplashingCubes)
        {
            CheckSniff();
            return;
        }

        if(_reinitFlying)
        {
            // Each frame covers the remaining distance divided by the remaining frames, plus a
            // sideways push that shrinks by 0.4 per frame. At frame 0 the push is 12 units per
            // direction unit; at frame 29 it is 0.4. _reinitFlyFrameIndex stays below 30 while
            // flying, so the divisor never reaches zero.
            Vector3 step = (GameEngine.GetInstance().GetCubePosition(gridX, gridY) - this.transform.localPosition)/(30-_reinitFlyFrameIndex);
            transform.localPosition = this.transform.localPosition + step;
            transform.localPosition += new Vector3(_reinitFlyDirectionX * (30 - _reinitFlyFrameIndex) * 0.4f, 
                                                        _reinitFlyDirectionY * (30 - _reinitFlyFrameIndex) * 0.4f, 0);
            _reinitFlyFrameIndex++;
            if (_reinitFlyFrameIndex >= 30)
            {   
                _reinitFlying = false;
                // The final snap removes the last frame's sideways push. SniffSelectJump runs only
                // after _reinitFlying is cleared, because its guard would otherwise reject it.
                _lastCOX = gridX;
                _lastCOY = gridY;
                this.transform.localPosition = GameEngine.GetInstance().GetCubePosition(gridX, gridY);
                GameEngine.GetInstance().NotifyCubeReinitAtPosition(gridX, gridY, GetCubeType(), this.gameObject);
                SniffSelectJump();
            }
            return;
        }

        //开始移动流程
        if (_moving)
        {
            bool mDownBlocked = false;
            // Falling pauses entirely while any cube on the board is still being destroyed.
            if(GameEngine.GetInstance().HaveDestroyingCubes())
            {
                CheckSniff();
                return;
            }

            if (IsBugCube())
            {
                _bugFrameIndex++;
                // A moving bug cube spawns a sand effect and a quiet sound on every third moving
                // frame.
                if(_bugFrameIndex % 3 == 0)
                {
                    MusicManager.GetInstance().PlaySE((int)SoundID.SoundSE_CubeDisappear, 10, 1);
                    GameObject eff = (GameObject)Instantiate(DestroyEffectSand);
                    eff.transform.parent = transform.parent.parent;
                    eff.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - 0.1f);
                    eff.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth, GameEngine.GetInstance().tileHeight, 1f);
                }
            }

            Vector3 pos;
            // The target is a waypoint while a half-step is pending: the arrow half position, or
            // volutionP1 for a volution move. Otherwise it is the grid cell. _fallingClear then
            // overrides y to -400, below the board.
            if (_arrowMovingDirection > 0 && _arrowMovingHalfFlag)
            {
                pos = _arrowMovingHalfPos;
            }
            else
            {
                if (_volutionMovingFlag && _volutionHalfFlag)
                {
                    pos = volutionP1;
                }
                else
                {
                    //目标位置
                    pos = GameEngine.GetInstance().GetCubePosition(gridX, gridY);
                }
            }
            //一直向下 
            if (_fallingClear)
            {
                pos = new Vector3(pos.x, -400f, pos.z);
            }
            // Exact float equality holds because the stepping code below snaps to pos once the
            // remaining gap is smaller than one step.
            if (this.transform.localPosition.x == pos.x
                && this.transform.localPosition.y == pos.y)
            {   
                //又分半格时需要再走半格
                
                if (_arrowMovingDirection > 0 && _arrowMovingHalfFlag)
                {
                    // After the half position is reached, the cube is placed half a tile from its
                    // target cell on the side the case names. The half flag is cleared and the
                    // following frames move it the remaining half tile into the cell.
                    switch (_arrowMovingDirection)
                    {
                        case 1://right
                            pos = GameEngine.GetInstance().GetCubePosition(gridX, gridY);
                            this.transform.localPosition = new Vector3(pos.x + GameEngine.GetInstance().tileWidth / 2, pos.y, pos.z);
                            break;
                        case 2://left
                            pos = GameEngine.GetInstance().GetCubePosition(gridX, gridY);
                            this.transform.localPosition = new Vector3(pos.x - GameEngine.GetInstance().tileWidth / 2, pos.y, pos.z);
                            break;
                        case 3://down
                            pos = GameEngine.GetInstance().GetCubePosition(gridX, gridY);
                            this.transform.localPosition = new Vector3(pos.x, pos.y - GameEngine.GetInstance().tileHeight / 2, pos.z);
                            break;
                        case 4://up
                            pos = GameEngine.GetInstance().GetCubePosition(gridX, gridY);
                            this.transform.localPosition = new Vector3(pos.x, pos.y + GameEngine.GetInstance().tileHeight / 2, pos.z);
                            break;
                    }
                    _arrowMovingHalfFlag = false;
                    return;
                }

                if (_volutionMovingFlag && _volutionHalfFlag)
                {
                    // Reaching volutionP1 teleports the cube to volutionP2, and the next frames
                    // move it on to the grid cell.
                    this.transform.localPosition = volutionP2;
                    _volutionHalfFlag = false;
                    return;
                }
                
                // _moving is cleared before SniffDragSwipe or SniffFallJump is called, because
                // both refuse to start while the cube is moving. CubeArrowMovingNum is decremented
                // on every arrival, whatever kind of move it was.
                _moving = false;
                _fruitsMoveFlag = false;
                _fruitsDragFlag = false;
                _volutionMovingFlag = false;
                if (_arrowMovingDirection > 0)
                {
                    GameEngine.GetInstance().NotifyCubeArrowMoveFinish(gridX, gridY, this);
                }
                _arrowMovingDirection = 0;
                GameEngine.GetInstance().CubeArrowMovingNum = GameEngine.GetInstance().CubeArrowMovingNum - 1;
                _lastCOX = gridX;
                _lastCOY = gridY;
                _falling = false;
                if(sniffDragSwiping)
                {
                    // The drag swipe finishes by restoring the rotation saved by BackupSniffPos
                    // and resetting the sprite frame with the same type. The engine is then
                    // notified and the swipe sniff is replayed at the new cell.
                    sniffDragSwiping = false;
                    transform.localRotation = _sniffOriRotate;
                    SetCubeType(_typeGJ, false); // 目的为复位缩放框架但保留颜色
                    GameEngine.GetInstance().NotifyCubeDragSwipeFinished(_lastCOX, _lastCOY, this.gameObject);
                    SniffDragSwipe(sniffDragSwipLeft);
                }
                else
                {
                    SniffFallJump();
                }
                _cubeBackgroundSprite.transform.localRotation = origRotation;

                //交换时这个操作暂缓 由swich触发
                if (!_fallingClear)
                {
                    // Only a normal arrival registers the cube in the engine's grid; a
                    // falling-clear cube just drops the flag.
                    GameEngine.GetInstance().CubeAtPosition(gridX, gridY, _typeGJ, this.gameObject);
                }
                else
                {
                    _fallingClear = false;
                }
                // _falled is never reset here, so the landing sound plays only on the first
                // arrival.
                if (!_falled)
                {
                    _falled = true;
                    MusicManager.GetInstance().PlaySE((int)SoundID.SoundSE_Falling, 100, 2);
                }

                return;
            }
                
            if (this.transform.localPosition.y != pos.y)
            {
                if (this.transform.localPosition.y > pos.y)
                {
                    // Downward steps are MoveSpeed per frame and snap to pos when the gap is
                    // smaller than that; for example, y 205 with target 200 and speed 10 snaps to
                    // 200.
                    if (this.transform.localPosition.y - pos.y < MoveSpeed)
                    {
                        this.transform.localPosition = new Vector3(this.transform.localPosition.x, pos.y, 0);
                    }
                    else
                    {
                        if (_arrowMovingDirection > 0)
                        {
                            this.transform.localPosition = new Vector3(this.transform.localPosition.x, this.transform.localPosition.y - MoveSpeed, 0);
                        }
                        else
                        {
                            //移动balloon物品
                            /**************
                            pD1
                            pD2 | pD3
                            **************/
                            float pD1 = GameEngine.GetInstance().GetCubePosYWithTargetEx(gridX - 1, gridY);
                            float pD2 = GameEngine.GetInstance().GetCubePosYWithTargetEx(gridX - 1, gridY + 1);
                            float pD3 = GameEngine.GetInstance().GetCubePosYWithTargetEx(gridX - 1, gridY - 1);
                            if(transform.localPosition.x == pos.x)
                            {
                                pD2 = GameEngine.GetInstance().GetCubePosYWithTargetEx(gridX - 1, gridY);
                            }
                            else
                            {
                                if(transform.localPosition.x < pos.x)
                                {
                                    pD2 = GameEngine.GetInstance().GetCubePosYWithTargetEx(gridX - 1, gridY + 1);
                                }
                                else
                                {
                                    pD2 = GameEngine.GetInstance().GetCubePosYWithTargetEx(gridX - 1, gridY - 1);
                                }
                            }
                            
                            //只需要下一个位置关心  不需要读取侧边位置
                            pD2 = GameEngine.GetInstance().GetCubePosYWithTargetEx(gridX -1 , gridY);

                            //非最下一层有方块
                            if (pD2 >  0)//最底层
                            {
                                //只要当前位置和下一个还能再下一个之间还有距离
                                if (this.transform.localPosition.y - MoveSpeed > pD2 + GameEngine.GetInstance().tileHeight)
                                {
                                    // The cube steps down only while it stays more than one tile
                                    // height above pD2, the y the engine returns for cell (gridX -
                                    // 1, gridY). For example, with tileHeight 80 and pD2 100, y
                                    // 200 with speed 10 moves (190 > 180), but y 190 is blocked. A
                                    // pD2 of 0 or less means nothing blocks, and the cube falls
                                    // freely.
                                    this.transform.localPosition = new Vector3(this.transform.localPosition.x, this.transform.localPosition.y - MoveSpeed, 0);
                                }
                                else
                                {
                                    // A blocked descent also holds the horizontal step this frame,
                                    // so a diagonal slide waits for the space below to clear.
                                    mDownBlocked = true;
                                }
                            }
                            else
                            {
                                this.transform.localPosition = new Vector3(this.transform.localPosition.x, this.transform.localPosition.y - MoveSpeed, 0);
                            }
                        }
                    }
                }
                else
                {
                    // Upward moves use the same snap rule but have no blocking check.
                    if (pos.y - this.transform.localPosition.y < MoveSpeed)
                    {
                        this.transform.localPosition = new Vector3(this.transform.localPosition.x, pos.y, 0);
                    }
                    else
                    {
                        this.transform.localPosition = new Vector3(this.transform.localPosition.x, this.transform.localPosition.y + MoveSpeed, 0);
                    }
                }
            }

            if (this.transform.localPosition.x != pos.x)
            {
                if (this.transform.localPosition.x > pos.x)
                {
                    // Horizontal speed is 0.6 × MoveSpeed; MoveSpeed 20 gives 12 units per frame.
                    // The snap rule uses the same reduced step.
                    if (this.transform.localPosition.x - pos.x < MoveSpeed * 0.6f)
                    {
                        this.transform.localPosition = new Vector3(pos.x, this.transform.localPosition.y, 0);
                    }
                    else
                    {
                        if(!mDownBlocked)
                        {
                            this.transform.localPosition = new Vector3(this.transform.localPosition.x - MoveSpeed * 0.6f, this.transform.localPosition.y, 0);
                        }
                    }
                    // The sprite keeps tilting while there is horizontal distance left, even on
                    // frames where a block holds it in place. The tilt direction follows the side
                    // it slides toward.
                    _cubeBackgroundSprite.transform.Rotate(new Vector3(0, 0, 1), BLOCK_FALL_ROTATE_SPEED * Time.deltaTime);
                }
                else
                {
                    if (pos.x - this.transform.localPosition.x < MoveSpeed * 0.6f)
                    {
                        this.transform.localPosition = new Vector3(pos.x, this.transform.localPosition.y, 0);
                    }
                    else
                    {
                        if(!mDownBlocked)
                        {
                            this.transform.localPosition = new Vector3(this.transform.localPosition.x + MoveSpeed * 0.6f, this.transform.localPosition.y, 0);
                        }
                    }
                    _cubeBackgroundSprite.transform.Rotate(new Vector3(0, 0, -1), BLOCK_FALL_ROTATE_SPEED * Time.deltaTime);
                }
                    
            }
            else
            {
                // Once x is aligned, the tilt is reset to the original rotation.
                _cubeBackgroundSprite.transform.localRotation = origRotation;
            }
        }

        // The sniff animation advances here once per frame on every path that reaches the end of
        // Update.
        CheckSniff();
    }

    //用于快速测试滑倒效果，避免还原方向
    public void ResetCubeRotation()
    {
        // The null check lets this be called before the background sprite exists.
        if(_cubeBackgroundSprite != null)
        {
            _cubeBackgroundSprite.transform.localRotation = origRotation;
        }
        
    }

    /// <summary>
    /// Called every frame while a destroy is pending; its body does nothing.
    /// </summary>
    private void CheckDestroySniff()
    {
    }

    /// <summary>
    /// Squash-and-stretch on the trapped fill sprite, driven by shakeSniffIndex. The scale is 1 -
    /// (20 - cycleFrame) × SNIFF_SHAKE_SCALE_STEP. When the sprite is missing, it returns before
    /// advancing the counter, so the cycle does not move.
    /// </summary>
    private void CheckTrappedShakeSniff()
    {
        // An 80-frame cycle: for the first BALL_SPOT_SCALE_5 frames the sprite is widened and
        // flattened, then narrowed and stretched. Width and height factors always sum to 2, and a
        // cycleFrame of 20 gives scale 1.
        int cycleFrame = (shakeSniffIndex % 80);
        if (cycleFrame < BALL_SPOT_SCALE_5)
        {
            float scale = 1.0f - (20 - cycleFrame) * SNIFF_SHAKE_SCALE_STEP;
            if(_trappedFillSprite == null)
            {
                return;
            }
            _trappedFillSprite.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth * (2f - scale),
                GameEngine.GetInstance().tileHeight * scale, 1f);
        }
        else
        {
            cycleFrame -= BALL_SPOT_SCALE_5;
            float scale = 1.0f - (20 - cycleFrame) * SNIFF_SHAKE_SCALE_STEP;
            if(_trappedFillSprite == null)
            {
                return;
            }
            _trappedFillSprite.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth * scale,
                GameEngine.GetInstance().tileHeight * (2f - scale), 1f);
        }

        
        shakeSniffIndex++;
    }

    /// <summary>
    /// Runs the same squash-and-stretch cycle as the trapped shake, applied to the child named
    /// "Chain". If that child is missing, it returns without advancing shakeSniffIndex.
    /// </summary>
    private void CheckHoneyShakeSniff()
    {
        int cycleFrame = (shakeSniffIndex % 80);
        if(transform.Find("Chain") == null)
        {
            return;
        }
        UISprite chainSprite = (UISprite)transform.Find("Chain").GetComponent(typeof(UISprite));
        if (cycleFrame < BALL_SPOT_SCALE_5)
        {
            float scale = 1.0f - (20 - cycleFrame) * SNIFF_SHAKE_SCALE_STEP;
            chainSprite.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth * (2f - scale),
                GameEngine.GetInstance().tileHeight * scale, 1f);
        }
        else
        {
            cycleFrame -= BALL_SPOT_SCALE_5;
            float scale = 1.0f - (20 - cycleFrame) * SNIFF_SHAKE_SCALE_STEP;
            chainSprite.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth * scale,
                GameEngine.GetInstance().tileHeight * (2f - scale), 1f);
        }

        shakeSniffIndex++;
    }

    /// <summary>
    /// Starts sniff code 4, a squash toward the swipe side. Like the other starters, it does
    /// nothing while the cube moves or re-inits, stops any running sniff, saves the transform and
    /// then sets its own direction and scale counters.
    /// </summary>
    public void SniffDragSwipe(bool dLeft)
    {
        if(Trapped && TrappedType == (int)BlockType.EggType_Bucket_Chocolate)
        {
            Debug.Log("SniffDragSwipe  enter backup  y=" + this.transform.localPosition.y);
        }

        if (_moving || _reinitFlying)
        {
            return;
        }
        if (_sniff > 0)
        {
            StopSniff();
        }
        BackupSniffPos();
        _sniff = 4;
        sniffDragSwipeDirection = true;
        sniffDragSwipeLeftFlag = dLeft;
        sniffDragSwipeWScaleAmt = 1f;
        sniffDragSwipeScaleTimes = 1;
    }

    /// <summary>
    /// Starts sniff code 7, a destroy scale pulse, with the same guard, stop and transform backup
    /// as the other starters.
    /// </summary>
    public void SniffDestroyJump()
    {
        if(Trapped && TrappedType == (int)BlockType.EggType_Bucket_Chocolate)
        {
            Debug.Log("SniffStageJump  enter backup  y=" + this.transform.localPosition.y);
        }

        if (_moving || _reinitFlying)
        {
            return;
        }
        if (_sniff > 0)
        {
            StopSniff();
        }
        BackupSniffPos();
        _sniff = 7;
        sniffDestroyScaleDirection = true;
        sniffDestroyScaleAmt = 1f;
        sniffDestroyScaleTimes = 1;
    }
    
    /// <summary>
    /// Starts sniff code 3, a stage jump, with the same guard, stop and transform backup as the
    /// other starters.
    /// </summary>
    public void SniffStageJump()
    {
        if (_moving || _reinitFlying)
        {
            return;
        }
        if (_sniff > 0)
        {
            StopSniff();
        }
        BackupSniffPos();
        _sniff = 3;
        sniffStageJumpDirection = true;
        sniffStageJumpWScaleAmt = 1f;
        sniffStageJumpScaleTimes = 1;
        
    }

    /// <summary>
    /// Starts sniff code 2, the select jump that also ends the re-init flight.
    /// </summary>
    public void SniffSelectJump()
    {
        if (_moving || _reinitFlying)
        {
            return;
        }
        if (_sniff > 0)
        {
            StopSniff();
        }
        BackupSniffPos();
        _sniff = 2;
        sniffSelectJumpDirection = true;
        sniffSelectJumpWScaleAmt = 1f;
        sniffSelectJumpScaleTimes = 1;
        
    }

    /// <summary>
    /// Starts sniff code 8. A repeat call while code 8 runs is ignored, so the effect does not
    /// restart. Unlike the other starters, it does not call BackupSniffPos, so it leaves the saved
    /// transform unchanged.
    /// </summary>
    public void SniffOutputIncrease()
    {
        if(_sniff == 8)
        {
            return;
        }

        if (_moving || _reinitFlying)
        {
            return;
        }
        if (_sniff > 0)
        {
            StopSniff();
        }
        _sniff = 8;
        sniffOutputIncreaseDirection = true;
        sniffOutputIncreaseWScaleAmt = 1f;
        sniffOutputIncreaseScaleTimes = 1;
        sniffOutputIncreaseAmt = 1f;
        
    }

    /// <summary>
    /// Starts sniff code 1, the landing jump played on a normal arrival.
    /// </summary>
    public void SniffFallJump()
    {
        if (_moving || _reinitFlying)
        {
            return;
        }
        if (_sniff > 0)
        {
            StopSniff();
        }
        BackupSniffPos();
        _sniff = 1;
        sniffFallJumpDirection = true;
        sniffFallJumpWScaleAmt = 1f;
        sniffFallJumpScaleTimes = 1;
    }

    /// <summary>
    /// Saves the local position, rotation and scale that the sniff animations start from; the
    /// drag-swipe arrival restores rotation from this backup.
    /// </summary>
    private void BackupSniffPos()
    {
        _backupedPos = true;
        _sniffOriPosition = this.transform.localPosition;
        _sniffOriRotate = transform.localRotation;
        _sniffOriScale = transform.localScale;
    }

    /// <summary>
    /// Queues a hint nudge in direction 1–4 that repeats in 30-frame cycles. The count is checked
    /// only after a cycle ends, so a hintTimes of 0 or less still plays one cycle.
    /// </summary>
    public void ShowHintSniff(int hintDirection, int hintTimes)
    {
        sniffHintFlag = true;
        sniffHintTimes = 0;
        maxSniffHintTimes = hintTimes;
        sniffHintDirection = hintDirection;
        sniffHintFrameIndex = 0;
    }


    /// <summary>
    /// On frame 0 the background sprite is pushed 8 units: direction 1 moves it left, 2 right, 3 up
    /// and 4 down. Any other value leaves the offset where it is. Each later frame removes index/30
    /// of the current offset; for example, 8 becomes about 7.73 and then 7.22, and by frame 29
    /// almost nothing is left. Reaching 30 frames either ends the hint or starts the next cycle.
    /// </summary>
    private void UpdateHintSniff()
    {
        if(sniffHintFlag)
        {
            if(sniffHintFrameIndex == 0)
            {
                switch(sniffHintDirection)
                {
                case 4:
                    _cubeBackgroundSprite.transform.localPosition = new Vector3(0, -8, 0);
                    break;
                case 1:
                    _cubeBackgroundSprite.transform.localPosition = new Vector3(-8, 0, 0);
                    break;
                case 2:
                    _cubeBackgroundSprite.transform.localPosition = new Vector3(+8, 0, 0);
                    break;
                case 3:
                    _cubeBackgroundSprite.transform.localPosition = new Vector3(0, 8, 0);
                    break;
                }
            }
            else
            {
                _cubeBackgroundSprite.transform.localPosition = _cubeBackgroundSprite.transform.localPosition - _cubeBackgroundSprite.transform.localPosition * sniffHintFrameIndex / 30; 
            }

            sniffHintFrameIndex++;
            if(sniffHintFrameIndex >= 30)
            {
                sniffHintTimes++;
                if(sniffHintTimes >= maxSniffHintTimes)
                {
                    sniffHintFlag = false;
                }
                else
                {
                    sniffHintFrameIndex = 0;            
                }
            }
        }
    }
}
