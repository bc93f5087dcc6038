// Stand-in for Unity's UI Text (UnityEngine.UI): it holds its text and draws nothing.
namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text;
	}
}
