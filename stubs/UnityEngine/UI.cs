// Stand-in for Unity's UI (UnityEngine.UI): plain state, nothing rendered.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Button : Component
	{
		public class ButtonClickedEvent
		{
			private List<Action> m_Listeners = new List<Action>();
			public void AddListener(Action call) { m_Listeners.Add(call); }
			public void Invoke() { foreach (Action call in m_Listeners.ToArray()) call(); }
		}

		public ButtonClickedEvent onClick = new ButtonClickedEvent();
		public bool interactable = true;

		internal override Component Clone() { Button b = (Button)base.Clone(); b.onClick = new ButtonClickedEvent(); return b; }
	}

	public class Image : Component
	{
		public Color color = Color.white;
		public Sprite sprite;
	}

	public class Text : Component
	{
		public string text;
		public Color color = Color.white;
	}

	public class Toggle : Component
	{
		public bool isOn;
	}

	// Places its active children in one column, the k-th at y = -k * cellSize.y.
	public class GridLayoutGroup : MonoBehaviour
	{
		public Vector2 cellSize;

		/// <summary>
		/// Ignores cellSize.x, spacing, padding and the start corner, all of which Unity's
		/// GridLayoutGroup applies.
		/// </summary>
		internal override void Layout()
		{
			int k = 0;
			foreach (Transform child in transform.m_Children)
				if (child.gameObject.activeSelf)
					((RectTransform)child).anchoredPosition = new Vector2(0, -cellSize.y * k++);
		}
	}
}
