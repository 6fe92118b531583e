/*
 * Kinds of term content, numbered 0 to 5, with Text the default.
 */
namespace I2.Loc
{
	public enum eTermType
	{
		Text = 0,
		Font = 1,
		Texture = 2,
		AudioClip = 3,
		GameObject = 4,
		Object = 5,
	}
}
