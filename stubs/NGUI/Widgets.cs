// Stand-in for NGUI's widgets (UIWidget, UILabel, UISprite, UISlicedSprite, UIFont, UIPanel, UILocalize): state only, nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public float alpha { get { return color.a; } set { color.a = value; } }
	public void MarkAsChanged() { }
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public enum Type { Simple, Sliced, Tiled, Filled }
	public string spriteName;
	Type mType = Type.Simple;
	float mFillAmount = 1f;
	public virtual Type type { get { return mType; } set { mType = value; } }
	/// Clamped to 0..1, as NGUI does.
	public float fillAmount { get { return mFillAmount; } set { mFillAmount = System.Math.Clamp(value, 0f, 1f); } }
}

public class UISlicedSprite : UISprite
{
	public override Type type { get { return Type.Sliced; } }
}

public class UIFont : MonoBehaviour
{
	public UIFont replacement;
}

public class UIPanel : MonoBehaviour { }

public class UILocalize : MonoBehaviour
{
	public string key;
}
