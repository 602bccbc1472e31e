/*
 * Shared tag name constants for the player and for items.
 */
using UnityEngine;

public class Tags : MonoBehaviour
{
	public const string player = "Player";
	public const string item = "Item";
}
