/*
 * Controller for the game screen UI. Its init override is empty, so it adds no button wiring or
 * setup of its own.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using dramenex.controller;
using dramenex.utils;
using cc.cynelin.game.view.ui;
using cc.cynelin.game.manager;
using DG.Tweening;

namespace cc.cynelin.game.controller
{
	public class GameUIController:UIControllerBase{

		protected override void init(){
			

		}

	
	}
}
