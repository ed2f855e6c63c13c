/*
 * ControllerBase is a component controller that holds the IView and IModel it is paired with. It
 * shows or hides the view's GameObject when a renderer on its own object changes visibility.
 * dispose runs through destroy when the component is destroyed, and it drops both references.
 */
using UnityEngine;
using dramenex.core;
using dramenex.utils.design.mvc;

namespace dramenex.controller
{
    public class ControllerBase : BehaviourBase, IController
    {
        private IView _view;
        private IModel _model;

        protected override void dispose()
        {  
            _view = null;
            _model = null;
        }

        public IView view
        {
            get
            {
                return _view;
            }
            set
            {
                _view = value;
            }
        }

        public IModel model
        {
            get
            {
                return _model;
            }
            set
            {
                _model = value;
            }
        }

        protected virtual void OnBecameVisible()
        {
            // Unity calls this when any camera starts to see a renderer on this object. The check
            // skips a controller with no view or with a destroyed view object.
            if (_view != null && _view.go != null)
            {
               _view.go.SetActive(true);
            }
        }

        protected virtual void OnBecameInvisible()
        {
            if (_view != null && _view.go != null)
            {
                _view.go.SetActive(false);
            }
        }
    }
}
