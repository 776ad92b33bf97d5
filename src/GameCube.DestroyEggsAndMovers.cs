/*
 * Resolves a hit on one of the special board cubes: eggs, enemies, piggies, eggies, UFOs, balls,
 * axes, sail boats, darts and bugs. Each public entry point first checks that the cube is of its
 * own kind and returns at once for any other kind. It then calls CheckChainDestroy, and if an
 * overlay layer took the hit, the cube's own stage is left as it was. Otherwise the cube moves one
 * stage along, or is removed and spawns a bullet through GameEngine. The engine hears of every
 * type change, chain removal and destruction through GameEngine calls, and sounds go through
 * MusicManager.
 */
using System;
using UnityEngine;

/// <summary>
/// Game cube.
/// </summary>
public partial class GameCube : MonoBehaviour
{
    // 摧毁
    public void DestroyMeEgg()
    {
        // EggBulletNum is decremented on every call, and the hit goes on only once it reaches zero
        // or below. For example, a value of 2 makes the first call return at 1, and the second
        // call reaches 0 and continues.
        this.EggBulletNum--;
        if (this.EggBulletNum > 0)
        {
            return;
        }
        if (this.HaveDestroyed)
        {
            return;
        }
        this.HaveDestroyed = true;
        if (!this.IsEggCube())
        {
            return;
        }
        // If an overlay layer takes the hit, the egg stage stays as it is and HaveDestroyed keeps
        // the value set just above.
        if (this.CheckChainDestroy())
        {
            return;
        }
        // CUBE_EGG_1 grows into CUBE_EGG_2. The match flags and HaveDestroyed are cleared so that
        // the grown egg can be matched and hit again in later turns.
        if (this._typeGJ == CUBE_EGG_1)
        {
            this._eggGrowFlag = false;
            this.MatchRowFlag = false;
            this.MatchColumFlag = false;
            this.HaveDestroyed = false;
            // The engine is told of the new type before SetCubeType runs, so the engine's grid
            // record already holds CUBE_EGG_2 while the sprite changes.
            GameEngine.GetInstance().NotifyCubeTypeChanged(this.gridX, this.gridY, CUBE_EGG_2, this);
            this.SetSelectedType(0);
            this._selected = false;
            this.SetCubeType(CUBE_EGG_2, false);
            this.DisplayCubeStarsEffect();
            GameEngine.GetInstance().NotifyEggGrownAt(this.gridX, this.gridY, base.gameObject, this._lastCOX, this._lastCOY);
            GameEngine.GetInstance().NotifyCubeNChained(this.gridX, this.gridY, this._typeGJ, base.gameObject);
            MusicManager.GetInstance().PlaySE(21, 100, 2);
            // The effect is parented to the cube so that it takes the cube's position, with z at
            // -30 to draw in front. It is then moved to the cube's parent. Assigning
            // Transform.parent keeps the world position, so the effect stays in place but no
            // longer follows or dies with the cube.
            GameObject effect = UnityEngine.Object.Instantiate<GameObject>(this.rockDestroyEffectPrefab);
            effect.transform.parent = base.transform;
            effect.transform.localPosition = new Vector3(0f, 0f, -30f);
            effect.transform.localScale = new Vector3(1f, 1f, 1f);
            effect.transform.parent = base.transform.parent;
            return;
        }
        else if (this._typeGJ == CUBE_EGG_2)
        {
            // CUBE_EGG_2 grows into CUBE_EGG_3 with the same reset, notify, sound and effect
            // sequence as the first stage.
            this._eggGrowFlag = false;
            this.MatchRowFlag = false;
            this.MatchColumFlag = false;
            this.HaveDestroyed = false;
            GameEngine.GetInstance().NotifyCubeTypeChanged(this.gridX, this.gridY, CUBE_EGG_3, this);
            this.SetSelectedType(0);
            this._selected = false;
            this.SetCubeType(CUBE_EGG_3, false);
            this.DisplayCubeStarsEffect();
            GameEngine.GetInstance().NotifyEggGrownAt(this.gridX, this.gridY, base.gameObject, this._lastCOX, this._lastCOY);
            GameEngine.GetInstance().NotifyCubeNChained(this.gridX, this.gridY, this._typeGJ, base.gameObject);
            MusicManager.GetInstance().PlaySE(21, 100, 2);
            GameObject effect = UnityEngine.Object.Instantiate<GameObject>(this.rockDestroyEffectPrefab);
            effect.transform.parent = base.transform;
            effect.transform.localPosition = new Vector3(0f, 0f, -30f);
            effect.transform.localScale = new Vector3(1f, 1f, 1f);
            effect.transform.parent = base.transform.parent;
            return;
        }
        else
        {
            // Only CUBE_EGG_3 is consumed. Any other type here, such as CUBE_EGG_4, does nothing
            // beyond the HaveDestroyed mark set above.
            if (this._typeGJ == CUBE_EGG_3)
            {
                this.SetCubeType(CUBE_EGG_4, false);
                // The gather bullet is parented to the cube's grandparent so that it outlives the
                // cube. It sits 0.01 nearer the camera on z so it draws over the board at the same
                // spot.
                GameObject bullet = UnityEngine.Object.Instantiate<GameObject>(this.GatherBulletPrefab);
                bullet.transform.parent = base.transform.parent.parent;
                bullet.transform.position = new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z - 0.01f);
                bullet.transform.localScale = new Vector3(1f, 1f, 1f);
                // The count of flying gather bullets goes up here, before the bullet has a target.
                GameEngine.GetInstance().FlyingGatherBulletNum++;
                UISprite sprite = bullet.transform.Find("s").GetComponent(typeof(UISprite)) as UISprite;
                sprite.spriteName = "cubeEgg4";
                sprite.depth = 50;
                // Both branches search the banner slots 1 to 4 in order, and the first slot whose
                // gather type equals 35 becomes the target. If no slot matches, the bullet keeps
                // whatever target and cube type its prefab carries.
                if (StageManager.GetInstance().IsGatherBird())
                {
                    if (StageManager.GetInstance().GetGatherType(1) == 35)
                    {
                        GatherBullet gatherBullet = bullet.GetComponent(typeof(GatherBullet)) as GatherBullet;
                        gatherBullet.targetTransform = GameTopBannerView.GetInstance()._gatherFruit1.transform;
                        gatherBullet.cubeType = this._typeGJ;
                    }
                    else if (StageManager.GetInstance().GetGatherType(2) == 35)
                    {
                        GatherBullet gatherBullet = bullet.GetComponent(typeof(GatherBullet)) as GatherBullet;
                        gatherBullet.targetTransform = GameTopBannerView.GetInstance()._gatherFruit2.transform;
                        gatherBullet.cubeType = this._typeGJ;
                    }
                    else if (StageManager.GetInstance().GetGatherType(3) == 35)
                    {
                        GatherBullet gatherBullet = bullet.GetComponent(typeof(GatherBullet)) as GatherBullet;
                        gatherBullet.targetTransform = GameTopBannerView.GetInstance()._gatherFruit3.transform;
                        gatherBullet.cubeType = this._typeGJ;
                    }
                    else if (StageManager.GetInstance().GetGatherType(4) == 35)
                    {
                        GatherBullet gatherBullet = bullet.GetComponent(typeof(GatherBullet)) as GatherBullet;
                        gatherBullet.targetTransform = GameTopBannerView.GetInstance()._gatherFruit4.transform;
                        gatherBullet.cubeType = this._typeGJ;
                    }
                }
                else if (StageManager.GetInstance().GetGatherType(1) == 35)
                {
                    GatherBullet gatherBullet = bullet.GetComponent(typeof(GatherBullet)) as GatherBullet;
                    gatherBullet.targetTransform = GameTopBannerView.GetInstance()._gatherFruit1.transform;
                    gatherBullet.cubeType = this._typeGJ;
                }
                else if (StageManager.GetInstance().GetGatherType(2) == 35)
                {
                    GatherBullet gatherBullet = bullet.GetComponent(typeof(GatherBullet)) as GatherBullet;
                    gatherBullet.targetTransform = GameTopBannerView.GetInstance()._gatherFruit2.transform;
                    gatherBullet.cubeType = this._typeGJ;
                }
                else if (StageManager.GetInstance().GetGatherType(3) == 35)
                {
                    GatherBullet gatherBullet = bullet.GetComponent(typeof(GatherBullet)) as GatherBullet;
                    gatherBullet.targetTransform = GameTopBannerView.GetInstance()._gatherFruit3.transform;
                    gatherBullet.cubeType = this._typeGJ;
                }
                else if (StageManager.GetInstance().GetGatherType(4) == 35)
                {
                    GatherBullet gatherBullet = bullet.GetComponent(typeof(GatherBullet)) as GatherBullet;
                    gatherBullet.targetTransform = GameTopBannerView.GetInstance()._gatherFruit4.transform;
                    gatherBullet.cubeType = this._typeGJ;
                }
                // The engine is notified while the GameObject is still valid. Unity's
                // Object.Destroy takes effect only at the end of the frame, so the reference
                // passed here still works during the notification.
                GameEngine.GetInstance().NotifyCubeDestroyed(this.gridX, this.gridY, base.gameObject, this._lastCOX, this._lastCOY, false);
                UnityEngine.Object.Destroy(base.gameObject);
            }
            return;
        }
    }

    /// <summary>
    /// Tests the overlay layers in a fixed priority (musk spread ice, chains 5 down to 1, honey,
    /// spider net, spider, then clouds 3 down to 1) and consumes the hit on the first one present.
    /// It returns true when a layer took the hit, so callers skip the cube's own stage change.
    /// Numbered layers go down one level per hit. For example, a chain-3 cube takes three hits on
    /// its chain (3 to 2, 2 to 1, 1 to removed), and the fourth hit reaches the cube itself. Every
    /// true path but the partial spider hit clears both match flags.
    /// </summary>
    private bool CheckChainDestroy()
    {
        // Musk spread ice is removed in a single hit, and the engine is notified. HaveDestroyed is
        // not touched on this path.
        if (this.IsMuskSpreadIce())
        {
            MusicManager.GetInstance().PlaySE(52, 100, 4);
            GameEngine.GetInstance().PlaySpreadIceBreakEffect(base.transform.position);
            this.DisableMuskSpreadIce();
            GameEngine.GetInstance().NotifyCubeNMusked(this.gridX, this.gridY, this);
            this.MatchRowFlag = false;
            this.MatchColumFlag = false;
            return true;
        }
        // Chain levels 5 to 2 each drop one level and play the chain effect and sound. They do not
        // set HaveDestroyed.
        if (this.IsChain5())
        {
            this.EnableChain4();
            GameObject effect = UnityEngine.Object.Instantiate<GameObject>(this.chainDestroyPrefab);
            effect.transform.parent = base.transform;
            effect.transform.localPosition = new Vector3(0f, 0f, -30f);
            effect.transform.localScale = new Vector3(1f, 1f, 1f);
            effect.transform.parent = base.transform.parent;
            MusicManager.GetInstance().PlaySE(16, 100, 2);
            this.MatchRowFlag = false;
            this.MatchColumFlag = false;
            return true;
        }
        if (this.IsChain4())
        {
            this.EnableChain3();
            GameObject effect = UnityEngine.Object.Instantiate<GameObject>(this.chainDestroyPrefab);
            effect.transform.parent = base.transform;
            effect.transform.localPosition = new Vector3(0f, 0f, -30f);
            effect.transform.localScale = new Vector3(1f, 1f, 1f);
            effect.transform.parent = base.transform.parent;
            MusicManager.GetInstance().PlaySE(16, 100, 2);
            this.MatchRowFlag = false;
            this.MatchColumFlag = false;
            return true;
        }
        if (this.IsChain3())
        {
            this.EnableChain2();
            GameObject effect = UnityEngine.Object.Instantiate<GameObject>(this.chainDestroyPrefab);
            effect.transform.parent = base.transform;
            effect.transform.localPosition = new Vector3(0f, 0f, -30f);
            effect.transform.localScale = new Vector3(1f, 1f, 1f);
            effect.transform.parent = base.transform.parent;
            MusicManager.GetInstance().PlaySE(16, 100, 2);
            this.MatchRowFlag = false;
            this.MatchColumFlag = false;
            return true;
        }
        if (this.IsChain2())
        {
            this.EnableChain1();
            GameObject effect = UnityEngine.Object.Instantiate<GameObject>(this.chainDestroyPrefab);
            effect.transform.parent = base.transform;
            effect.transform.localPosition = new Vector3(0f, 0f, -30f);
            effect.transform.localScale = new Vector3(1f, 1f, 1f);
            effect.transform.parent = base.transform.parent;
            MusicManager.GetInstance().PlaySE(16, 100, 2);
            this.MatchRowFlag = false;
            this.MatchColumFlag = false;
            return true;
        }
        // The last chain level sets HaveDestroyed and removes the chain entirely.
        if (this.IsChain1())
        {
            this.HaveDestroyed = true;
            this.DisableChain();
            GameObject effect = UnityEngine.Object.Instantiate<GameObject>(this.chainDestroyPrefab);
            effect.transform.parent = base.transform;
            effect.transform.localPosition = new Vector3(0f, 0f, -30f);
            effect.transform.localScale = new Vector3(1f, 1f, 1f);
            effect.transform.parent = base.transform.parent;
            MusicManager.GetInstance().PlaySE(16, 100, 2);
            this.MatchRowFlag = false;
            this.MatchColumFlag = false;
            return true;
        }
        // A honey layer is removed in one hit and sends a gather bullet named "HoneyBullet" to the
        // first banner slot whose gather type is 86. Its cubeType is set to 86 whatever _typeGJ
        // holds.
        if (this.IsChainHoney())
        {
            this.HaveDestroyed = true;
            this.DisableChain();
            this.SetSelectedType(0);
            this.Selected = false;
            GameEngine.GetInstance().NotifyCubeNChained(this.gridX, this.gridY, this._typeGJ, base.gameObject);
            MusicManager.GetInstance().PlaySE(45, 100, 4);
            GameObject bullet = UnityEngine.Object.Instantiate<GameObject>(this.GatherBulletPrefab);
            bullet.transform.parent = base.transform.parent.parent;
            // The honey bullet is lifted 0.1 on z, further than the egg bullet's 0.01.
            bullet.transform.position = new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z - 0.1f);
            bullet.name = "HoneyBullet";
            bullet.transform.localScale = new Vector3(1f, 1f, 1f);
            GameEngine.GetInstance().FlyingGatherBulletNum++;
            UISprite sprite = bullet.transform.Find("s").GetComponent(typeof(UISprite)) as UISprite;
            sprite.spriteName = "CubeHoneyGather";
            sprite.depth = 50;
            if (StageManager.GetInstance().GetGatherType(1) == 86)
            {
                GatherBullet gatherBullet = bullet.GetComponent(typeof(GatherBullet)) as GatherBullet;
                gatherBullet.targetTransform = GameTopBannerView.GetInstance()._gatherFruit1.transform;
                gatherBullet.cubeType = 86;
            }
            else if (StageManager.GetInstance().GetGatherType(2) == 86)
            {
                GatherBullet gatherBullet = bullet.GetComponent(typeof(GatherBullet)) as GatherBullet;
                gatherBullet.targetTransform = GameTopBannerView.GetInstance()._gatherFruit2.transform;
                gatherBullet.cubeType = 86;
            }
            else if (StageManager.GetInstance().GetGatherType(3) == 86)
            {
                GatherBullet gatherBullet = bullet.GetComponent(typeof(GatherBullet)) as GatherBullet;
                gatherBullet.targetTransform = GameTopBannerView.GetInstance()._gatherFruit3.transform;
                gatherBullet.cubeType = 86;
            }
            else if (StageManager.GetInstance().GetGatherType(4) == 86)
            {
                GatherBullet gatherBullet = bullet.GetComponent(typeof(GatherBullet)) as GatherBullet;
                gatherBullet.targetTransform = GameTopBannerView.GetInstance()._gatherFruit4.transform;
                gatherBullet.cubeType = 86;
            }
            this.MatchRowFlag = false;
            this.MatchColumFlag = false;
            return true;
        }
        // A spider net is removed in one hit. Any power object riding on the cube is handed over
        // to the engine's power panel.
        if (this.IsChainSpiderNet())
        {
            this.HaveDestroyed = true;
            this.DisableChain();
            this.SetSelectedType(0);
            this.Selected = false;
            GameEngine.GetInstance().NotifyCubeNChained(this.gridX, this.gridY, this._typeGJ, base.gameObject);
            GameObject effect = UnityEngine.Object.Instantiate<GameObject>(this.spiderNetDestroyPrefab);
            effect.transform.parent = base.transform;
            effect.transform.localPosition = new Vector3(0f, 0f, -30f);
            effect.transform.localScale = new Vector3(1f, 1f, 1f);
            effect.transform.parent = base.transform.parent;
            if (this._cubePowerObj != null)
            {
                // Reparenting keeps the power object's world x and y, and its local z is then
                // zeroed on the panel. The reference is cleared afterwards so that later code does
                // not handle the same object again.
                this._cubePowerObj.transform.parent = GameEngine.GetInstance()._powerPanel.transform;
                this._cubePowerObj.transform.localPosition = new Vector3(this._cubePowerObj.transform.localPosition.x, this._cubePowerObj.transform.localPosition.y, 0f);
                CubePowerScript cubePowerScript = this._cubePowerObj.GetComponent(typeof(CubePowerScript)) as CubePowerScript;
                cubePowerScript.FlyToRandomFruit();
                this._cubePowerObj = null;
            }
            this.MatchRowFlag = false;
            this.MatchColumFlag = false;
            return true;
        }
        // A spider layer takes SpiderMaxLife hits. Each hit counts up SpiderLife, and the layer
        // breaks only once SpiderLife reaches the maximum. For example, with a maximum of 3, the
        // first two hits only set SpiderDestroyed, and the third clears it.
        if (this.IsChainSpider())
        {
            this.HaveDestroyed = true;
            this.SpiderLife++;
            if (this.SpiderLife >= this.SpiderMaxLife)
            {
                this.DisableChain();
                // Both front and back spider chain children are removed, and each is destroyed
                // only if Find returns it.
                if (base.transform.Find("SpiderChainF") != null)
                {
                    GameObject spiderChain = base.transform.Find("SpiderChainF").gameObject;
                    UnityEngine.Object.Destroy(spiderChain);
                }
                if (base.transform.Find("SpiderChainB") != null)
                {
                    GameObject spiderChain = base.transform.Find("SpiderChainB").gameObject;
                    UnityEngine.Object.Destroy(spiderChain);
                }
                this.SetSelectedType(0);
                this.Selected = false;
                GameEngine.GetInstance().NotifyCubeNChained(this.gridX, this.gridY, this._typeGJ, base.gameObject);
                GameObject effect = UnityEngine.Object.Instantiate<GameObject>(this.spiderDestroyPrefab);
                effect.transform.parent = base.transform;
                effect.transform.localPosition = new Vector3(0f, 0f, -30f);
                effect.transform.localScale = new Vector3(1f, 1f, 1f);
                effect.transform.parent = base.transform.parent;
                if (this._cubePowerObj != null)
                {
                    this._cubePowerObj.transform.parent = GameEngine.GetInstance()._powerPanel.transform;
                    this._cubePowerObj.transform.localPosition = new Vector3(this._cubePowerObj.transform.localPosition.x, this._cubePowerObj.transform.localPosition.y, 0f);
                    CubePowerScript cubePowerScript = this._cubePowerObj.GetComponent(typeof(CubePowerScript)) as CubePowerScript;
                    cubePowerScript.FlyToRandomFruit();
                    this._cubePowerObj = null;
                }
                this.MatchRowFlag = false;
                this.MatchColumFlag = false;
                return true;
            }
            else
            {
                // A partial spider hit returns true without clearing the match flags, unlike the
                // other consuming paths.
                this.SpiderDestroyed = true;
            }
            return true;
        }
        else if (this.IsChainCloud1())
        {
            this.HaveDestroyed = true;
            this.DisableChain();
            this.SetSelectedType(0);
            this.Selected = false;
            GameEngine.GetInstance().NotifyCubeNChained(this.gridX, this.gridY, this._typeGJ, base.gameObject);
            MusicManager.GetInstance().PlaySE(45, 100, 4);
            GameObject effect = UnityEngine.Object.Instantiate<GameObject>(this.cloudDestroyPrefab);
            effect.transform.parent = base.transform;
            effect.transform.localPosition = new Vector3(0f, 0f, -30f);
            effect.transform.localScale = new Vector3(1f, 1f, 1f);
            this.MatchRowFlag = false;
            this.MatchColumFlag = false;
            return true;
        }
        else if (this.IsChainCloud2())
        {
            // Cloud levels 3 and 2 step down one level without notifying the engine or setting
            // HaveDestroyed.
            this.EnableChainCloud1();
            this.SetSelectedType(0);
            this.Selected = false;
            MusicManager.GetInstance().PlaySE(45, 100, 4);
            GameObject effect = UnityEngine.Object.Instantiate<GameObject>(this.cloudDestroyPrefab);
            effect.transform.parent = base.transform;
            effect.transform.localPosition = new Vector3(0f, 0f, -30f);
            effect.transform.localScale = new Vector3(1f, 1f, 1f);
            this.MatchRowFlag = false;
            this.MatchColumFlag = false;
            return true;
        }
        else if (this.IsChainCloud3())
        {
            this.EnableChainCloud2();
            this.SetSelectedType(0);
            this.Selected = false;
            MusicManager.GetInstance().PlaySE(45, 100, 4);
            GameObject effect = UnityEngine.Object.Instantiate<GameObject>(this.cloudDestroyPrefab);
            effect.transform.parent = base.transform;
            effect.transform.localPosition = new Vector3(0f, 0f, -30f);
            effect.transform.localScale = new Vector3(1f, 1f, 1f);
            this.MatchRowFlag = false;
            this.MatchColumFlag = false;
            return true;
        }
        else
        {
            // False means no overlay was present, and the caller goes on to apply the hit to the
            // cube itself.
            return false;
        }
    }

    /// <summary>
    /// Enemies count down from CUBE_ENEMY_3 to CUBE_ENEMY_1, one level per hit that no overlay
    /// absorbs. A level-3 enemy therefore needs three such hits, and on the third it is removed.
    /// </summary>
    public void DestroyMeEnemy()
    {
        if (!this.IsEnemyCube())
        {
            return;
        }
        if (this.CheckChainDestroy())
        {
            return;
        }
        if (this._typeGJ == CUBE_ENEMY_3)
        {
            this.ChangeCubeType(CUBE_ENEMY_2);
            // The engine receives _typeGJ as it stands after ChangeCubeType, so the grid record
            // follows the lowered level.
            GameEngine.GetInstance().NotifyCubeTypeChanged(this.gridX, this.gridY, this._typeGJ, this);
            GameEngine.GetInstance().PlayEnemyDowngradeEffect(base.transform.position);
            return;
        }
        if (this._typeGJ == CUBE_ENEMY_2)
        {
            this.ChangeCubeType(CUBE_ENEMY_1);
            GameEngine.GetInstance().NotifyCubeTypeChanged(this.gridX, this.gridY, this._typeGJ, this);
            GameEngine.GetInstance().PlayEnemyDowngradeEffect(base.transform.position);
            return;
        }
        if (this._typeGJ == CUBE_ENEMY_1)
        {
            // The effect position is read before DestroyMeNoDelay runs. Fire is then grown from
            // the last recorded coordinates with an argument of 2, and the top banner's targets
            // are refreshed.
            GameEngine.GetInstance().PlayEnemyDowngradeEffect(base.transform.position);
            this.DestroyMeNoDelay();
            GameEngine.GetInstance().GrowFireRandom(this._lastCOX, this._lastCOY, 2);
            GameTopBannerView.GetInstance().UpdateTargetObj();
            return;
        }
    }

    /// <summary>
    /// Piggies count down from level 3 to level 1. The effect variant is 1 for the 3-to-2 step and
    /// 2 for the 2-to-1 step, and level 1 is removed and fires a piggy bullet from its grid cell.
    /// </summary>
    public void DestroyMePiggy()
    {
        if (!this.IsPiggyCube())
        {
            return;
        }
        if (this.CheckChainDestroy())
        {
            return;
        }
        if (this._typeGJ == CUBE_PIGGY_3)
        {
            this.ChangeCubeType(CUBE_PIGGY_2);
            GameEngine.GetInstance().NotifyCubeTypeChanged(this.gridX, this.gridY, this._typeGJ, this);
            GameEngine.GetInstance().PlayPiggyDowngradeEffect(base.transform.position, 1);
            this.SniffSelectJump();
            return;
        }
        if (this._typeGJ == CUBE_PIGGY_2)
        {
            this.ChangeCubeType(CUBE_PIGGY_1);
            GameEngine.GetInstance().NotifyCubeTypeChanged(this.gridX, this.gridY, this._typeGJ, this);
            GameEngine.GetInstance().PlayPiggyDowngradeEffect(base.transform.position, 2);
            this.SniffSelectJump();
            return;
        }
        if (this._typeGJ == CUBE_PIGGY_1)
        {
            this.DestroyMeNoDelay();
            GameEngine.GetInstance().BirthAPiggyBulletRandom(this.gridX, this.gridY, base.transform.position);
            return;
        }
    }

    /// <summary>
    /// Eggies count upward instead: CUBE_EGGY_1 becomes 2, 2 becomes 3, and a hit at 3 removes the
    /// cube and fires an eggy bullet.
    /// </summary>
    public void DestroyMeEggy()
    {
        if (!this.IsEggyCube())
        {
            return;
        }
        if (this.CheckChainDestroy())
        {
            return;
        }
        if (this._typeGJ == CUBE_EGGY_1)
        {
            this.ChangeCubeType(CUBE_EGGY_2);
            GameEngine.GetInstance().NotifyCubeTypeChanged(this.gridX, this.gridY, this._typeGJ, this);
            GameEngine.GetInstance().PlayEggyDowngradeEffect(base.transform.position);
            return;
        }
        if (this._typeGJ == CUBE_EGGY_2)
        {
            this.ChangeCubeType(CUBE_EGGY_3);
            GameEngine.GetInstance().NotifyCubeTypeChanged(this.gridX, this.gridY, this._typeGJ, this);
            GameEngine.GetInstance().PlayEggyDowngradeEffect(base.transform.position);
            return;
        }
        if (this._typeGJ == CUBE_EGGY_3)
        {
            this.DestroyMeNoDelay();
            GameEngine.GetInstance().BirthAEggyBulletRandom(this.gridX, this.gridY, base.transform.position);
            return;
        }
    }

    /// <summary>
    /// Plain accessor over _liveLives. DestroyMeUFO resets it to 0 when a UFO moves to its second
    /// stage.
    /// </summary>
    public int LiveLives
    {
        get
        {
            return this._liveLives;
        }
        set
        {
            this._liveLives = value;
        }
    }

    /// <summary>
    /// The chain check runs before the _destroying guard, so an overlay still absorbs a hit on a
    /// UFO that is already being destroyed.
    /// </summary>
    public void DestroyMeUFO()
    {
        if (!this.IsUFOCube())
        {
            return;
        }
        if (this.CheckChainDestroy())
        {
            return;
        }
        if (this._destroying)
        {
            return;
        }
        // The first UFO hit moves the cube to CUBE_UFO_2, resets LiveLives and sets
        // HaveDestroyedByPower. A hit on CUBE_UFO_2 removes it and fires a UFO bullet.
        if (this._typeGJ == CUBE_UFO_1)
        {
            this.ChangeCubeType(CUBE_UFO_2);
            GameEngine.GetInstance().NotifyCubeTypeChanged(this.gridX, this.gridY, this._typeGJ, this);
            this.LiveLives = 0;
            this.HaveDestroyedByPower = true;
            return;
        }
        if (this._typeGJ == CUBE_UFO_2)
        {
            this.DestroyMeNoDelay();
            GameEngine.GetInstance().BirthAUFOBulletRandom(this.gridX, this.gridY, base.transform.position);
            return;
        }
    }

    public void DestroyMeBall()
    {
        if (!this.IsBallCube())
        {
            return;
        }
        if (this.CheckChainDestroy())
        {
            return;
        }
        // A ball has a single stage. Any hit that no overlay absorbs removes it and fires one ball
        // bullet tagged with the ball's type.
        if (this._typeGJ == CUBE_BALL)
        {
            this.DestroyMeNoDelay();
            GameEngine.GetInstance().BirthBallBulletRandom(this.gridX, this.gridY, base.transform.position, 1, this._typeGJ);
            return;
        }
    }

    /// <summary>
    /// A negative direction (the default is -1) asks for a random one. The bullet starts from the
    /// last recorded coordinates, not from the grid cell.
    /// </summary>
    public void DestroyMeAx(int direction = -1)
    {
        if (!this.IsAXCube())
        {
            return;
        }
        if (this.CheckChainDestroy())
        {
            return;
        }
        if (direction < 0)
        {
            // The integer Random.Range excludes its upper bound, so the direction is one of 1, 2,
            // 3 or 4.
            direction = UnityEngine.Random.Range(1, 5);
        }
        // The cube is removed before the axe bullet is spawned.
        this.DestroyMeNoDelay();
        GameEngine.GetInstance().BirthAxBulletRandom(this._lastCOX, this._lastCOY, direction);
    }

    /// <summary>
    /// Follows the same pattern as the axe: a random direction from 1 to 4 when none is given,
    /// removal first, then a sail boat bullet from the last coordinates.
    /// </summary>
    public void DestroyMeSailBoat(int direction = -1)
    {
        if (!this.IsSailBoatCube())
        {
            return;
        }
        if (this.CheckChainDestroy())
        {
            return;
        }
        if (direction < 0)
        {
            direction = UnityEngine.Random.Range(1, 5);
        }
        this.DestroyMeNoDelay();
        GameEngine.GetInstance().BirthSailBoatBulletRandom(this._lastCOX, this._lastCOY, direction);
    }

    public void DestroyMeDarts()
    {
        if (!this.IsDartsCube())
        {
            return;
        }
        if (this.CheckChainDestroy())
        {
            return;
        }
        // Unlike the axe and sail boat, darts spawn their bullet first and start a 0.05-second
        // power window before the cube is removed.
        GameEngine.GetInstance().BirthDartsBulletRandom(this._lastCOX, this._lastCOY, 1);
        GameEngine.GetInstance().StartPowerLastForSeconds(0.05f);
        this.DestroyMeNoDelay();
    }

    public void DestroyMeBug()
    {
        if (!this.IsBugCube())
        {
            return;
        }
        if (this.CheckChainDestroy())
        {
            return;
        }
        // A bug has no stages. It plays the same rock effect, detached from the cube the same way
        // as for eggs, and the same sound as egg growth. It then runs the destroy effect and
        // notifies destruction itself rather than calling DestroyMeNoDelay.
        GameObject effect = UnityEngine.Object.Instantiate<GameObject>(this.rockDestroyEffectPrefab);
        effect.transform.parent = base.transform;
        effect.transform.localPosition = new Vector3(0f, 0f, -30f);
        effect.transform.localScale = new Vector3(1f, 1f, 1f);
        effect.transform.parent = base.transform.parent;
        MusicManager.GetInstance().PlaySE(21, 100, 2);
        this.InvokeDestroyEffect(true);
        this.NotifyDestroyed(false);
    }
}
