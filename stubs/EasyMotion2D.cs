// Stand-in for EasyMotion2D, the sprite animation renderer, which can't be had here: it draws nothing.
namespace EasyMotion2D
{
	public class SpriteAnimation : UnityEngine.MonoBehaviour
	{
		public void Play(string name) { }
	}
}
