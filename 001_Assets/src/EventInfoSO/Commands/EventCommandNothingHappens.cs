/*
 * A command with no effect: it stores the UI manager and leaves Execute and Revert empty, so
 * choosing this option neither prints nor changes anything.
 */
namespace EventCommandsEffects
{
    public class EventCommandNothingHappens : Command
    {
        EventUIManager eventUIManager;

        public EventCommandNothingHappens(float _executeTime, EventUIManager _eventUIManager) : base(_executeTime)
        {
            this.eventUIManager = _eventUIManager;
        }

        public override void Execute()
        {

        }
        public override void Revert()
        {

        }
    }
}
