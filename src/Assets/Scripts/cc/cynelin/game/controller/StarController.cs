/*
 * Declares a ControllerBase subclass that adds no members of its own.
 */
namespace cc.cynelin.game.controller {
    using UnityEngine;
    using UnityEngine.UI;
    using dramenex.controller;
    using cc.cynelin.game.manager;

    public class StarController : ControllerBase {

	}
}
