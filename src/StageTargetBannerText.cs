/*
 * Rewrites a label every frame with the goal text for the current StageManager stage mode, adding
 * a second line with the move limit when one is set. Because it runs each frame, a change to the
 * mode, target score or moves shows on the next frame.
 */
using UnityEngine;

public class StageTargetBannerText : MonoBehaviour {
	UILabel	_label;

	// Use this for initialization
	void Start () {
		_label = GetComponent<UILabel> ();
	}

	void Update() {
		int mode = StageManager.GetInstance ().StageMode;

		// Mode 4 and any mode not listed leave the text as it was, which at first is whatever the
		// label already held.
		switch(mode) {
		case 1:
			// With a target of 5000 and 20 moves, the label reads "Get 5000 score." and then "You
			// can draw 20 lines" on a new line. With 0 moves only the first line shows.
			_label.text = "Get " + StageManager.GetInstance().TargetScore + " score.";
			if(StageManager.GetInstance().StageMoves > 0) {
				_label.text += "\nYou can draw " + StageManager.GetInstance().StageMoves + " lines";
			}
			break;
		case 2:
			_label.text = "Clear all this mud";
			if(StageManager.GetInstance().StageMoves > 0) {
				_label.text += "\nYou can draw " + StageManager.GetInstance().StageMoves + " lines";
			}
			break;

		case 3:
			_label.text = "Gather fruits";
			if(StageManager.GetInstance().StageMoves > 0) {
				_label.text += "\nYou can draw " + StageManager.GetInstance().StageMoves + " lines";
			}
			break;
		case 4:
			break;
		case 5:
			_label.text = "Clear all mushrooms";
			if(StageManager.GetInstance().StageMoves > 0) {
				_label.text += "\nYou can draw " + StageManager.GetInstance().StageMoves + " lines";
			}
			break;
		case 7:
			_label.text = "Clear all enemies";
			if(StageManager.GetInstance().StageMoves > 0) {
				_label.text += "\nYou can draw " + StageManager.GetInstance().StageMoves + " lines";
			}
			break;
		case 10:
			_label.text = "Grow your flowers";
			if(StageManager.GetInstance().StageMoves > 0) {
				_label.text += "\nYou can draw " + StageManager.GetInstance().StageMoves + " lines";
			}
			break;
		case 6:
			_label.text = "Rescue trapped fruits";
			if(StageManager.GetInstance().StageMoves > 0) {
				_label.text += "\nYou can draw " + StageManager.GetInstance().StageMoves + " lines";
			}
			break;

		case 8:
			_label.text = "Rescue mud fruits";
			if(StageManager.GetInstance().StageMoves > 0) {
				_label.text += "\nYou can draw " + StageManager.GetInstance().StageMoves + " lines";
			}
			break;

		case 9:
			_label.text = "Fullfill colored fruits!";
			if(StageManager.GetInstance().StageMoves > 0) {
				_label.text += "\nYou can draw " + StageManager.GetInstance().StageMoves + " lines";
			}
			break;
		}
	}
}
