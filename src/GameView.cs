using UnityEngine;

/// <summary>
/// The game screen's end-of-stage view. On victory it records the stage's score and stars, opens
/// the next stage and makes it the player's stage, and shows the result.
/// </summary>
public class GameView : MonoBehaviour
{
	private static GameView _instance;

	// Shown when the stage is won; its label, if any, gets the score and stars.
	public GameObject victoryPanel;
	public UILabel victoryLabel;

	private bool _victoryShown;
	private int _lastScore;
	private int _lastStars;

	public static GameView GetInstance()
	{
		return _instance;
	}

	void Awake()
	{
		_instance = this;
		if (victoryPanel != null)
		{
			victoryPanel.SetActive(false);
		}
	}

	public bool VictoryShown
	{
		get { return _victoryShown; }
	}

	public int LastScore
	{
		get { return _lastScore; }
	}

	public int LastStars
	{
		get { return _lastStars; }
	}

	/// <summary>
	/// One star for passing, two at the target score, three at twice the target score.
	/// </summary>
	private static int StarsForScore(int score, int targetScore)
	{
		if (targetScore <= 0)
		{
			return 3;
		}
		if (score >= targetScore * 2)
		{
			return 3;
		}
		if (score >= targetScore)
		{
			return 2;
		}
		return 1;
	}

	/// <summary>
	/// The stage was won: its best score and stars are kept, it counts as passed, the next stage
	/// is unlocked and becomes the player's stage.
	/// </summary>
	public void StageVictory()
	{
		if (_victoryShown)
		{
			return;
		}
		_victoryShown = true;
		int stage = UserManager.GetInstance().Stage;
		int score = GameEngine.GetInstance().Score;
		int stars = StarsForScore(score, StageManager.GetInstance().TargetScore);
		_lastScore = score;
		_lastStars = stars;

		string key = stage.ToString();
		if (score > PlayerPrefs.GetInt(StageManager.SCORE_RECORD_PREFIX + key, 0))
		{
			PlayerPrefs.SetInt(StageManager.SCORE_RECORD_PREFIX + key, score);
		}
		if (stars > PlayerPrefs.GetInt(StageManager.STAR_RECORD_PREFIX + key, 0))
		{
			PlayerPrefs.SetInt(StageManager.STAR_RECORD_PREFIX + key, stars);
		}
		PlayerPrefs.SetInt(StageManager.LOCK_RECORD_PREFIX + key, 0);
		if (StageManager.HighestStage < stage)
		{
			PlayerPrefs.SetInt(StageManager.HIGHEST_STAGE_RECORD_PREFIX, stage);
		}
		if (stage < MapPanel.STAGE_NUM)
		{
			PlayerPrefs.SetInt(StageManager.LOCK_RECORD_PREFIX + (stage + 1).ToString(), 0);
			UserManager.GetInstance().Stage = stage + 1;
		}
		if (score > UserManager.GetInstance().GetHighScore())
		{
			UserManager.GetInstance().SetNewHighScore(score);
		}
		PlayerPrefs.Save();

		if (victoryPanel != null)
		{
			victoryPanel.SetActive(true);
		}
		if (victoryLabel != null)
		{
			victoryLabel.text = "Stage " + stage + " clear!\nScore " + score + "\n" + new string('*', stars);
		}
	}
}
