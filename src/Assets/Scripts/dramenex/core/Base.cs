/*
 * Base is a lifecycle base for plain objects. create runs init once and marks the object inited,
 * destroy runs dispose once and clears the mark, and inited exposes that state to subclasses. The
 * parameterless constructor creates at once, while Base(false) leaves create to a later call.
 */
using UnityEngine;

namespace dramenex.core
{
    public class Base : IObject
    {
        private bool _inited;
        

        /********************************************/
        /*                                          */
        /*            IObject Interface             */
        /*                                          */
        /********************************************/

        public Base()
        {
       		// This runs inside the base constructor, so an overriding init executes before the
       		// subclass's own constructor body sets its fields.
       		create();      
        }

        public Base(bool auto)
        {
        	if (auto)
        	{
        		create();
        	}
        }

        public virtual bool create()
        {
            if (_inited)
            {
                return false;
            }

            init();
            _inited = true;
            return true;
        }

        /// <summary>
        /// initialize is a separate, explicit hook; create never calls it.
        /// </summary>
        public virtual void initialize()
        {		
        }

        protected virtual void init()
        {}

        public bool destroy()
        {
            // Returning false when not inited keeps dispose from running twice; after destroy,
            // create can run init again.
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
    }
}
