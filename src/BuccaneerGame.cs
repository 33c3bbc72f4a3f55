using UnityEngine;

// Compile-only outline; the game itself is written under its own issue.
public class BuccaneerGame : MonoBehaviour
{
	public float overlayTimer;
	public GameObject PendingMove;
	public void Setup(Menus ms) { }
	public void SnapBack() { }
	public void DoSnapBack() { }
	public void SaveCurrentState() { }
	public void ButtonMenu() { }
	public void ButtonUndo() { }
	public void ButtonNew() { }
	public void ButtonTileset() { }
	public void ButtonExit() { }
}
