namespace Syneria.Bim.RVT26.Events
{
    /// <summary>
    /// Base of the add-in's external event handlers: the name that Revit shows for the event, and
    /// a Register that a handler overrides to create its ExternalEvent.
    /// </summary>
    public abstract class ExternalEventBase
    {
        public ExternalEventBase()
        {
            EventName = GetType().Name;
        }

        public string EventName { get; set; }

        public string GetName() => EventName;

        public virtual bool Register()
        {
            return false;
        }
    }
}
