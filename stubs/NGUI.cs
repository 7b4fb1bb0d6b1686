// Stand-in for NGUI, the widget kit, which can't be had here: plain components that hold what the
// scripts set, and the NGUITools calls that the game makes.
using UnityEngine;

public class UIPanel : MonoBehaviour { }

public class UIAnchor : MonoBehaviour { }

public class UISprite : MonoBehaviour { }

public class UIImageButton : MonoBehaviour { }

public class UILabel : MonoBehaviour { public string text; }

public class UICheckbox : MonoBehaviour { public bool isChecked; }

public static class NGUITools
{
	// A copy of the prefab is put under the parent.
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = (GameObject)Object.Instantiate(prefab);
		parent.Adopt(go);
		return go;
	}
	public static void DestroyImmediate(Object obj) { Object.DestroyImmediate(obj); }
	public static void SetActive(GameObject go, bool state) { go.SetActiveRecursively(state); }
}
