// Part of the replacement for the NGUI toolkit: UIGrid and UITable, which lay their active children out in order.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>What UIGrid and UITable share: which children they lay out, and laying them out at start or when asked.</summary>
public abstract class UILayout : MonoBehaviour
{
	/// <summary>Order the children by name instead of by their place under the grid or table.</summary>
	public bool sorted = false;

	/// <summary>Leave inactive children out.</summary>
	public bool hideInactive = true;

	/// <summary>Set to lay the children out on the next frame.</summary>
	public bool repositionNow = false;

	void Start()
	{
		Reposition();
	}

	void Update()
	{
		if (repositionNow)
		{
			repositionNow = false;
			Reposition();
		}
	}

	/// <summary>Lays the children out now.</summary>
	public abstract void Reposition();
}

/// <summary>Places its children in cells of a fixed size, left to right (or top to bottom), in child order (by name when sorted).</summary>
public class UIGrid : UILayout
{
	public enum Arrangement
	{
		Horizontal,
		Vertical,
	}

	public Arrangement arrangement = Arrangement.Horizontal;

	/// <summary>Cells per row (per column when vertical); 0 puts them all in one line.</summary>
	public int maxPerLine = 0;

	public float cellWidth = 200f;
	public float cellHeight = 200f;

	/// <summary>Lays the children out now.</summary>
	public override void Reposition()
	{
		List<Transform> children = UITable.GetChildren(transform, sorted, hideInactive);
		for (int i = 0; i < children.Count; ++i)
		{
			int line = maxPerLine > 0 ? i / maxPerLine : 0;
			int place = maxPerLine > 0 ? i % maxPerLine : i;
			int x = arrangement == Arrangement.Horizontal ? place : line;
			int y = arrangement == Arrangement.Horizontal ? line : place;

			Transform t = children[i];
			Vector3 pos = t.localPosition;
			t.localPosition = new Vector3(x * cellWidth, -y * cellHeight, pos.z);
		}
	}
}

/// <summary>Places its children in a table whose cells fit each child's widgets, left to right then down.</summary>
public class UITable : UILayout
{
	/// <summary>Cells per row; 0 puts them all in one row.</summary>
	public int columns = 0;

	/// <summary>Space around each cell.</summary>
	public Vector2 padding = Vector2.zero;

	/// <summary>Lays the children out now.</summary>
	public override void Reposition()
	{
		List<Transform> children = GetChildren(transform, sorted, hideInactive);
		int count = children.Count;
		Bounds[] bounds = new Bounds[count];
		int cols = columns > 0 ? Mathf.Min(columns, count) : count;
		int rows = cols > 0 ? (count + cols - 1) / cols : 0;
		float[] colWidth = new float[cols];
		float[] rowHeight = new float[rows];

		for (int i = 0; i < count; ++i)
		{
			bounds[i] = NGUIMath.CalculateRelativeWidgetBounds(children[i], children[i]);
			Vector3 scale = children[i].localScale;
			float w = bounds[i].size.x * scale.x, h = bounds[i].size.y * scale.y;
			colWidth[i % cols] = Mathf.Max(colWidth[i % cols], w);
			rowHeight[i / cols] = Mathf.Max(rowHeight[i / cols], h);
		}

		for (int i = 0; i < count; ++i)
		{
			int col = i % cols, row = i / cols;
			float x = padding.x * (2 * col + 1), y = padding.y * (2 * row + 1);
			for (int c = 0; c < col; ++c) x += colWidth[c];
			for (int r = 0; r < row; ++r) y += rowHeight[r];

			Transform t = children[i];
			Vector3 scale = t.localScale;
			Vector3 pos = t.localPosition;
			t.localPosition = new Vector3(x - bounds[i].min.x * scale.x, -y - bounds[i].max.y * scale.y, pos.z);
		}
	}

	/// <summary>The children of t in order (by name when sorted), without the inactive ones when hideInactive.</summary>
	internal static List<Transform> GetChildren(Transform t, bool sorted, bool hideInactive)
	{
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < t.childCount; ++i)
		{
			Transform child = t.GetChild(i);
			if (!hideInactive || child.gameObject.activeSelf) list.Add(child);
		}
		if (sorted) list = list.OrderBy(c => c.name, System.StringComparer.Ordinal).ToList();
		return list;
	}
}
