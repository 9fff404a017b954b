/*
 * Holds the player's position and its controller.
 */
using UnityEngine;

public class Player
{
	public Vector3 position;

	public PlayerController controller;
}
