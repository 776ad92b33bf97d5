using UnityEngine;

/// <summary>
/// A pop-up label (the combo text over its banner): it comes up, stays and goes as
/// SpriteUpInDownOut1 does, showing LabelText.
/// </summary>
public class LabelUpInDownOut : SpriteUpInDownOut1
{
	public string LabelText {
		set {
			_content = value;
			ShowContent();
		}
		get { return _content; }
	}

	protected override UIWidget FindWidget ()
	{
		UILabel label = GetComponent(typeof(UILabel)) as UILabel;
		return label != null ? label : GetComponentInChildren<UILabel>();
	}

	protected override void ShowContent ()
	{
		if (_widget != null && _content != null)
		{
			((UILabel)_widget).text = _content;
		}
	}
}
