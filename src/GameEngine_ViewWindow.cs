/*
 * Positions and slides the board's visible window of rows across three clipped panels and a power
 * panel. InitViewWindow places the panels at y 0 and sets the start row to 0.
 * StartupViewWindowMove then either asks for a slide to row - 10 on boards taller than 10 rows or,
 * on shorter boards, finishes game start-up at once. MoveViewWindowTo only records the target
 * start row and raises _viewWindowSlipping with the initial speed, and IsViewWindowMoving exposes
 * that flag so callers can wait for the slide to finish.
 */
using UnityEngine;

public partial class GameEngine : MonoBehaviour {

    #region CheckStartupViewWindowMove
    public void CheckStartupViewWindowMove() {
        // Once gameInitFinished is true this method does nothing, so calls after start-up have no
        // effect.
        if( gameInitFinished == false ) {
            StartupViewWindowMove();
            return;
        }
    }
    #endregion

    #region StartupViewWindowMove
    public void StartupViewWindowMove() {
        // Example: with 15 rows the start-up slide targets row 5. With 10 rows or fewer there is
        // nothing to slide, so the start-up work runs here directly: the init flag, the match
        // timer, the pig, two-light and empty-cube checks, and a switch check queued from frame 0.
        if( row > 10 ) { 
            MoveViewWindowTo( row - 10 );
        } else {
            gameInitFinished = true;
            lastMatchTime = System.DateTime.Now;
            CheckPigDuplicate();
            CheckTwoLight();
            CheckEmptyCubeAll();
            _pendingCheckIfCanSwitch = true;
            _pendingCheckFrameIndex = 0;
        }
    }
    #endregion

    #region InitViewWindow
    public void InitViewWindow() {
        if( row > 10 ) {
            SetViewWindowByY( 0 );
        } else {
            SetViewWindowByY( 0 );
        }

        // With the start row reset to 0, a later MoveViewWindowTo(0) returns early, while any
        // other target starts a slide on a tall board.
        _currentWindowStartRow = 0;

        // Call this after SetViewWindowByY, because _originalPosition is captured from the panel's
        // resulting position.
        _originalPosition = _gamePanel.transform.localPosition;
    }
    #endregion

    #region MoveViewWindowTo
    public void MoveViewWindowTo( int startIndex = -1 ) {
        // A negative startIndex stands for row - 10. The call is skipped when the resolved target
        // equals the current start row; for example, with 15 rows and the window already at 5,
        // MoveViewWindowTo() returns at once.
        if( (startIndex < 0 ? row - 10 : startIndex) == _currentWindowStartRow ) {
            return;
        }
        if( row > 10 ) {
            if( startIndex < 0 ) {
                _currentWindowStartRow = row - 10;
            } else {
                _currentWindowStartRow = startIndex;
            }
            _viewWindowSlipping = true;
            viewWindowSpeed = VIEW_WINDOW_MOVE_INIT_SPEED;
        } else {
            // Boards of 10 rows or fewer never slide. The clip is reset, the log prints the old
            // start row before it is forced to 0, and CheckDisappearAll runs immediately with the
            // sliding flag cleared.
            SetViewWindowByY( 0 );
            Debug.Log("MoveViewWindowTo 1 _currentWindowStartRow="+ _currentWindowStartRow);
            _currentWindowStartRow = 0;
            CheckDisappearAll();
            _viewWindowSlipping = false;
        }
    }
    #endregion
    
    #region SetViewWindowByY
    /// <summary>
    /// The clip centre is set to -yPos + actualRow * tileHeight / 2. That keeps the visible area
    /// fixed on screen while the panels move by yPos. For example, with actualRow 9, tileHeight 80
    /// and yPos 0, the centre is 360 and the height is 730; the extra 10 pads the clip edge.
    /// </summary>
    private void SetViewWindowByY( float yPos ){
        // On short boards the panels stay where they are and only get clip ranges sized to
        // actualRow, so yPos is ignored in this branch.
        if( row <= 10 ) { 
            _gamePanel.clipRange = new Vector4( 
                _gamePanel.clipRange.x, 
                actualRow * tileHeight / 2, 
                _gamePanel.clipRange.z, 
                actualRow * tileHeight + 10
            );
            _backgroundPanel.clipRange = new Vector4(
                _backgroundPanel.clipRange.x,
                actualRow * tileHeight / 2,
                _backgroundPanel.clipRange.z,
                actualRow * tileHeight + 10
            );
            _backgroundTilePanel.clipRange = new Vector4(
                _backgroundTilePanel.clipRange.x,
                actualRow * tileHeight / 2,
                _backgroundTilePanel.clipRange.z,
                actualRow * tileHeight + 10
            );
            _originalPosition = _gamePanel.transform.localPosition;
        } else {
            _gamePanel.transform.localPosition = new Vector3(
                _gamePanel.transform.localPosition.x,
                yPos,
                _gamePanel.transform.localPosition.z
            );

            // The power panel moves with the game panel, but its clip range is left unchanged.
            _powerPanel.transform.localPosition = new Vector3(
                _powerPanel.transform.localPosition.x,
                yPos,
                _powerPanel.transform.localPosition.z
            );

            _gamePanel.clipRange = new Vector4(
                _gamePanel.clipRange.x,
                -yPos + actualRow * tileHeight / 2,
                _gamePanel.clipRange.z,
                actualRow * tileHeight + 10
            );

            _backgroundPanel.transform.localPosition = new Vector3(
                _backgroundPanel.transform.localPosition.x,
                yPos,
                _backgroundPanel.transform.localPosition.z
            );

            _backgroundPanel.clipRange = new Vector4(
                _backgroundPanel.clipRange.x,
                -yPos + actualRow * tileHeight / 2,
                _backgroundPanel.clipRange.z,
                actualRow * tileHeight + 10
            );

            _backgroundTilePanel.transform.localPosition = new Vector3(
                _backgroundTilePanel.transform.localPosition.x,
                yPos,
                _backgroundTilePanel.transform.localPosition.z
            );

            _backgroundTilePanel.clipRange = new Vector4(
                _backgroundTilePanel.clipRange.x,
                -yPos + actualRow * tileHeight / 2,
                _backgroundTilePanel.clipRange.z,
                actualRow * tileHeight + 10
            );

            // _originalPosition is refreshed in both branches after the panels move, so after this
            // method it holds the game panel's latest position.
            _originalPosition = _gamePanel.transform.localPosition;
        }
    }
    #endregion
    
    #region IsViewWindowMoving
    public bool IsViewWindowMoving(){
        return _viewWindowSlipping;
    }
    #endregion
}
