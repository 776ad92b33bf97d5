/*
 * Moves the board's visible row window toward the highest-index row that still holds a goal piece,
 * but only in stage mode 3 and only while no slide is already running. For each goal kind the
 * stage gathers, the board is scanned from the last row toward row 0. The first row with a
 * matching cell gives a candidate start row five rows before it, clamped at 0. The largest
 * candidate across all kinds becomes the target. MoveViewWindowTo is called only when that target
 * is smaller than the current start row, so this check never raises the start row.
 */
using UnityEngine;


public partial class GameEngine : MonoBehaviour {
    /// <summary>
    /// Takes no arguments and returns nothing. Its only effect is at most one MoveViewWindowTo call
    /// per invocation, which records the slide target and raises the sliding flag.
    /// </summary>
    public void CheckViewWindowMoving() {
        
        // Skipping while the window slides keeps a second target from being chosen before the
        // current slide ends. MoveViewWindowTo raises _viewWindowSlipping, which this reads.
        if( IsViewWindowMoving() ) {
            return;
        }

        // startRow is the candidate start row for one goal type. targetStartRow is the largest candidate
        // across all types. It starts at 0, so if no goal is found anywhere the target is row 0.
        int startRow, slivStart, targetStartRow=0;    //最后消除范围起始，开始，最终位置

        // StageMode value 3 is the only one handled. Every other value reaches the empty default
        // at the end, so no scan runs and the window stays where it is.
        switch( StageManager.GetInstance().StageMode ) {
            #region EnvelopStage   
            // Twenty-one scans follow, one per goal kind, all with the same shape. Each one can
            // only raise targetStartRow to a larger value, so their order does not change the
            // result.
            case 3:

                // Check Block
                for( int i=row - 1; i>=0; i-- ) {
                    for( int k=0; k< colum; k++ ) {
                        // A block cell counts only while it still needs to turn golden and its
                        // background is not golden yet. Unlike the other scans, this one runs on
                        // every stage of this mode, with no gather check in front of it.
                        if( StageData.GetInstance().IsBlockNeedToGolden( i, k ) 
                            && !StageManager.GetInstance().BackgroundGolden( i, k ) ){
                            startRow = i;
                            // Example: a hit in row 14 gives 14 - 5 = 9, leaving the found row
                            // five rows past the new start row. A hit in row 3 gives -2, which the
                            // next check clamps to 0.
                            startRow -= 5;
                            if( startRow < 0 ){
                                startRow = 0;
                            }
                            // Keeping the maximum means the window follows whichever goal kind
                            // sits in the highest-index row. With hits at rows 14 and 8, the
                            // candidates are 9 and 3 and the target stays 9.
                            if( startRow > targetStartRow ){
                                targetStartRow = startRow;
                            }
                            // Setting i to -1 and k to 100 makes both loop conditions fail after
                            // their increments, which ends this scan at the first match. This
                            // relies on colum being at most 101.
                            i = -1;
                            k = 100;
                        }
                    }
                }

                //泥浆
                if( StageManager.GetInstance().IsGatherMud() ) {
                    // Each scan reassigns startRow from i before reading it, so a value left by an
                    // earlier scan never enters the next comparison.
                    for( int i=row - 1; i>=0; i-- ) {
                        // Columns are walked left to right, but only the row of the match is used,
                        // so which column matched has no effect on the target.
                        for( int k=0; k< colum; k++ ) {
                            if( StageManager.GetInstance().BackgroundMudAll(i, k) ) {
                                startRow = i;
                                startRow -= 5;
                                if( startRow < 0 ){
                                    startRow = 0;
                                }
                                if( startRow > targetStartRow ){
                                    targetStartRow = startRow;
                                }
                                i = -1;
                                k = 100;
                            }
                        }
                    }
                }

                // Check Chain
                if( StageManager.GetInstance().IsGatherChain() ) {
                    for( int i=row - 1; i>=0; i-- ) {
                        for( int k=0; k< colum; k++ ) {
                            if( IsCubeChainedSingle( i, k ) ) {
                                startRow = i;
                                startRow -= 5;
                                if( startRow < 0 ){
                                    startRow = 0;
                                }
                                if( startRow > targetStartRow ){
                                    targetStartRow = startRow;
                                }
                                i = -1;
                                k = 100;
                            }
                        }
                    }
                }

                // Check Mushroom
                if( StageManager.GetInstance().IsGatherMushroom() ) {
                    for( int i=row - 1; i>=0; i-- ) {
                        for( int k=0; k< colum; k++ ) {
                            if( IsCubeMushroom( i, k ) ) {
                                startRow = i;
                                startRow -= 5;
                                if( startRow < 0 ){
                                    startRow = 0;
                                }
                                if( startRow > targetStartRow ){
                                    targetStartRow = startRow;
                                }
                                i = -1;
                                k = 100;
                            }
                        }
                    }
                }

                // Check Foam
                if( StageManager.GetInstance().IsGatherFoam() ) {
                    for( int i=row - 1; i>=0; i-- ) {
                        for( int k=0; k< colum; k++ ) {
                            if( IsCubeFoam( i, k ) ) {
                                startRow = i;
                                startRow -= 5;
                                if( startRow < 0 ){
                                    startRow = 0;
                                }
                                if( startRow > targetStartRow ){
                                    targetStartRow = startRow;
                                }
                                i = -1;
                                k = 100;
                            }
                        }
                    }
                }

                // Check FoamFix
                if( StageManager.GetInstance().IsGatherFoamFix() ) {
                    for( int i=row - 1; i>=0; i-- ) {
                        for( int k=0; k< colum; k++ ) {
                            if( IsCubeFoamFix( i, k ) ) {
                                startRow = i;
                                startRow -= 5;
                                if( startRow < 0 ){
                                    startRow = 0;
                                }
                                if( startRow > targetStartRow ){
                                    targetStartRow = startRow;
                                }
                                i = -1;
                                k = 100;
                            }
                        }
                    }
                }

                // Check Enemy
                if( StageManager.GetInstance().IsGatherEnemy() ) {
                    for( int i=row - 1; i>=0; i-- ) {
                        for( int k=0; k< colum; k++ ) {
                            if( IsCubeEnemy( i, k ) ) {
                                startRow = i;
                                startRow -= 5;
                                if( startRow < 0 ){
                                    startRow = 0;
                                }
                                if( startRow > targetStartRow ){
                                    targetStartRow = startRow;
                                }
                                i = -1;
                                k = 100;
                            }
                        }
                    }
                }

                // Check Ball
                if( StageManager.GetInstance().IsGatherBall() && !HaveBallSpot() ) {
                    for( int i=row - 1; i>=0; i-- ) {
                        for( int k=0; k< colum; k++ ) {
                            if( IsCubeBall( i, k ) ) {
                                startRow = i;
                                startRow -= 5;
                                if( startRow < 0 ){
                                    startRow = 0;
                                }
                                if( startRow > targetStartRow ){
                                    targetStartRow = startRow;
                                }
                                i = -1;
                                k = 100;
                            }
                        }
                    }
                }

                // Check Eggy
                if( StageManager.GetInstance().IsGatherEggy() && !StageData.GetInstance().HaveEggyPot() ) {
                    for( int i=row - 1; i>=0; i-- ) {
                        for( int k=0; k< colum; k++ ) {
                            if( IsCubeEggy( i, k ) ) {
                                startRow = i;
                                startRow -= 5;
                                if( startRow < 0 ){
                                    startRow = 0;
                                }
                                if( startRow > targetStartRow ){
                                    targetStartRow = startRow;
                                }
                                i = -1;
                                k = 100;
                            }
                        }
                    }
                }

                // Check Piggy
                if( StageManager.GetInstance().IsGatherPiggy() ) {
                    for( int i=row - 1; i>=0; i-- ) {
                        for( int k=0; k< colum; k++ ) {
                            if( IsCubePiggy( i, k ) ) {
                                startRow = i;
                                startRow -= 5;
                                if( startRow < 0 ){
                                    startRow = 0;
                                }
                                if( startRow > targetStartRow ){
                                    targetStartRow = startRow;
                                }
                                i = -1;
                                k = 100;
                            }
                        }
                    }
                }

                // UFO
                if( StageManager.GetInstance().IsGatherUFO() ) {
                    for( int i=row - 1; i>=0; i-- ) {
                        for( int k=0; k< colum; k++ ) {
                            if( IsCubeUFO( i, k ) ) {
                                startRow = i;
                                startRow -= 5;
                                if( startRow < 0 ){
                                    startRow = 0;
                                }
                                if( startRow > targetStartRow ){
                                    targetStartRow = startRow;
                                }
                                i = -1;
                                k = 100;
                            }
                        }
                    }
                }

                // Musk
                if( StageManager.GetInstance().IsGatherMusk() ) {
                    for( int i=row - 1; i>=0; i-- ) {
                        for( int k=0; k< colum; k++ ) {
                            if( IsCubeMusked( i, k ) ) {
                                startRow = i;
                                startRow -= 5;
                                if( startRow < 0 ){
                                    startRow = 0;
                                }
                                if( startRow > targetStartRow ){
                                    targetStartRow = startRow;
                                }
                                i = -1;
                                k = 100;
                            }
                        }
                    }
                }

                // SpreadIce
                if( StageManager.GetInstance().IsGatherSpreadIce() ) {
                    for( int i=row - 1; i>=0; i-- ) {
                        for( int k=0; k< colum; k++ ) {
                            if( IsCubeSpreadIce( i, k ) ) {
                                startRow = i;
                                startRow -= 5;
                                if( startRow < 0 ){
                                    startRow = 0;
                                }
                                if( startRow > targetStartRow ){
                                    targetStartRow = startRow;
                                }
                                i = -1;
                                k = 100;
                            }
                        }
                    }
                }

                // Candy
                if( StageManager.GetInstance().IsGatherCandy() ) {
                    for( int i=row - 1; i>=0; i-- ) {
                        for( int k=0; k< colum; k++ ) {
                            if( IsCubeCandyPot( i, k ) ) {
                                startRow = i;
                                startRow -= 5;
                                if( startRow < 0 ){
                                    startRow = 0;
                                }
                                if( startRow > targetStartRow ){
                                    targetStartRow = startRow;
                                }
                                i = -1;
                                k = 100;
                            }
                        }
                    }
                }

                // DriftingBottle
                if( StageManager.GetInstance().IsGatherDriftingBottle() ) {
                    for( int i=row - 1; i>=0; i-- ) {
                        for( int k=0; k< colum; k++ ) {
                            if( IsCubeDriftingBottle( i, k ) ) {
                                startRow = i;
                                startRow -= 5;
                                if( startRow < 0 ){
                                    startRow = 0;
                                }
                                if( startRow > targetStartRow ){
                                    targetStartRow = startRow;
                                }
                                i = -1;
                                k = 100;
                            }
                        }
                    }
                }

                // TwoLight
                if( StageManager.GetInstance().IsGatherTwoLight() ) {
                    for( int i=row - 1; i>=0; i-- ) {
                        for( int k=0; k< colum; k++ ) {
                            if( IsCubeTwoLight( i, k ) ) {
                                startRow = i;
                                startRow -= 5;
                                if( startRow < 0 ){
                                    startRow = 0;
                                }
                                if( startRow > targetStartRow ){
                                    targetStartRow = startRow;
                                }
                                i = -1;
                                k = 100;
                            }
                        }
                    }
                }

                // Flower
                if( StageManager.GetInstance().IsGatherFlower() ) {
                    for( int i=row - 1; i>=0; i-- ) {
                        for( int k=0; k< colum; k++ ) {
                            if( IsCubeFlower( i, k ) ) {
                                startRow = i;
                                startRow -= 5;
                                if( startRow < 0 ){
                                    startRow = 0;
                                }
                                if( startRow > targetStartRow ){
                                    targetStartRow = startRow;
                                }
                                i = -1;
                                k = 100;
                            }
                        }
                    }
                }

                // IceHeart
                if( StageManager.GetInstance().IsGatherIceHeart() ) {
                    for( int i=row - 1; i>=0; i-- ) {
                        for( int k=0; k< colum; k++ ) {
                            if( IsCubeIceHeart( i, k ) ) {
                                startRow = i;
                                startRow -= 5;
                                if( startRow < 0 ){
                                    startRow = 0;
                                }
                                if( startRow > targetStartRow ){
                                    targetStartRow = startRow;
                                }
                                i = -1;
                                k = 100;
                            }
                        }
                    }
                }

                // 6
                if( StageManager.GetInstance().IsGatherCube6() ) {
                    for( int i=row - 1; i>=0; i-- ) {
                        for( int k=0; k< colum; k++ ) {
                            if( IsCube6( i, k ) ) {
                                startRow = i;
                                startRow -= 5;
                                if( startRow < 0 ){
                                    startRow = 0;
                                }
                                if( startRow > targetStartRow ){
                                    targetStartRow = startRow;
                                }
                                i = -1;
                                k = 100;
                            }
                        }
                    }
                }

                // Trapped
                if( StageManager.GetInstance().IsGatherTrapped() ) {
                    for( int i=row - 1; i>=0; i-- ) {
                        for( int k=0; k< colum; k++ ) {
                            if( IsCubeTrapped( i, k ) ) {
                                startRow = i;
                                startRow -= 5;
                                if( startRow < 0 ){
                                    startRow = 0;
                                }
                                if( startRow > targetStartRow ){
                                    targetStartRow = startRow;
                                }
                                i = -1;
                                k = 100;
                            }
                        }
                    }
                }

                // Sand
                if( StageManager.GetInstance().IsGatherSand() ) {
                    for( int i=row - 1; i>=0; i-- ) {
                        for( int k=0; k< colum; k++ ) {
                            if( StageManager.GetInstance().BackgroundFrameSandAll(i, k) ) {
                                startRow = i;
                                startRow -= 5;
                                if( startRow < 0 ){
                                    startRow = 0;
                                }
                                if( startRow > targetStartRow ){
                                    targetStartRow = startRow;
                                }
                                i = -1;
                                k = 100;
                            }
                        }
                    }
                }

                // Only a smaller start row triggers a move. With targetStartRow 7 and
                // _currentWindowStartRow 10 the window slides to 7, while a target of 10 or 12
                // leaves it in place. When no goal is found the target is 0, so the window heads
                // to row 0 unless it is already there.
                if( targetStartRow < _currentWindowStartRow ) {
                    // On a board of more than 10 rows, MoveViewWindowTo stores this index as the
                    // new start row and starts the slide. On 10 rows or fewer it resets the window
                    // to row 0 instead.
                    MoveViewWindowTo( targetStartRow );
                }

            break;
            #endregion

            default:
            break;
        }
    }
}
