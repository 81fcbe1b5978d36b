/*
 * Lazily creates one shared instance on first request and relays CheckBoxEventArgs to every
 * CheckBoxEvent subscriber.
 */
namespace NGCompositeControls
{
    class UIElementEventManager
    {
        private static UIElementEventManager _instance;

        public static UIElementEventManager GetUIElementEventManager()
        {
            if (_instance == null)
            {
                _instance = new UIElementEventManager();
                return _instance;
            }
            else
            {
                return _instance;
            }
            
        }

        public delegate void CheckBoxEventHandler(object sender, CheckBoxEventArgs a);

        public event CheckBoxEventHandler CheckBoxEvent;

        /// <summary>
        /// Raises CheckBoxEvent with the manager as sender; with no subscribers, nothing happens.
        /// </summary>
        internal virtual void OnRaiseCheckBoxEvent(CheckBoxEventArgs a)
        {
            if (CheckBoxEvent != null)
            {
                //invoke the subscribed event-handler(s)
                CheckBoxEvent(this, a);
            }
        }
    }
}
