using UnityEngine;

/// <summary>
/// The backdrop behind the game screens. It registers itself with Menus when the scene starts, and
/// each ChangeBackground moves the backdrop sprite on to its next texture.
/// </summary>
public class Backgrounds : MonoBehaviour
{
	public PackedSprite backdrop;

	private int current = 0;

	void Awake()
	{
		Menus.pBackground = this;
	}

	public void ChangeBackground()
	{
		current = (current + 1) % backdrop.animations.Length;
		backdrop.PlayAnim(current);
	}
}
