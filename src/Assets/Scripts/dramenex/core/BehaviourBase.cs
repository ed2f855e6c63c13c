/*
 * BehaviourBase is the MonoBehaviour form of Base and the parent of ControllerBase. Awake calls
 * create, which runs init once; OnDestroy calls destroy, which runs dispose only if init ran and
 * then clears the flag. The other Unity messages, including the 2D trigger callbacks, are empty
 * virtual hooks. initialize is a separate empty hook that callers such as Balloon invoke
 * explicitly.
 */
using UnityEngine;

namespace dramenex.core
{
    public abstract class BehaviourBase : MonoBehaviour, IObject
    {
        private bool _inited;

        /// <summary>
        /// Unity builds components itself through AddComponent or scene loading, so per-instance
        /// setup belongs in init rather than in a constructor.
        /// </summary>
        protected BehaviourBase()
        {}
        
        /********************************************/
        /*                                          */
        /*            IObject Interface             */
        /*                                          */
        /********************************************/

        public bool create()
        {
            if (_inited)
            {
                return false;
            }

            init();
            _inited = true;
            return true;
        }

        public virtual void initialize()
        {}

        protected virtual void init()
        {}

        public bool destroy()
        {
            if (!_inited)
            {
                return false;
            }

            dispose();
            _inited = false;
            return true;
        }

        protected virtual void dispose()
        {}

        protected bool inited
        {
            get 
            {
                return _inited;
            }
        }

        public void setDepth()
        {

        }

        /*****************************/
        /*         protected         */
        /*****************************/

        protected void Awake()
        {
            // Awake is not virtual, so subclasses hook in through init. On an active object,
            // AddComponent runs Awake, and so init, before it returns, which means init is done
            // before the views call bundController.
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

        protected virtual void OnTriggerEnter2D(Collider2D collider)
        {}

        protected virtual void OnTriggerExit2D(Collider2D collider)
        {}
        protected virtual void OnTriggerStay2D(Collider2D collider)
        {}

        protected virtual void OnDestroy()
        {
            destroy();
        }

        protected virtual void OnApplicationQuit()
        {}
    }
}
