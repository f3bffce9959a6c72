// A small working replacement of the NGUI widget library's called members (not NGUI itself):
// root, sprites, labels, grid, click listener, camera state and AddChild. Nothing is drawn: the
// host example prints the widgets' state.
using System.Collections.Generic;
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	public static List<UIRoot> list = new List<UIRoot>();
	public int manualHeight = 720;
	public int activeHeight { get { return manualHeight; } }

	void Awake()
	{
		list.RemoveAll(r => r == null);
		list.Add(this);
		Update();
	}

	/// <summary>Scales the root so that activeHeight units fill the camera's height of 2.</summary>
	void Update()
	{
		transform.localScale = Vector3.one * (2f / activeHeight);
	}
}

public class UIAtlas : MonoBehaviour { }

public class UISprite : MonoBehaviour
{
	public UIAtlas atlas;
	public string spriteName;
	public int width;
	public int depth;
	public Color color = new Color(1, 1, 1, 1);
}

public class UILabel : MonoBehaviour
{
	public string text;
}

/// <summary>Lays the active children out in a row or a column, one cell apart.</summary>
public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }
	public Arrangement arrangement;
	public float cellWidth = 200;
	public float cellHeight = 200;

	public void Reposition()
	{
		int i = 0;
		for (int c = 0; c < transform.childCount; c++)
		{
			Transform t = transform.GetChild(c);
			if (!t.gameObject.activeSelf) continue;
			t.localPosition = arrangement == Arrangement.Horizontal ? new Vector3(i * cellWidth, 0, 0) : new Vector3(0, -i * cellHeight, 0);
			i++;
		}
	}
}

/// <summary>Hands the OnClick message to its onClick delegate.</summary>
public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public VoidDelegate onClick;

	void OnClick()
	{
		if (onClick != null) onClick(gameObject);
	}
}

public class UICamera : MonoBehaviour
{
	public static Camera mainCamera;
	public static GameObject hoveredObject;
}

public static class NGUITools
{
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject g = (GameObject)Object.Instantiate(prefab);
		Place(g, parent);
		return g;
	}

	public static T AddChild<T>(GameObject parent) where T : Component, new()
	{
		GameObject g = new GameObject(typeof(T).Name);
		Place(g, parent);
		return g.AddComponent<T>();
	}

	static void Place(GameObject g, GameObject parent)
	{
		g.transform.parent = parent.transform;
		g.transform.localPosition = Vector3.zero;
		g.transform.localScale = Vector3.one;
	}
}
