/*
 * Takes a fixed amount of run currency on Execute through RemoveCurrency. It then plays the
 * negative sound, prints the loss and refreshes the run UI.
 */
namespace EventCommandsEffects
{
    public class EventCommandRunCurrencyRemove : Command
    {
        private int runMoneyLost;
        EventUIManager eventUIManager;

        /// <summary>
        /// Despite its name, the parameter _runMoneyGained holds the amount to remove.
        /// </summary>
        public EventCommandRunCurrencyRemove(float _executeTime, EventUIManager _eventUIManager, int _runMoneyGained) : base(_executeTime)
        {
            this.eventUIManager = _eventUIManager;
            this.runMoneyLost = _runMoneyGained;
        }

        public override void Execute()
        {
            SoundManager.Instance.PlaySound("EventNegativeEffect_sound");
            // Nothing in this method compares the amount with the current balance.
            eventUIManager.currentRunManager.MyEntity.currentInventory.RemoveCurrency(runMoneyLost);
            eventUIManager.PrintEventOptionEffect(LocalizationManager.GetLocalizedValue("EventKeyLose", eventUIManager.eventText) + " -<#56DFE8>" + runMoneyLost + "</color> <sprite=7> \n");
            eventUIManager.currentRunManager.currentRunUIManager.RefreshUI();

        }
        public override void Revert()
        {

        }
    }
}
