// Stand-in for Unity's UI: an Image with its fill and a Text, each its own GameObject here.
using System;

namespace UnityEngine.UI
{
	public class Image : GameObject
	{
		float fill = 1;

		public Image (string name, params GameObject[] children) : base (name, children)
		{
		}

		/// <summary>Kept within 0..1, as Unity does.</summary>
		public float fillAmount {
			get { return fill; }
			set { fill = Math.Clamp (value, 0f, 1f); }
		}
	}

	public class Text : GameObject
	{
		public string text;

		public Text (string name) : base (name)
		{
		}
	}
}
