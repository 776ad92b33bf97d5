// Stand-in for the NGUI widget kit: widgets keep what the game sets on them; nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    [SerializeField] int _depth;
    [SerializeField] Color _color = Color.white;

    public int depth { get { return _depth; } set { _depth = value; } }
    public Color color { get { return _color; } set { _color = value; } }
    public float alpha { get { return _color.a; } set { _color.a = value; } }

    /// <summary>There is no atlas or font to size from, so only the position is snapped to whole pixels.</summary>
    public void MakePixelPerfect()
    {
        Vector3 p = transform.localPosition;
        transform.localPosition = new Vector3(Mathf.Round(p.x), Mathf.Round(p.y), p.z);
    }

    public void MarkAsChanged() { }
}

public class UISprite : UIWidget
{
    public enum Type { Simple, Sliced, Tiled, Filled }

    [SerializeField] string _spriteName = "";
    [SerializeField] Type _type;
    [SerializeField] float _fillAmount = 1f;

    public string spriteName { get { return _spriteName; } set { _spriteName = value; } }
    public Type type { get { return _type; } set { _type = value; } }
    public float fillAmount { get { return _fillAmount; } set { _fillAmount = Mathf.Clamp01(value); } }
}

public class UILabel : UIWidget
{
    [SerializeField] string _text = "";

    public string text { get { return _text; } set { _text = value ?? ""; } }
}

/// <summary>A panel that holds widgets; its clip range is kept, nothing is clipped.</summary>
public class UIPanel : MonoBehaviour
{
    [SerializeField] Vector4 _clipRange;

    public Vector4 clipRange { get { return _clipRange; } set { _clipRange = value; } }
}
