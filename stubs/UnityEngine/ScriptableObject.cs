// Stand-in of the engine's data assets (UnityEngine.ScriptableObject): an Object that lives outside any scene; no scene holds it and no message reaches it.
namespace UnityEngine
{
	public class ScriptableObject : Object
	{
	}
}
