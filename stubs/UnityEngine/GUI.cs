// Stand-in for Unity's GUI elements (GUIText, GUITexture) and textures, not the engine: nothing is drawn,
// the elements only keep their state and answer for their place on the screen.
using System.Linq;

namespace UnityEngine {
	public abstract class GUIElement : Behaviour {
		public abstract Rect GetScreenRect();
		public bool HitTest(Vector3 screenPoint) => GetScreenRect().Contains(screenPoint);
	}

	public sealed class GUITexture : GUIElement {
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		public override Rect GetScreenRect() {
			Vector3 p = transform.position, s = transform.localScale;
			float w = Screen.width, h = Screen.height;
			return new Rect(p.x * w - s.x * w / 2 + pixelInset.x, p.y * h - s.y * h / 2 + pixelInset.y,
				s.x * w + pixelInset.width, s.y * h + pixelInset.height);
		}
	}

	// Plain text measure: each character fontSize/2 wide, each line fontSize tall (0 counts as 16);
	// the upper-left corner is at position * screen + pixelOffset.
	public sealed class GUIText : GUIElement {
		public string text = "";
		public int fontSize;
		public Vector2 pixelOffset;

		public override Rect GetScreenRect() {
			string[] lines = text.Length == 0 ? new string[0] : text.Split('\n');
			float size = fontSize == 0 ? 16 : fontSize;
			float width = lines.Length == 0 ? 0 : lines.Max(l => l.Length) * size / 2, height = lines.Length * size;
			float top = transform.position.y * Screen.height + pixelOffset.y;
			return new Rect(transform.position.x * Screen.width + pixelOffset.x, top - height, width, height);
		}
	}

	// A named blank placeholder for the project's art.
	public class Texture : Object {
		public Texture(string name) { this.name = name; }
	}
}
