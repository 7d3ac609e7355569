// Stand-in for the Unity engine: the UI components the scripts use, as plain state. Nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine.EventSystems {
	public class UIBehaviour : MonoBehaviour {
		public bool IsActive () { return gameObject.activeInHierarchy; }
	}
}

namespace UnityEngine.UI {
	using UnityEngine.EventSystems;

	public class Graphic : UIBehaviour {
		public Color color = Color.white;
		public CanvasRenderer canvasRenderer = new CanvasRenderer ();

		/// <summary>Sets the alpha at once: there is no tween.</summary>
		public void CrossFadeAlpha (float alpha, float duration, bool ignoreTimeScale) {
			canvasRenderer.SetAlpha (alpha);
		}
	}

	public class Text : Graphic {
		public string text = string.Empty;
	}

	public class Image : Graphic {
	}

	public class RawImage : Graphic {
		public Texture texture;
	}

	public class Selectable : UIBehaviour {
		public bool interactable = true;
	}

	public class Button : Selectable {
	}

	public class InputField : Selectable {
	}

	public abstract class BaseVertexEffect : UIBehaviour {
		public abstract void ModifyVertices (List<UIVertex> verts);
	}
}
