/*
 * App is a MonoBehaviour root with a one-shot create guard. Awake calls create, which runs init
 * once and sets _inited; OnDestroy calls destroy, which only returns true. The other Unity
 * messages are empty virtual hooks for subclasses. rWidth and rHeight default to 6.4 by 9.6.
 */
using UnityEngine;

namespace dramenex.core
{
    public class App : MonoBehaviour, IObject
    {
        private bool _inited;
        private float rHeight = 9.6f;
        private float rWidth = 6.4f;
        
        public App()
        {}

        public App(float width, float height)
        {
            rHeight = height;
            rWidth = width;
        }
        
        /********************************************/
        /*                                          */
        /*            IObject Interface             */
        /*                                          */
        /********************************************/

        public bool create()
        {
            // A second create call returns false without running init again.
            if (_inited)
            {
                return false;
            }

            init();
            _inited = true;
            return true;
        }

        protected virtual void init()
        {}

        public bool destroy()
        {
            // _inited is never cleared here, so after destroy a later create still returns false.
            return true;
        }

        /*****************************/
        /*          protected        */
        /*****************************/

        protected void Awake()
        {
            create();
        }

        protected virtual void OnEnable()
        {}

        protected virtual void Start()
        {}

        protected virtual void FixedUpdate()
        {}

        protected virtual void Update()
        {}

        protected virtual void LateUpdate()
        {}
        
        protected virtual void OnGUI()
        {}

        protected virtual void OnDisable()
        {}

        protected virtual void OnDestroy()
        {
            destroy();
        }

        protected virtual void OnApplicationQuit()
        {}
    }
}
