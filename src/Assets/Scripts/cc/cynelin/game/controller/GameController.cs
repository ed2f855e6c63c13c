/*
 * Forwards each physics step to GameManager.FixedUpdate, so game-wide updates run on Unity's fixed
 * timestep.
 */
using UnityEngine;
using dramenex.controller;
using cc.cynelin.game.manager;

namespace cc.cynelin.game.controller{
	public class GameController:ControllerBase{

		protected override void FixedUpdate ()
		{
			GameManager.FixedUpdate ();
		}

	}
}
