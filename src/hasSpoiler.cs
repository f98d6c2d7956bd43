using UnityEngine;

/// <summary>
/// Marks a garage car that can carry a spoiler; MenuScript shows or hides the spoiler controls by it.
/// </summary>
public class hasSpoiler : MonoBehaviour {
	public bool Spoiler;
}
