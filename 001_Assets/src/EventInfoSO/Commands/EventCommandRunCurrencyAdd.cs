/*
 * Gives the run a fixed amount of currency on Execute. It then plays the positive sound, prints
 * the gain and refreshes the run UI so the new total shows.
 */
namespace EventCommandsEffects
{
    public class EventCommandRunCurrencyAdd : Command
    {
        private int runMoneyGained;

        EventUIManager eventUIManager;

        public EventCommandRunCurrencyAdd(float _executeTime, EventUIManager _eventUIManager, int _runMoneyGained) : base(_executeTime)
        {
            this.eventUIManager = _eventUIManager;
            this.runMoneyGained = _runMoneyGained;
        }

        public override void Execute()
        {
            SoundManager.Instance.PlaySound("EventPositiveEffect_sound");
            // The stored amount is passed as it is; this method does not check its sign.
            eventUIManager.currentRunManager.MyEntity.currentInventory.AddCurrency(runMoneyGained);
            eventUIManager.PrintEventOptionEffect(LocalizationManager.GetLocalizedValue("EventKeyGet", eventUIManager.eventText) + " +<#56DFE8>" + runMoneyGained + "</color> <sprite=7> \n");
            eventUIManager.currentRunManager.currentRunUIManager.RefreshUI();
        }
        public override void Revert()
        {

        }
    }
}
